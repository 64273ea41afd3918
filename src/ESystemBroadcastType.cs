/// <summary>
/// The reason of a system broadcast (GC_Mobile_SystemBroadcast.reasonType).
/// </summary>
public enum ESystemBroadcastType
{
    E_Open_WorldBossFight = 0,
    E_End_WorldBossPrepare = 1,
    E_Open_UnionManorFightNotice = 2,
}
