/// <summary>
/// The relation of a town remote player to this player, as RemotePlayerInfoForMC sends it.
/// </summary>
public enum ERemotePlayerRSInMC
{
    EmotePlayerRSInMC_Normal,
    EmotePlayerRSInMC_BigR,
    EmotePlayerRSInMC_Friend,
}
