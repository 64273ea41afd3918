/*
 * Parses the actor CSV once, on the first Instance() call, into ActorConfig objects keyed by ID
 * and looked up by GetActorConfig. Number cells are read with the invariant culture, and flags are
 * true only for the exact text 1. List cells go through _ParseList, so a blank cell yields an
 * empty array rather than null. HitFlyAnims alone stays null when blank, so code reading it must
 * check for null, while the other animation lists can be iterated directly.
 */
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The actor table, loaded on the first Instance() call and looked up by actor ID.
/// </summary>
public class ActorConfigManager
{
    private const string CSV_PATH = "actor_mobile";

    private static ActorConfigManager ms_Instance;

    private Dictionary<int, ActorConfig> m_Dict = new Dictionary<int, ActorConfig>();

    public static ActorConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new ActorConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        SingleContent[] scList = CSVHelper.ReadConfigFromCSV(CSV_PATH, true);
        foreach (SingleContent sc in scList)
        {
            ActorConfig cfg = new ActorConfig();
            cfg.ID = int.Parse(sc["ID"]);
            cfg.Name = sc["Name"];
            cfg.Prefab = sc["Prefab"];
            cfg.IconAtlas = sc["IconAtlas"];
            cfg.Icon = sc["Icon"];
            // Invariant culture makes a value such as 0.5 parse the same on devices whose locale
            // uses a comma.
            cfg.Height = float.Parse(sc["Height"], CultureInfo.InvariantCulture);
            cfg.Radius = float.Parse(sc["Radius"], CultureInfo.InvariantCulture);
            // Only the exact string 1 gives true; 0, blank or any other text gives false.
            cfg.SquareBody = sc["SquareBody"] == "1";
            cfg.HaveShadow = sc["HaveShadow"] == "1";
            cfg.Speed = float.Parse(sc["Speed"], CultureInfo.InvariantCulture);
            cfg.MoveEndSpeed = float.Parse(sc["MoveEndSpeed"], CultureInfo.InvariantCulture);
            // Animation lists are written {a;b}; an empty cell gives an empty list.
            cfg.IdleAnims = _ParseList(sc["IdleAnims"]);
            cfg.MoveAnim = sc["MoveAnim"];
            cfg.MoveEndAnim = sc["MoveEndAnim"];
            cfg.CityIdleAnims = _ParseList(sc["CityIdleAnims"]);
            cfg.CityMoveAnim = sc["CityMoveAnim"];
            cfg.FlyIdleAnim = sc["FlyIdleAnim"];
            cfg.FlyMoveBeginAnim = sc["FlyMoveBeginAnim"];
            cfg.FlyMoveAnim = sc["FlyMoveAnim"];
            cfg.FlyMoveEndAnim = sc["FlyMoveEndAnim"];
            cfg.SpawnAnim = sc["SpawnAnim"];
            cfg.SpawnEffect = sc["SpawnEffect"];
            cfg.SpawnSFX = sc["SpawnSFX"];
            cfg.HitAnim = sc["HitAnim"];
            cfg.HitBackAnim = sc["HitBackAnim"];
            cfg.HitDownAnim = sc["HitDownAnim"];
            cfg.LeftToRigthHitAnim = sc["LeftToRigthHitAnim"];
            cfg.RightToLeftHitAnim = sc["RightToLeftHitAnim"];
            cfg.QuakeNearHitAnim = sc["QuakeNearHitAnim"];
            cfg.QuakeFarHitAnim = sc["QuakeFarHitAnim"];
            // A blank cell leaves HitFlyAnims null: the actor has no hit-fly animations.
            if (!string.IsNullOrEmpty(sc["HitFlyAnims"]))
            {
                // HitFlyAnims goes through ConvertToArrayData directly instead of _ParseList,
                // which is why a blank cell stays null here.
                cfg.HitFlyAnims = CSVHelper.ConvertToArrayData(sc["HitFlyAnims"]);
            }
            cfg.HitEffect = sc["HitEffect"];
            cfg.DieAnim = _ParseList(sc["DieAnim"]);
            cfg.DieSFX = sc["DieSFX"];
            cfg.DeadEffect = sc["DeadEffect"];
            cfg.DeathTime = float.Parse(sc["DeathTime"], CultureInfo.InvariantCulture);
            cfg.DeathEffectTime = float.Parse(sc["DeathEffectTime"], CultureInfo.InvariantCulture);
            cfg.VictoryAnim = _ParseList(sc["VictoryAnim"]);
            // A repeated ID replaces the earlier row.
            m_Dict[cfg.ID] = cfg;
        }
    }

    /// <summary>
    /// Turns a list cell into a string array, so {a;b} gives two names. Null or blank gives a new
    /// empty array, so callers can read Length without a null check.
    /// </summary>
    private string[] _ParseList(string strCell)
    {
        if (string.IsNullOrEmpty(strCell))
        {
            return new string[0];
        }
        return CSVHelper.ConvertToArrayData(strCell);
    }

    /// <summary>
    /// Null for an unknown ID.
    /// </summary>
    public ActorConfig GetActorConfig(int iActorCfgID)
    {
        ActorConfig cfg;
        // A missing ID leaves cfg null.
        m_Dict.TryGetValue(iActorCfgID, out cfg);
        return cfg;
    }
}
