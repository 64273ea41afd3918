/*
 * Starts a single level outside the normal game flow. Start switches on the simulated server, adds
 * support components, builds a fake local player from m_HeroJobID, and collects the monster,
 * summon and design-work bundles the level needs. It then hands them to
 * AssetBundleHelper.extractLevelAssets. That call's callback adds a LevelStarter and marks loading
 * done. Update waits for that and for more than one second of elapsed time, enters the
 * GameStatePlay once through _Test, and ticks it every frame after that.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelTester : MonoBehaviour
{
    /// <summary>
    /// Job ID used to fetch the job config for the fake player and to choose its starting gear and
    /// wing type.
    /// </summary>
    public int m_HeroJobID = 1;
    public Vector3 m_InitPos = Vector3.zero;
    /// <summary>
    /// Level config ID read again by genLevelMonsterList, CheckSceneSummon and _Test, so changing
    /// it after Start makes those disagree with the loaded assets.
    /// </summary>
    public int m_LevelCfgID = 4;
    /// <summary>
    /// Replaced in Start. Update ticks it only after _Test has called OnEnter on it.
    /// </summary>
    private GameStatePlay m_GS = new GameStatePlay();
    private float m_fElapsed = 0.0F;
    /// <summary>
    /// Static and only ever set to true, so once one tester has entered a level, a later instance
    /// skips _Test and ticks its own m_GS without OnEnter.
    /// </summary>
    private static bool s_bTest = false;
    /// <summary>
    /// Assigned at the end of Start, so it stays null until the first tester's Start has finished.
    /// </summary>
    public static LevelTester ms_Instance = null;

    //integration
    private bool m_loadIsDone = false;
    public int m_WorldBossID = 1;
    /// <summary>
    /// -1 means no abyss config is assigned to GameInfo.
    /// </summary>
    public int m_AbyssLevelCfgID = -1;

    // Use this for initialization
    void Start()
    {
        m_GS = new GameStatePlay();

        // Switches the comm layer to its simulated server, so the level runs with no real server
        // connection.
        MComm.CommIns.UseSimServer=true;
        //core client modification:frameRate
        Application.targetFrameRate = 30;

        this.gameObject.AddComponent<CatchException>();

        //integration init-------------
        //begin
        this.gameObject.AddComponent<AssetBundleDownloader>();
        this.gameObject.AddComponent<Cheat>();
        // These checks add a component only when no instance is registered yet.
        if (AssetBundleDownloader.Instance() == null)
        {
            this.gameObject.AddComponent<AssetBundleDownloader>();
        }

        if (BackgroundLoadManager.Instance() == null)
        {
            this.gameObject.AddComponent<BackgroundLoadManager>();
        }

        AssetBundleHelper.initAssetPath();
        //end

        //Set AI true
        GameInfo.Instance().AIController = true;

        GameInfo.Instance().WorldBossID = m_WorldBossID;

        //integration setup the assets management
        CSVHelper.LOCAL_MARK = true;


        // Must run before the level is loaded, because it fills MyPlayerInfo and also sets
        // GameInfo.LevelID.
        DummyLocalPlayerInfo();

        //cfg
        LevelConfig levelCfg = LevelConfigManager.Instance().GetLevelConfig(m_LevelCfgID);

        // Newbie levels get a long fade at once, to cut down the black screen while the assets
        // load.
        if (levelCfg.Type == ELevelType.Newbie)
        {
            // get the FadingUI show quickly for better visual effect with less black screen
            ComponentSingleton<FadingUI>.Ins.FadeOutIn(true, 0f, 0f, 999f);
        }
                  
        // scenePath is only logged. Both branches pass the same bundle set (monster bundles,
        // summon prefab and design-work bundle) to extraction, and differ only in the order the
        // design-work path is appended.
        string scenePath = BundleScenesConfigManager.Instance().checkInBundle(levelCfg.Scene);
        string designWorkName = AssetBundleHelper.getDesignWorkABPath(levelCfg.DesignWorks);
        string[] bundlesToDownload;


        Logger.Log("loading scene:" + scenePath);
        if (scenePath != null)
        {
            List<string> levelAssetsList = genLevelMonsterList();
            CheckSceneSummon(levelAssetsList);
            levelAssetsList.Add(designWorkName);
            bundlesToDownload = levelAssetsList.ToArray();

			// _AssetsExtracted is the completion callback, and it is where loading continues.
			AssetBundleHelper.extractLevelAssets(bundlesToDownload, _AssetsExtracted);

        }
        else
        {
            List<string> levelAssetsList = genLevelMonsterList();
            levelAssetsList.Add(designWorkName);
            CheckSceneSummon(levelAssetsList);

            bundlesToDownload = levelAssetsList.ToArray();

             
			AssetBundleHelper.extractLevelAssets(bundlesToDownload, _AssetsExtracted);
        }

        //set abyss config
        if(m_AbyssLevelCfgID!=-1) GameInfo.Instance().AbyssLevelCfg = AbyssLevelConfigManager.Instance().GetAbyssLevelConfig(m_AbyssLevelCfgID);


        // The seed comes from the millisecond part of the clock, so only the 1000 values 0–999 are
        // possible.
        UnityEngine.Random.seed = DateTime.Now.Millisecond;
        ms_Instance = this;
    }

    private void _AssetsExtracted(object param)
    {
        // LevelStarter is added only once the level's bundles have been extracted.
        gameObject.AddComponent<LevelStarter>();
        m_loadIsDone = true;
    }

    /// <summary>
    /// Builds bundle paths for the level's spawn prefabs and skips any prefab that getAsset can
    /// already load. For example, prefab A with no loaded asset becomes the monster folder path +
    /// "A.assetbundle". Returns an empty list when the level has no design works or the spawn
    /// config gives no prefab list.
    /// </summary>
    List<string> genLevelMonsterList()
    {
        LevelConfig levelCfg = LevelConfigManager.Instance().GetLevelConfig(m_LevelCfgID);
        if ( levelCfg.DesignWorks == null )
        {
            return new List<string>();
        }
        List<string> prefabList = MonsterSpawnConfigManager.Instance().getPrefabList(levelCfg.DesignWorks);
        if ( prefabList == null )    // it may happen that no monster to create in some quest conditions
        {
            return new List<string>();
        }
        int count = prefabList.Count;
        List<string> bundleList = new List<string>();

        string prefabName = null;

        string monsterFolder = AssetBundleHelper.getMonsterFolderPath();

        for (int i = 0;i<count;i++)
        {
            prefabName = prefabList[i];
            //if already in resource dictionary no need to pack it
            if (AssetBundleHelper.getAsset(prefabName, E_LOADASSET_TYPE.MONSTER) != null)
                continue;
            bundleList.Add(monsterFolder + prefabName + ".assetbundle");

        }

        return bundleList;
    }

    /// <summary>
    /// Passes the summon prefab name derived from the level's Reactable to
    /// SummonMonsterConfigManager, together with the caller's list, which is the list Start later
    /// converts to the bundle array.
    /// </summary>
    void CheckSceneSummon(List<string> prefabList)
    {
        LevelConfig levelCfg = LevelConfigManager.Instance().GetLevelConfig(m_LevelCfgID);
        string rawName = AssetBundleHelper.getMonsterPrefabRawName( levelCfg.Reactable );
        SummonMonsterConfigManager.Instance().appendPrefab(rawName, prefabList , true);
    }
    /*
     * dummy function: dummy the local player's avatar detailed information
     * */
    void DummyLocalPlayerInfo()
    {
        // Builds a fake local player from m_HeroJobID. Warrior, archer, magician and CIKE jobs get
        // five level-13 items in EquipBlob slots 1–5 with UIDs 10000–10004, and a wing type of 60,
        // 120, 180 or 60. Any other job gets no gear and wing type 60. HP and MP are filled last,
        // after the wing data exists and UpdateActorProperty has run.
        JobConfig job = JobConfigManager.Instance().GetJobConfigFromCSV(m_HeroJobID);
        BasicRoleInfo_CSharp basicRole = new BasicRoleInfo_CSharp();
        basicRole.roleID = 0;
        basicRole.roleLevel = 60;
        basicRole.roleClass = (int)job.JobType;
        MyPlayerInfo.Instance().BasicRoleList = new List<BasicRoleInfo_CSharp>();
        MyPlayerInfo.Instance().BasicRoleList.Add(basicRole);

        MyPlayerInfo.Instance().RoleID = 0;
        MyPlayerInfo.Instance().Name = "测试角色";
        MyPlayerInfo.Instance().ID = 9999;
        MyPlayerInfo.Instance().Level = 100;
        MyPlayerInfo.Instance().JobID = m_HeroJobID;
        MyPlayerInfo.Instance().TeamID = 1;// default 1 for non-team pvp

        JobConfig jobCfg = JobConfigManager.Instance().GetJobConfigFromCSV(m_HeroJobID);

        MyPlayerInfo.Instance().Property = new PlayerProperty(jobCfg);

        ActorConfig actCfg = ActorConfigManager.Instance().GetActorConfig(jobCfg.ActorCfgID);
        // The base SPEED property comes from the actor config linked to the job, not from the job
        // config itself.
        MyPlayerInfo.Instance().Property.setProperty(E_PROPERTY_ITEM_TYPE.BASE, E_PROPERTY.SPEED, actCfg.Speed);

        
     	// The level ID is stored in GameInfo here rather than in Start, so calling this method is
     	// what sets it.
     	GameInfo.Instance().LevelID = m_LevelCfgID;

        DetailRoleInfo_CSharp roleInfo = new DetailRoleInfo_CSharp();

        MyPlayerInfo.Instance().MyAssetProperty = new AssetProperty(roleInfo);

		//fill the bag
		BagManager bag = BagManager.Instance();
		GlobalEvent.Instance().ReceiveBagMark(3, 0, 0, 64);

		// Default wing type, kept for any job that matches none of the branches below.
		int wingType = 60; 


		if(job.JobType == E_JOB_TYPE.WARRIOR)
		{
			ItemInMsg_CSharp[] items = new ItemInMsg_CSharp[5];

			for(int i=0; i<5; i++)
			{
				items[i] = new ItemInMsg_CSharp();
				items[i].itemUID = (ulong)(10000 + i);
				items[i].itemLev = 13;
			}
			items[0].itemType = 8141;
			items[1].itemType = 8142; 
			items[2].itemType = 8143; 
			items[3].itemType = 8144; 
			items[4].itemType = 8145; 

			for(int i=0; i<5; i++)
			{
				// The slot index is i+1, so the items fill slots 1 to 5.
				bag.addItemToBag(BagType.EquipBlob, (uint)(i+1), items[i]);
			}

			wingType = 60;
		}
		else if(job.JobType == E_JOB_TYPE.ARCHER)
		{
			ItemInMsg_CSharp[] items = new ItemInMsg_CSharp[5];
			
			for(int i=0; i<5; i++)
			{
				items[i] = new ItemInMsg_CSharp();
				items[i].itemUID = (ulong)(10000 + i);
				items[i].itemLev = 13;
			}
			items[0].itemType = 8241;
			items[1].itemType = 8242; 
			items[2].itemType = 8243; 
			items[3].itemType = 8244; 
			items[4].itemType = 8245; 
			
			for(int i=0; i<5; i++)
			{
				bag.addItemToBag(BagType.EquipBlob, (uint)(i+1), items[i]);
			}

			wingType = 120;
		}
		else if(job.JobType == E_JOB_TYPE.MAGICIAN)
		{
			ItemInMsg_CSharp[] items = new ItemInMsg_CSharp[5];
			
			for(int i=0; i<5; i++)
			{
				items[i] = new ItemInMsg_CSharp();
				items[i].itemUID = (ulong)(10000 + i);
				items[i].itemLev = 13;
			}
			items[0].itemType = 8341;
			items[1].itemType = 8342; 
			items[2].itemType = 8343; 
			items[3].itemType = 8344; 
			items[4].itemType = 8345; 
			
			for(int i=0; i<5; i++)
			{
				bag.addItemToBag(BagType.EquipBlob, (uint)(i+1), items[i]);
			}

			wingType = 180;
		}
		else if(job.JobType == E_JOB_TYPE.CIKE)
		{
			ItemInMsg_CSharp[] items = new ItemInMsg_CSharp[5];
			
			for(int i=0; i<5; i++)
			{
				items[i] = new ItemInMsg_CSharp();
				items[i].itemUID = (ulong)(10000 + i);
				items[i].itemLev = 13;
			}
			items[0].itemType = 4421;
			items[1].itemType = 4422; 
			items[2].itemType = 4423; 
			items[3].itemType = 4424; 
			items[4].itemType = 4425; 
			
			for(int i=0; i<5; i++)
			{
				bag.addItemToBag(BagType.EquipBlob, (uint)(i+1), items[i]);
			}

			wingType = 60;
		}

		MyPlayerInfo.Instance().wingData = new WingClientData();
		MyPlayerInfo.Instance().wingData.cfg = GuardianConfigManager.Instance().GetWingCFG(wingType);
		MyPlayerInfo.Instance().wingData.refWingData = new WingData();
		MyPlayerInfo.Instance().wingData.refWingData.isActivate = true;
		MyPlayerInfo.Instance().wingData.refWingData.isShow = true;
		MyPlayerInfo.Instance().wingData.refWingData.wingType = (ushort)wingType;

		
		MyPlayerInfo.Instance().UpdateActorProperty();
        MyPlayerInfo.Instance().MaxHP = MyPlayerInfo.Instance().CurrHP = (uint)MyPlayerInfo.Instance().Property.getFinalProperty(E_PROPERTY.MAX_HP);

        MyPlayerInfo.Instance().MaxMP = MyPlayerInfo.Instance().CurrMP = (uint)MyPlayerInfo.Instance().Property.getFinalProperty(E_PROPERTY.MAX_MP);
    }

    /// <summary>
    /// Registers two fake remote players, IDs 501 and 502, both on team 1 and with the same three
    /// equipped skills. It then sets the PvP tower floor to 1, the opponent to 501 and the PvP
    /// result to a win.
    /// </summary>
    void DummyRemotePlayerInfo()
    {
        RemotePlayerInfo p1 = new RemotePlayerInfo();
        p1.playerID = 501;
        p1.playerRoleLevel = 20;
        p1.playerRoleName = "Dummy Remote Player 1";
        p1.playerRoleJob = 0;
        p1.playerEquipSkill = new uint[3];
        p1.playerEquipSkill[0] = 40002;
        p1.playerEquipSkill[1] = 40082;
        p1.playerEquipSkill[2] = 40042;

        ItemInMsg_CSharp[] items = new ItemInMsg_CSharp[5];

        for (int i = 0; i < 5; i++)
        {
            items[i] = new ItemInMsg_CSharp();
            items[i].itemUID = (ulong)(20000 + i);
            // Item levels run from 3 to 7 across the five slots.
            items[i].itemLev = (byte)(i + 3);
        }
        items[0].itemType = 1111;
        items[1].itemType = 1112;
        items[2].itemType = 1113;
        items[3].itemType = 1114;
        items[4].itemType = 1115;

        p1.playerEquip = items;
        p1.playerTeamNum = 1;

        PlayerInfoManager.Instance().AddRemotePlayerInfo(p1);

        RemotePlayerInfo p2 = new RemotePlayerInfo();
        p2.playerID = 502;
        p2.playerRoleLevel = 20;
        p2.playerRoleName = "Dummy Remote Player 2";
        p2.playerRoleJob = 0;
        p2.playerEquipSkill = new uint[3];
        p2.playerEquipSkill[0] = 40002;
        p2.playerEquipSkill[1] = 40082;
        p2.playerEquipSkill[2] = 40042;

        ItemInMsg_CSharp[] items2 = new ItemInMsg_CSharp[5];

        for (int i = 0; i < 5; i++)
        {
            items2[i] = new ItemInMsg_CSharp();
            items2[i].itemUID = (ulong)(20000 + i);
            items2[i].itemLev = (byte)(i + 3);
        }
        items2[0].itemType = 10010;
        items2[1].itemType = 20010;
        items2[2].itemType = 30010;
        items2[3].itemType = 40010;
        items2[4].itemType = 50010;

        p2.playerEquip = items2;
        p2.playerTeamNum = 1;

        PlayerInfoManager.Instance().AddRemotePlayerInfo(p2);


        TowerInfo.Instance().PVPChallengeFloorID = 1;
        // 501 matches p1's playerID, so the first fake player is the PvP opponent.
        GameInfo.Instance().PVPOpponentID = 501;
        GameInfo.Instance().PVPWin = true;
    }

    /// <summary>
    /// Logs the ID of a generated avatar.
    /// </summary>
    void _AvatarGenerated(UInt32 uiID , GameObject go )
    {
        Logger.Log("Avatar Generated:" + uiID);
    }


    /// <summary>
    /// Enters the play state with the configured level, starts the level's reactor and hides the
    /// loading UI. Update calls it at most once.
    /// </summary>
    void _Test()
    {
        //integration add to init the state play
        m_GS.OnEnter(LevelConfigManager.Instance().GetLevelConfig(m_LevelCfgID));
        _Level.Instance().RunReactor();
        ComponentSingleton<UILoadingUI>.Ins.Hide();
    }
    // Update is called once per frame
    void Update()
    {
		// Guard only. Start always assigns m_GS, and the initializer sets it too.
		if (m_GS == null) return;

        m_fElapsed += Time.deltaTime;

        // Both conditions must hold: more than 1 s of scaled time since the first Update, and
        // assets extracted. If extraction finishes at 0.4 s, the level starts on the first frame
        // after 1 s. If it finishes at 3 s, the level starts on the next frame.
        if (!s_bTest && m_fElapsed > 1.0f&&m_loadIsDone)
        {
            _Test();
            s_bTest = true;
        }

        if (s_bTest)
        {
            m_GS.Update();
        }
    }
}
