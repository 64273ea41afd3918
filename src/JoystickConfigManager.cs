/*
 * Builds a table of gamepad button names from the joystick_mobile CSV the first time it is used,
 * keyed by platform, and hands out the row for the running platform. Instance() creates the one
 * shared object and fills it before returning it, so every caller sees a loaded table. Current
 * then looks up the name of Application.platform in that table.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The gamepad button table, loaded on the first Instance() call: one row per platform.
/// </summary>
public class JoystickConfigManager
{
    private const string CSV_PATH = "joystick_mobile";

    private static JoystickConfigManager ms_Instance;

    /// <summary>
    /// Each key is a row's Platform column text and each value holds that row's button columns as
    /// strings.
    /// </summary>
    private Dictionary<string, JoystickConfig> m_Dict = new Dictionary<string, JoystickConfig>();

    public static JoystickConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new JoystickConfigManager();
            // The CSV is read only on this first call, so a CSV change later in the run is never
            // picked up.
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            JoystickConfig cfg = new JoystickConfig();
            cfg.Platform = sc["Platform"];
            cfg.Confirm = sc["Confirm"];
            cfg.Back = sc["Back"];
            cfg.Previouse = sc["Previouse"];
            cfg.Next = sc["Next"];
            cfg.Attack = sc["Attack"];
            cfg.Skill1 = sc["Skill1"];
            cfg.Skill2 = sc["Skill2"];
            cfg.Skill3 = sc["Skill3"];
            cfg.BurstSkill = sc["BurstSkill"];
            cfg.BloodBottle = sc["BloodBottle"];
            cfg.Package = sc["Package"];
            cfg.AutoFight = sc["AutoFight"];
            cfg.CallPet = sc["CallPet"];
            cfg.Task = sc["Task"];
            cfg.Hero = sc["Hero"];
            cfg.BattleHall = sc["BattleHall"];
            // If the CSV has two rows with the same Platform, the later row overwrites the earlier
            // one.
            m_Dict[cfg.Platform] = cfg;
        }
    }

    /// <summary>
    /// The buttons of the platform the game runs on (Application.platform); null where no gamepad is
    /// configured.
    /// </summary>
    public JoystickConfig Current
    {
        get
        {
            JoystickConfig cfg;
            // The key is the enum name of Application.platform, for example Android, so the
            // Platform column must use that exact spelling. A platform with no row leaves cfg
            // null.
            m_Dict.TryGetValue(Application.platform.ToString(), out cfg);
            return cfg;
        }
    }
}
