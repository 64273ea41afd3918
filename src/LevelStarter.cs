/*
 * Sets up a level's runtime objects once, from the config for GameInfo's current level ID. It
 * instantiates or finds DesignWorks, adds the LevelObjectManager, _Level and Statistics components
 * when missing, and creates an AudioController from Resources if none exists. Init may be called
 * directly before Start; the m_bInited flag makes later calls return at once.
 */
using UnityEngine;

public class LevelStarter : MonoBehaviour
{
    bool m_bInited = false;
    protected int m_LevelCfgID = -1;

    // Use this for initialization
    void Start()
    {
        if (!m_bInited)
        {
            Init();
        }
    }

    public void Init()
    {
        if (m_bInited)
        {
            return;
        }

        m_LevelCfgID = GameInfo.Instance().LevelID;
        LevelConfig cfg = LevelConfigManager.Instance().GetLevelConfig(m_LevelCfgID);

        GameObject goDesignWorks = null;
        UnityEngine.Object DesignWorksAsset = null;
        DesignWorksAsset = AssetBundleHelper.getAsset(AssetBundleHelper.getDesignWorkName(cfg.DesignWorks), E_LOADASSET_TYPE.DESIGNWORKS, null);
        // When the asset bundle yields nothing, a scene object named DesignWorks is used instead.
        // Finding it leaves goDesignWorks set, so it is not instantiated again below.
        if (DesignWorksAsset == null)
        {
            goDesignWorks = GameObject.Find("DesignWorks");
            DesignWorksAsset = goDesignWorks;
        }

        if (DesignWorksAsset == null)
        {
            Logger.LogError("Failed to find DesignWorks, Level ID:" + m_LevelCfgID);
        }
        else if (goDesignWorks == null)
        {
            goDesignWorks = Instantiate(DesignWorksAsset) as GameObject;
            goDesignWorks.name = "DesignWorks";
        }

        // The component is looked for on DesignWorks. When it is absent, one is added to this
        // object instead and given DesignWorks and the scene object named ArtWorks.
        if (goDesignWorks != null && goDesignWorks.GetComponent("LevelObjectManager") == null)
        {
            LevelObjectManager LvlObjMgr = gameObject.AddComponent<LevelObjectManager>();
            LvlObjMgr.m_DesignWorks = goDesignWorks;
            LvlObjMgr.m_Artworks = GameObject.Find("ArtWorks");
            Logger.LogWarning("Can not find LevelObjectManager in designWorks, create by code.");
        }

        if (gameObject.GetComponent("_Level") == null)
        {
            _Level level = gameObject.AddComponent<_Level>();
            level.Config = cfg;
        }

        // City levels get no Statistics component; other levels get one with stats and FPS shown.
        if (cfg.Type != ELevelType.City && gameObject.GetComponent("Statistics") == null)
        {
            Statistics stat = gameObject.AddComponent<Statistics>();
            stat.Show_Stats = true;
            stat.Show_FPS = true;
        }

        if (AudioController.GetSingleton(false) == null)
        {
            UnityEngine.Object pref = Resources.Load("Prefabs/Audio/AudioController");
            if (pref != null)
            {
                UnityEngine.Object obj = Instantiate(pref);
                obj.name = "AudioController";
            }
        }

        m_bInited = true;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
