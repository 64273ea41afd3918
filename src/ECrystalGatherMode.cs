/// <summary>
/// The PvP mode sent in CGCrystalGatherOpReq.opTgtMode when a player switches it in the crystal land.
/// </summary>
public enum ECrystalGatherMode
{
}
