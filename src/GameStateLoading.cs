using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Loading a level: entered with the level's ID by ChangeGameState(EGameState.Loading, levelID). It
/// notes the level in GameInfo, shows the loading screen, extracts the level's bundles, loads the
/// level's scene and adds its LevelStarter (which adds the level's objects and its design works), then
/// hands over to the town (GameStateCity) or the level (GameStatePlay) with the level's config; the
/// server is told when a copy is loaded.
/// </summary>
public class GameStateLoading : GameStateBase
{
    private int m_iLevelID;

    public int LevelID
    {
        get { return m_iLevelID; }
    }

    public override EGameState GetGameState()
    {
        return EGameState.Loading;
    }

    public override void OnEnter(object param = null)
    {
        m_iLevelID = (int)param;
        Logger.Log("Loading level " + m_iLevelID, typeof(GameStateLoading));

        LevelConfig cfg = LevelConfigManager.Instance().GetLevelConfig(m_iLevelID);
        if (cfg == null)
        {
            Logger.LogError("Failed to find level config:" + m_iLevelID);
            return;
        }
        GameInfo.Instance().LevelID = m_iLevelID;
        GameInfo.Instance().LevelType = cfg.Type;

        ComponentSingleton<LoadingUI>.Ins.Show();
        AssetBundleHelper.extractLevelAssets(_LevelBundles(cfg), loaded =>
        {
            if (GameDirector.Instance().CurGameState == this && m_iLevelID == cfg.ID)
            {
                GameDirector.Instance().StartCoroutine(_Load(cfg));
            }
        });
    }

    /// <summary>
    /// The level's bundles as the level harness (LevelTester) lists them: the models of the design
    /// works' monsters and of those the level's logic summons, then the design works.
    /// </summary>
    static string[] _LevelBundles(LevelConfig cfg)
    {
        List<string> bundles = new List<string>();
        List<string> prefabs = MonsterSpawnConfigManager.Instance().getPrefabList(cfg.DesignWorks);
        if (prefabs != null)
        {
            foreach (string prefab in prefabs)
            {
                // A model already in the cache is not extracted again.
                if (AssetBundleHelper.getAsset(prefab, E_LOADASSET_TYPE.MONSTER) == null)
                {
                    bundles.Add(AssetBundleHelper.getMonsterFolderPath() + prefab + ".assetbundle");
                }
            }
        }
        SummonMonsterConfigManager.Instance().appendPrefab(AssetBundleHelper.getMonsterPrefabRawName(cfg.Reactable), bundles, true);
        bundles.Add(AssetBundleHelper.getDesignWorkABPath(cfg.DesignWorks));
        return bundles.ToArray();
    }

    IEnumerator _Load(LevelConfig cfg)
    {
        yield return Application.LoadLevelAsync(cfg.Scene);
        // Another level may have been asked for meanwhile; its own loading goes on.
        if (GameDirector.Instance().CurGameState != this)
        {
            yield break;
        }

        GameObject level = new GameObject("Level");
        level.AddComponent<LevelStarter>().Init();
        if (cfg.Type != ELevelType.City)
        {
            // The battle statistics that the combat counts into and the solo report reads.
            level.AddComponent<LevelStatistics>();
        }

        if (cfg.Type == ELevelType.City)
        {
            ComponentSingleton<LoadingUI>.Ins.Hide();
            GameDirector.Instance().ChangeGameState(EGameState.City, cfg);
        }
        else
        {
            // The loading screen stays until the server acknowledges the loaded copy; an auto-PVP
            // duel is the client's alone.
            GameDirector.Instance().ChangeGameState(EGameState.Play, cfg);
            if (cfg.Type != ELevelType.AutoPVP)
            {
                NetworkProxy.SendCopyLoadingComplete();
            }
        }
    }
}
