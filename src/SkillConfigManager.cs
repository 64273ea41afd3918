/*
 * Reads the skill table once and keeps each skill under its unsigned ID. The first Instance() call
 * makes the one manager and parses every row. Numbers are parsed with the invariant culture, so
 * decimal points read the same on any device locale. GetSkillConfig then looks a skill up, and a
 * later row with the same ID replaces the earlier one.
 */
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The skill table, loaded on the first Instance() call and looked up by skill ID.
/// </summary>
public class SkillConfigManager
{
    private const string CSV_PATH = "skill_mobile";

    private static SkillConfigManager ms_Instance;

    private Dictionary<uint, ReactSkillConfig> m_Dict = new Dictionary<uint, ReactSkillConfig>();

    public static SkillConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new SkillConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        SingleContent[] scList = CSVHelper.ReadConfigFromCSV(CSV_PATH, true);
        foreach (SingleContent sc in scList)
        {
            ReactSkillConfig cfg = new ReactSkillConfig();
            // uint.Parse rejects a negative ID with an exception.
            cfg.ID = uint.Parse(sc["ID"]);
            cfg.Name = sc["Name"];
            cfg.Desc = sc["Desc"];
            cfg.Icon = sc["Icon"];
            cfg.Anim = sc["Anim"];
            cfg.CD = float.Parse(sc["CD"], CultureInfo.InvariantCulture);
            cfg.Range = float.Parse(sc["Range"], CultureInfo.InvariantCulture);
            cfg.Angle = float.Parse(sc["Angle"], CultureInfo.InvariantCulture);
            cfg.BaseDamage = float.Parse(sc["BaseDamage"], CultureInfo.InvariantCulture);
            cfg.DamageFactor = float.Parse(sc["DamageFactor"], CultureInfo.InvariantCulture);
            cfg.Accuracy = float.Parse(sc["Accuracy"], CultureInfo.InvariantCulture);
            cfg.CritRate = float.Parse(sc["CritRate"], CultureInfo.InvariantCulture);
            cfg.CritMultiply = float.Parse(sc["CritMultiply"], CultureInfo.InvariantCulture);
            cfg.MP = float.Parse(sc["MP"], CultureInfo.InvariantCulture);
            cfg.SkillPower = float.Parse(sc["SkillPower"], CultureInfo.InvariantCulture);
            cfg.HitSFX = sc["HitSFX"];
            // Only the exact text 1 sets a flag; 0, an empty cell, true or any other text leaves
            // it false.
            cfg.IsNormalAttack = sc["IsNormalAttack"] == "1";
            cfg.IsBurstSkill = sc["IsBurstSkill"] == "1";
            cfg.NativeSkill = sc["NativeSkill"] == "1";
            m_Dict[cfg.ID] = cfg;
        }
    }

    /// <summary>
    /// Null for an unknown ID.
    /// </summary>
    public ReactSkillConfig GetSkillConfig(uint uiSkillID)
    {
        ReactSkillConfig cfg;
        m_Dict.TryGetValue(uiSkillID, out cfg);
        return cfg;
    }
}
