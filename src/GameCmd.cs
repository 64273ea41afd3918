/// <summary>
/// Result codes and event types of the server's GameCmd protocol that the client compares with.
/// Success codes are round thousands per module, as the other reply codes are (37000 item move,
/// 39000 abyss, ...).
/// </summary>
namespace GameCmd
{
    public enum EmErrorCodeId
    {
        EC_Accont_Success = 1000,
        EC_Artifact_Success = 85000,
    }

    /// <summary>
    /// eventType of GCMobileCliNotifyEventRst, numbered as NetworkProxy sends them in
    /// CGMobileCliNotifyEventReq: 1 remove an object, 2 to 5 trigger events, 6 auto spawn.
    /// </summary>
    public static class n_Mobile_Cli_Notify_Event_Type
    {
        public const uint Type_Level_Remove_GameObject = 1;
        public const uint Type_Level_Trigger_Spawn = 2;
        public const uint Type_Level_Trigger_Wall = 5;
        public const uint Type_Level_Auto_Spawn = 6;
    }
}
