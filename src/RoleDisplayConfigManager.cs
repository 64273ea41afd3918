/*
 * Loads the role display table on the first Instance() call into a dictionary keyed by roleID, and
 * returns a RoleDisplayConfig per role, or null. AnalyzeConfig turns each row into a
 * RoleDisplayConfig, splitting list cells through CSVHelper and prefixing preload bundle names
 * with the asset folder path. The constructor is public, so an instance made directly has a null
 * dictionary until InitCSVConfig runs. Any lookup before that throws NullReferenceException.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;   //xml

public class RoleDisplayConfigManager
{
    private const string PATH = "roleDisplay_mobile";
    Dictionary<int, RoleDisplayConfig> m_Configs;

    public RoleDisplayConfigManager()
    {

    }
    static RoleDisplayConfigManager ms_Instance = null;
    static public RoleDisplayConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new RoleDisplayConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    /// <summary>
    /// Calling this again re-reads the file into the existing dictionary. Rows with the same roleID
    /// are replaced, and other entries from the first load remain.
    /// </summary>
    public void InitCSVConfig()
    {
        InitConfig();
    }

    public RoleDisplayConfig GetDisplayConfigFromCSV(int actorID)
    {
        RoleDisplayConfig outResult;
        // Returns null for an unknown actor ID.
        if (m_Configs.TryGetValue(actorID, out outResult))
        {
            return outResult;
        }
        else
        {
            return null;
        }
    }

    private void InitConfig()
    {
        if (m_Configs == null)
        {
            m_Configs = new Dictionary<int, RoleDisplayConfig>();
        }
        
        SingleContent[] configs = CSVHelper.ReadConfigFromCSV(PATH, true);
        foreach (SingleContent sc in configs)
        {
            // roleID must parse as an int or the whole load throws. A later row with the same
            // roleID replaces the earlier one.
            int actorid = (int.Parse(sc["roleID"]));
            m_Configs[actorid] = AnalyzeConfig(sc);
        }
    }

    private RoleDisplayConfig AnalyzeConfig(SingleContent sc)
    {
        RoleDisplayConfig cfg = new RoleDisplayConfig();
        if (!string.IsNullOrEmpty(sc["roleID"]))
        {
            cfg.roleID = int.Parse(sc["roleID"]);
        }
        if (!string.IsNullOrEmpty(sc["position"]))
        {
            // The position cell is split into parts and converted to floats. Only the first three
            // values are used, and an array of fewer than three throws IndexOutOfRangeException.
            string[] datas = CSVHelper.ConvertToArrayData(sc["position"]);
            float[] posInt = CSVHelper.ArrayDataConvertToFloat(datas);
            cfg.position = new Vector3(posInt[0], posInt[1], posInt[2]);
        }

        if (!string.IsNullOrEmpty(sc["weaponID"]))
        {
            cfg.weaponID = int.Parse(sc["weaponID"]);
        }
        if (!string.IsNullOrEmpty(sc["weaponLevel"]))
        {
            cfg.weaponLevel = int.Parse(sc["weaponLevel"]);
        }
        if (!string.IsNullOrEmpty(sc["headID"]))
        {
            cfg.headID = int.Parse(sc["headID"]);
        }
        if (!string.IsNullOrEmpty(sc["headLevel"]))
        {
            cfg.headLevel = int.Parse(sc["headLevel"]);
        }
        if (!string.IsNullOrEmpty(sc["clothID"]))
        {
            cfg.clothID = int.Parse(sc["clothID"]);
        }
        if (!string.IsNullOrEmpty(sc["clothLevel"]))
        {
            cfg.clothLevel = int.Parse(sc["clothLevel"]);
        }
        if (!string.IsNullOrEmpty(sc["shoesID"]))
        {
            cfg.shoesID = int.Parse(sc["shoesID"]);
        }
        if (!string.IsNullOrEmpty(sc["shoesLevel"]))
        {
            cfg.shoesLevel = int.Parse(sc["shoesLevel"]);
        }
        if (!string.IsNullOrEmpty(sc["glovesID"]))
        {
            cfg.glovesID = int.Parse(sc["glovesID"]);
        }
        if (!string.IsNullOrEmpty(sc["glovesLevel"]))
        {
            cfg.glovesLevel = int.Parse(sc["glovesLevel"]);
        }
        if (!string.IsNullOrEmpty(sc["wingID"]))
        {
            cfg.wingID = int.Parse(sc["wingID"]);
        }
        // Empty list cells leave showAnims, showVoices and showVFX null, so callers must check
        // before iterating.
        if (!string.IsNullOrEmpty(sc["showAnims"]))
        {
            cfg.showAnims = CSVHelper.ConvertToArrayData(sc["showAnims"]);
        }
        if (!string.IsNullOrEmpty(sc["idleAnim"]))
        {
            cfg.idleAnim = sc["idleAnim"];
        }
        if (!string.IsNullOrEmpty(sc["showVoices"]))
        {
            cfg.showVoices = CSVHelper.ConvertToArrayData(sc["showVoices"]);
        }
        if (!string.IsNullOrEmpty(sc["showVFX"]))
        {
            cfg.showVFX = CSVHelper.ConvertToArrayData(sc["showVFX"]);
        }
        // There are always two slots, and a slot stays null when its preload cell is empty. For
        // example, setting only preload_assetbundle2 gives [null, folder path + name].
        cfg.preloadAssetbundleList = new string[2];
        if (!string.IsNullOrEmpty(sc["preload_assetbundle1"]))
        {
            cfg.preloadAssetbundleList[0] = AssetBundleHelper.getAssetFolderPath() + sc["preload_assetbundle1"];
        }
        if (!string.IsNullOrEmpty(sc["preload_assetbundle2"]))
        {
            cfg.preloadAssetbundleList[1] = AssetBundleHelper.getAssetFolderPath() + sc["preload_assetbundle2"];
        }
        return cfg;
    }
}
