using UnityEngine;

/// <summary>
/// Fixed settings of the play: camera offsets, combo window, movement sync thresholds, the effects of
/// a few battle events, the levels of the mirror and tower fights and the jobs' basic attacks.
/// </summary>
public static class GamePlayConfig
{
    /// <summary>
    /// Camera position relative to the player in levels, and in town.
    /// </summary>
    public static Vector3 PlayerCameraOffset = new Vector3(0f, 9f, -7f);
    public static Vector3 CityCameraOffset = new Vector3(0f, 11f, -9f);

    /// <summary>
    /// Seconds between hits that keep a combo going.
    /// </summary>
    public static float COMBO_LIMIT = 3f;

    /// <summary>
    /// Remote actors: the lowest speed of the pull to the synced position, and the distance below
    /// which no pull starts.
    /// </summary>
    public static float RAW_PULL_SPEED = 2f;
    public static float RAW_PULL_TOLERANCE = 0.5f;

    /// <summary>
    /// Local actor: seconds between position sends (at least MIN, at most MAX), and the built-up
    /// heading error (degrees times seconds) that sends early.
    /// </summary>
    public static float SYNC_SEND_MIN = 0.2f;
    public static float SYNC_SEND_MAX = 1f;
    public static float SYNC_ERROR_TOLERANCE = 10f;

    public static string UNBEATABLE_VFX = "Prefabs/VFX/common/unbeatable";
    public static string CRIT_DEAD_BODY_VFX = "Prefabs/VFX/qte/crit_dead_body";
    public static string EXCLAMATION_VFX = "Prefabs/VFX/common/exclamation";

    /// <summary>
    /// Whether the auto-fight screen plays its violent effects.
    /// </summary>
    public static bool VIOLENCE_EFFECT_OPEN = true;

    /// <summary>
    /// Level IDs of the mirror fight, of the tower's PVP fight and of the qualifying challenge.
    /// </summary>
    public static int MIRROR_PVP_LEVEL = 1501;
    public static int TOWER_PVP_LEVEL = 1502;
    public static int QUALIFYING_PVP_LEVEL = 1503;

    /// <summary>
    /// The basic attack skill of each job, indexed by E_JOB_TYPE.
    /// </summary>
    private static uint[] ms_NormalAtkSkills = new uint[] { 10001, 20001, 30001, 40001 };

    public static uint GetNormalAktSkill(E_JOB_TYPE eJob)
    {
        return ms_NormalAtkSkills[(int)eJob];
    }
}
