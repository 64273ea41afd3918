/*
 * Runs one tower PVE floor as a timed sub-state machine that steps through a countdown, then each
 * configured monster wave, then an end state. Update advances the machine each frame, and
 * _GotoState resets the state timer before _OnEnterState does each state's one-time work.
 * _GotoFloor loads the floor config and restarts the machine, and it is reached on entry, on retry
 * and on moving to the next floor. UI and server events subscribed in OnEnter and removed in
 * OnExit push the machine forward or end the floor. Wave, region and spawn counts are kept in
 * fields shared across these paths.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GCGame.Table;

public class GamePolicyTowerPVE : GamePolicyBase
{
    /// <summary>
    /// Stays null until OnPlayerInited sees the local player, so every use of it is guarded.
    /// </summary>
    private LocalPlayer m_Player;
    private int m_iCurrFloor;
    private TowerFloorConfig m_FloorCfg;
    /// <summary>
    /// Reset by _GotoFloor and raised by _SpawnMonsters; HandleOnNextTowerLayer ignores the request
    /// while it is zero.
    /// </summary>
    private int m_iMonsterSpawnedInFloor;

    /// <summary>
    /// _GotoNextState adds one to the current value, so these members must stay in play order with
    /// consecutive values.
    /// </summary>
    protected enum ESubState
    {
        Unknow = 0,
        CountDownPary,// 组队倒计时

        WaveStart,// Show wave x message
        SpawnMonsters,// Spawn monsters
        Battle,// In monsters battle
        WaveEnd,// Say well done
        BattleEnd,// In bonus area

        Max,
    }
    private ESubState m_eSubState;
    /// <summary>
    /// Seconds since the last _GotoState; Update compares it against each state's threshold.
    /// </summary>
    private float m_fStateElapsed;

    private int m_iWave;
    /// <summary>
    /// Reset by _GotoWave but only accumulated during Battle, so it measures time spent fighting
    /// the current wave.
    /// </summary>
    private float m_fWaveElapsed;
    /// <summary>
    /// Region number sent to the server and passed to each spawned monster; computed on WaveStart.
    /// </summary>
    private int m_iCurrRegion;

    /// <summary>
    /// Cleared when a RegionEnd request goes out and set by HandleOnRegionEndRst; WaveStart waits
    /// on it under server control.
    /// </summary>
    private bool m_bRegionEndSucceed;

    /// <summary>
    /// Used only by _RandomPosition as the lower bound of the spawn distance.
    /// </summary>
    float m_fInnerRadius = 3.0f;
    /// <summary>
    /// Also the fixed ring radius used by _SpawnMonsters.
    /// </summary>
    float m_fOuterRadius = 5.5f;
    /// <summary>
    /// Last requested buff type; NONE keeps HandleOnTowerBuffRes from showing failure feedback.
    /// </summary>
    E_UI_TOWER_BTNTYPE m_eBuffType = E_UI_TOWER_BTNTYPE.NONE;

    public GamePolicyTowerPVE(LevelConfig cfg)
        : base(cfg)
    {
    }

    #region Overrider
    public override void OnEnter()
    {
        base.OnEnter();
        GUIGlobalEventHandler.Instance().OnTowerAddBuff += HandleOnTowerAddBuff;
        GUIGlobalEventHandler.Instance().OnQuitTower += HandleOnQuitTower;
        GUIGlobalEventHandler.Instance().OnNextTowerLayer += HandleOnNextTowerLayer;
        GUIGlobalEventHandler.Instance().OnTowerAgain += HandleOnTowerAgain;
        GUIGlobalEventHandler.Instance().OnTowerStartDirect += HandleOnTowerStartDirect;

        GlobalEvent.Instance().OnCompleteFloorRes += HandleOnCompleteFloorRes;

        GamePlayEvent.Instance().OnTowerBuffRes += HandleOnTowerBuffRes;
        GamePlayEvent.Instance().OnCopyFightTimeOut += HandleOnCopyFightTimeOut;
        GamePlayEvent.Instance().OnRegionEndRst += HandleOnRegionEndRst;
        GamePlayEvent.Instance().OnTowerCompleteFloor += GamePolicyTowerPVE_OnTowerCompleteFloor;

        // Resumes at the floor stored in tower info; m_Player is usually still null here, so the
        // player-reset part of _GotoFloor is skipped.
        m_iCurrFloor = (int)TowerInfo.Instance().LocalTowerInfo.uiPVEBattleFloor;
        _GotoFloor(m_iCurrFloor);
        GUIGlobalEvent.Instance().ShowMissionHUD(null, null);

        AchievementManager.Instance().enterBattle();
    }

    protected override void _ShowMainUI()
    {
        MainBattleUI.Ins.Show();
        MainBattleUI.Ins.SetCityOrBattle(MainBattleUI.E_MainUIType.Tower);
        BattleHUDUI.Ins.Show();

        // The auto-fight button is only enabled for players above level 5.
        if (MyPlayerInfo.Instance().Level > 5)
        {
            GUIGlobalEvent.Instance().SetAutoBtnState(true, GameInfo.Instance().AutoFightType);
        }
    }
    void HandleOnRegionEndRst(bool bSucceed, int iRegion)
    {
        if (!bSucceed)
        {
            Logger.LogError("Failed to RegionEnd:" + iRegion);
        }
        else
        {
            m_bRegionEndSucceed = true;
        }
    }
    private void HandleOnTowerStartDirect()
    {
        // Forces the countdown over: the next Update sees at least 10 seconds in CountDownPary and
        // starts the first wave.
        m_fStateElapsed = 10;
        TowerHUDUI.Ins.Hide(true);
    }
    private void HandleOnCopyFightTimeOut()
    {
    }
    private void HandleOnTowerAgain()
    {
        // Unknow has no branch in Update, so the machine idles until _GotoFloor restarts it.
        m_eSubState = ESubState.Unknow;

        // Remove all monsters
        foreach (Monster IterMonster in ActorManager.Instance().Monsters.Values)
        {
            GameObject.Destroy(IterMonster.gameObject);
        }

        // Lists are cleared after the loop because clearing inside the foreach would invalidate
        // the enumeration.
        ActorManager.Instance().Monsters.Clear();
        ActorManager.Instance().Actors.Clear();
        MonsterSpawner.ms_dictBasicMonsterInfo.Clear();

        LocalPlayer player = ActorManager.Instance().LocalPlayer;
        // The local player is re-added so that BattleEnd and other actor scans still find it after
        // the clear.
        ActorManager.Instance().Actors.Add(player);
        player.IsAlive = true;
        player.Relife(false);
        player.ChangeState(EActorState.Born);

        TowerHUDUI.Ins.Hide(true);
        // Sends the first region of the current floor; floor 2 gives (2 - 1) * 3 + 1 = 4.
        NetworkProxy.SendTowerFloorReset((uint)((m_iCurrFloor - 1) * 3 + 1));
        _Level.Instance().StartCoroutine(_DelayGotoFloor(m_iCurrFloor));
    }

    IEnumerator _DelayGotoFloor(int iFloor)
    {
        // Short wait before restarting the floor so the destroyed monsters are gone first.
        yield return new WaitForSeconds(0.25f);
        _GotoFloor(iFloor);
    }

    void HandleOnTowerBuffRes(int iResult, uint uiBuffID)
    {
        // Only this result code forwards the granted buff to the UI; any other code shows feedback
        // only for a buff the player asked for.
        if (iResult == 38000)
        {
            GUIGlobalEvent.Instance().BuyTowerBuffFeedback(m_eBuffType, (int)uiBuffID);
        }
        else if (m_eBuffType != E_UI_TOWER_BTNTYPE.NONE)
        {
            Helper.ShowOpFeedback(iResult);
        }
    }

    void GamePolicyTowerPVE_OnTowerCompleteFloor(GCCompleteFloorRes msg)
    {
        // One result code records the completed floor and shows the winning end screen after 3
        // seconds; two other codes force the failure end screen at once.
        if (msg.result == 38015)
        {
            TowerInfo.Instance().LocalTowerInfo.uiPVEFloor = msg.completeFloor;
            GameDirector.Instance().StartCoroutine(_DelayShowTowerEndUI(3.0f));
        }
        else if (msg.result == 38016 || msg.result == 38014)
        {
            // Entering BattleEnd pauses all living actors in Update, so a wave still in progress
            // stops.
            if (m_eSubState != ESubState.BattleEnd)
            {
                _GotoState(ESubState.BattleEnd);
            }

            // Hiding first when already shown makes the following Show run fresh.
            if (TowerHUDUI.Ins.IsShow)
            {
                TowerHUDUI.Ins.Hide(true);
            }
            TowerHUDUI.Ins.Show();

            Logger.Log("CopyFightTimeOut. RefreshTowerEndInfo");
            GUIGlobalEvent.Instance().RefreshTowerEndInfo(false, 0, 0, null, null);
            ChatUI.Ins.SetChatUIVisible(false);
        }
    }

    IEnumerator _DelayShowTowerEndUI(float fDelay)
    {
        Logger.Log("### _DelayShowTowerEndUI");
        yield return new WaitForSeconds(fDelay);

        TowerHUDUI.Ins.Show();

        // Re-reads the config by floor number, so rewards follow m_iCurrFloor as it is when the
        // delay ends.
        TowerFloorConfig cfg = TowerConfig.Instance().GetFloorConfig(m_iCurrFloor);
        Logger.Log("### Tower win, _RefreshTowerEndInfo");
        GUIGlobalEvent.Instance().RefreshTowerEndInfo(true, cfg.FloowRewardCoin, cfg.FloowRewardExp, cfg.PVERewardItems, cfg.PVERewardNums);
        ChatUI.Ins.SetChatUIVisible(false);
    }

    public override void OnPlayerInited(Actor actor)
    {
        base.OnPlayerInited(actor);
        if (actor.PlayerType == EPlayerType.Local)
        {
            m_Player = actor as LocalPlayer;

            if (GameInfo.Instance().AutoFightType != E_AutoBattle_Type.Inacitve)
            {
                // Hybrid control is chosen when any auto-fight mode is active.
                m_Player.SwitchCtrlType(ELocalCtrlType.Hybrid);
            }

            // The flag is set once per level, so later player inits leave the blackboard alone.
            if (!_Level.Instance().BlackBoard.HaveBoolValue("LocalSpawned"))
            {
                _Level.Instance().StartCoroutine(_Level.Instance().AddBoolValue("LocalSpawned", true));
            }
        }
    }

    public override void OnPetInited(Actor actor)
    {
        base.OnPetInited(actor);
        if (actor)
        {
            actor.SetInputPaused(false, true);
        }
    }

    public override void OnLocalPlayerCreated(Actor actor, int iTeamID = -1)
    {
        base.OnLocalPlayerCreated(actor, iTeamID);
        _UseNoSkillAutoFightAI(actor);
    }

    void HandleOnCompleteFloorRes(uint uiFloor)
    {
        TowerInfo.Instance().LocalTowerInfo.uiPVEFloor = uiFloor;
    }

    void HandleOnNextTowerLayer()
    {
        // Ignores the request until at least one monster has been spawned on this floor.
        if (m_iMonsterSpawnedInFloor <= 0)
        {
            return;
        }
        
        TowerHUDUI.Ins.Hide(true);
        GamePlayLoadingManager.Instance().OnEnter(GAME_PLAY_LOADING_TYPE.TOWER, GotoNextFloor);
    }

    void GotoNextFloor()
    {
        // m_iCurrFloor is incremented inside _GotoFloor, so the report below sends the new floor
        // number.
        _GotoFloor(m_iCurrFloor + 1);

        if (m_Player != null)
        {
            ActorManager.Instance().RemovePetByMaster(m_Player);
        }

        // Tell server next floor to save
        NetworkProxy.SendReportedEnterNextTower(m_iCurrFloor);
    }

    void HandleOnQuitTower()
    {
        NetworkProxy.SendLeaveCopyRequest();
    }

    void HandleOnTowerAddBuff(E_UI_TOWER_BTNTYPE type)
    {
        // The request id is the enum value plus one, so NONE maps to its value plus one.
        NetworkProxy.SendTowerBuffReq((uint)type + 1);
        m_eBuffType = type;
    }

    public override void Update()
    {
        base.Update();
        m_fStateElapsed += Time.deltaTime;

        if (m_eSubState == ESubState.CountDownPary)
        {
            // Matches the 10-second countdown passed to the HUD in _OnEnterState.
            if (m_fStateElapsed >= 10.0f)
            {
                _GotoWave(m_iWave);
            }
        }
        else if (m_eSubState == ESubState.WaveStart)
        {
            if (m_fStateElapsed >= 2.5f)
            {
                // Without server control only the 2.5-second pause gates the spawn; under server
                // control the RegionEnd reply must also have arrived.
                if (!GameInfo.Instance().IsServerControl || (m_bRegionEndSucceed && GameInfo.Instance().IsServerControl))// Wait RegionEnd response.
                {
                    _GotoNextState();
                }
            }
        }
        else if (m_eSubState == ESubState.SpawnMonsters)
        {
            // Monsters were queued when this state was entered, so one frame later the machine
            // moves on to Battle.
            _GotoNextState();
        }
        else if (m_eSubState == ESubState.Battle)
        {
            m_fWaveElapsed += Time.deltaTime;
            if (m_Player == null || !m_Player.IsAlive)
            {
                // Don't goto next state AFTER player is dead, because the handles for gameover
                // event might not have finished yet.
            }
            else if(_IsAllMonsterCleared())
            {
                _GotoState(ESubState.WaveEnd);
            }
        }
        else if (m_eSubState == ESubState.WaveEnd)
        {
            // The last wave ends the floor at once; earlier waves wait 4 seconds before the next
            // WaveStart.
            if (_IsLastWave())
            {
                // The report only fires when the player took no hits at all on this floor, since
                // _GotoFloor clears both counters.
                if (m_Player && 
                    m_Player.HitHandler.BeHurtCountAccumulation == 0 &&
                    m_Player.HitHandler.BeHurtValueAccumulation == 0)
                {
                    Helper.ReportProcesses();
                }

                _GotoState(ESubState.BattleEnd);
            }
            else
            {
                if (m_fStateElapsed >= 4.0f)
                {
                    _GotoWave(m_iWave + 1);
                }
            }
        }
        else if (m_eSubState == ESubState.BattleEnd)
        {
            // Runs every frame while in BattleEnd, so actors that become alive later are paused
            // too.
            foreach (Actor IterActor in ActorManager.Instance().Actors)
            {
                if (IterActor.IsAlive)
                {
                    IterActor.SetInputPaused(true, false);
                }
            }
        }
    }

    protected bool _IsAllMonsterCleared()
    {
        // 2.0 is hard coded elapsed to make sure monsters have been spawn. Just a work solution.
        if (m_fWaveElapsed < 2.0f)
        {
            return false;
        }
        foreach (var IterActor in ActorManager.Instance().Monsters)
        {
            if (IterActor.Value.IsAlive)
            {
                return false;
            }
        }
        return true;
    }

    protected bool _IsLastWave()
    {
        // True on the final array entry or when the next entry is invalid; with three waves and
        // wave 1 invalid, wave 0 is the last.
        return m_iWave >= m_FloorCfg.MonsterWaves.Length - 1 || !m_FloorCfg.MonsterWaves[m_iWave + 1].IsValid();
    }
    #endregion

    protected void _GotoFloor(int iFloorID)
    {
        m_iCurrFloor = iFloorID;
        // Later code indexes MonsterWaves on this config without a null check, so the floor must
        // exist in TowerConfig.
        m_FloorCfg = TowerConfig.Instance().GetFloorConfig(m_iCurrFloor);
        MonsterSpawner.ms_dictBasicMonsterInfo.Clear();
        m_iMonsterSpawnedInFloor = 0;

        if (m_Player != null)
        {
            // Drops stored buff data for the player and clears rage so each floor starts fresh.
            TManager<uint, GCNewLogicObjBuffs>.Instance().Remove(m_Player.ID);

            m_Player.ActorData.Rage = 0;
            MyPlayerInfo.Instance().m_Rage = 0;
            GUIGlobalEvent.Instance().ActiveEXButton(false);

            m_Player.Relife(false);
            m_Player.SetInputPaused(false, false);

            //重置魔法塔玩家受击数
            m_Player.HitHandler.BeHurtCountAccumulation = 0;
            m_Player.HitHandler.BeHurtValueAccumulation = 0;
        }

        _ApplyColorOffset();
        m_iWave = 0;
        // Setting Unknow then stepping once lands on CountDownPary, which shows the 10-second
        // start countdown.
        m_eSubState = ESubState.Unknow;
        _GotoNextState();

        NetworkProxy.SendResetBloodBottlePriceReq();
        NetworkProxy.SendUseBloodConditionReq();
    }

    private void _ApplyColorOffset()
    {
        if (m_FloorCfg == null)
        {
            return;
        }

        // Ambient light takes the floor colour even when the artwork object is missing.
        RenderSettings.ambientLight = m_FloorCfg.ColorOffset;

        GameObject goArtwork = LevelObjectManager.ArtWorks;
        if (goArtwork == null)
        {
            return;
        }

        Renderer[] renderers = goArtwork.GetComponentsInChildren<Renderer>();
        foreach (var render in renderers)
        {
            for (int i = 0; i < render.materials.Length; ++i)
            {
                Material mat = render.materials[i];
                // A material named in the floor's per-object table uses its own offset and scale;
                // every other material uses the floor-wide values.
                if (m_FloorCfg.ObjColorOffset.ContainsKey(mat.name))
                {
                    ObjectColorOffset objColor = m_FloorCfg.ObjColorOffset[mat.name];
                    // _ColorOffset wins over _horizonColor when a shader has both; _FinalScale is
                    // set independently of either.
                    if (mat.HasProperty("_ColorOffset"))
                    {
                        mat.SetVector("_ColorOffset", objColor.ColorOffset);
                    }
                    else if (mat.HasProperty("_horizonColor"))
                    {
                        mat.SetVector("_horizonColor", objColor.ColorOffset);
                    }

                    if (mat.HasProperty("_FinalScale"))
                    {
                        mat.SetFloat("_FinalScale", objColor.FinalScale);
                    }
                }
                else
                {
                    if (mat.HasProperty("_ColorOffset"))
                    {
                        mat.SetVector("_ColorOffset", m_FloorCfg.ColorOffset);
                    }
                    else if (mat.HasProperty("_horizonColor"))
                    {
                        mat.SetVector("_horizonColor", m_FloorCfg.ColorOffset);
                    }

                    if (mat.HasProperty("_FinalScale"))
                    {
                        mat.SetFloat("_FinalScale", m_FloorCfg.FinalColorScale);
                    }
                }
            }
        }
    }

    protected void _GotoWave(int iWave)
    {
        m_iWave = iWave;
        // Only the first wave of a timed level resets the buff request to NONE and starts the
        // level timer.
        if (m_iWave == 0 && GameInfo.Instance().LevelTimeLimit != 0)
        {
            HandleOnTowerAddBuff(E_UI_TOWER_BTNTYPE.NONE);
            GUIGlobalEvent.Instance().ShowLevelTimer((uint)(GameInfo.Instance().LevelTimeLimit), ELevelType.TowerPVE);
        }
        m_fWaveElapsed = 0.0f;
        // The UI gets a 1-based wave number: internal wave 0 shows as 1.
        GUIGlobalEvent.Instance().RefreshCurTowerLayer(m_iCurrFloor, m_iWave + 1, _IsLastWave());
        _GotoState(ESubState.WaveStart);
    }
    protected void _GotoNextState()
    {
        _GotoState(m_eSubState + 1);
    }
    protected void _GotoState(ESubState eState)
    {
        // Every transition restarts the state timer before the entry work runs, so thresholds in
        // Update count from entry.
        m_fStateElapsed = 0;
        m_eSubState = eState;
        _OnEnterState(m_eSubState);
    }

    protected void _StartUICallback()
    {
        TowerHUDUI.Ins.Hide(true);
    }
    IEnumerator _DelayPlaySucceedAnim(float fDelay)
    {
        yield return new WaitForSeconds(fDelay);
        LocalPlayer player = ActorManager.Instance().LocalPlayer;
        if (player != null && player.IsAlive)
        {
            RoleDisplayConfig displayCfg = RoleDisplayConfigManager.Instance().GetDisplayConfigFromCSV(player.JobCfg.JobID);
            int iCount = 0;
            // Retries every 0.1 seconds while the state change is refused; the loop gives up after
            // the counter passes 20, about 2.2 seconds.
            while (!ActorManager.Instance().LocalPlayer.ChangeState(EActorState.SimpleAnim, displayCfg.showAnims[0]))
            {
                yield return new WaitForSeconds(0.1f);
                if (iCount++ > 20)
                {
                    break;
                }
            }
        }
    }

    protected void _OnEnterState(ESubState eState)
    {
        if (m_eSubState == ESubState.CountDownPary)
        {
            TowerHUDUI.Ins.Show();
            GUIGlobalEvent.Instance().RefreshTowerStartInfo(10.0f, GUIHelper.ParseStringTable(1050122), _StartUICallback);

        }
        else if (m_eSubState == ESubState.WaveStart)
        {
            // Three regions per floor, one per wave: floor 2, wave 1 gives (2 - 1) * 3 + 1 + 1 =
            // 5.
            m_iCurrRegion = (m_iCurrFloor - 1) * 3 + m_iWave + 1;
            if (GameInfo.Instance().IsServerControl)
            {
                m_bRegionEndSucceed = false;
                NetworkProxy.SendRegionEnd((ushort)(m_iCurrRegion - 1)); // -1是为了保证多次重复打同一region能多次触发
            }
        }
        else if (m_eSubState == ESubState.SpawnMonsters)
        {
            _SpawnMonsters();
        }
        else if (m_eSubState == ESubState.WaveEnd)
        {
            if (_IsLastWave())
            {
                // The victory animation is only played after the final wave, after a 1-second
                // delay.
                _Level.Instance().StartCoroutine(_DelayPlaySucceedAnim(1.0f));
            }
        }
        else if (m_eSubState == ESubState.BattleEnd)
        {
            // Clears the local player's variant when the floor ends, whether it ended by winning
            // or by a result from the server.
            VariantManager.Instance().RemoveVariant(ActorManager.Instance().LocalPlayer.ID, false);
        }
    }

    protected void _SpawnMonsters()
    {
        MonsterWaveConfig cfg = m_FloorCfg.MonsterWaves[m_iWave];

        // The total counts every monster so the ring can be centred on the forward direction.
        int iTotalNum = 0;
        for (int i = 0; i < cfg.arrMonsterNum.Length; ++i)
        {
            iTotalNum += cfg.arrMonsterNum[i];
        }

        const float fMonsterIntervalAngle = 60;
        // Monsters sit 60 degrees apart: three monsters span 120 degrees, starting at -60 and
        // landing at -60, 0 and 60.
        float fAngleCounts = (iTotalNum - 1) * fMonsterIntervalAngle;
        float fBeginAngle = -fAngleCounts * 0.5f;
        int iMonsterCount = 0;
        for (int i = 0; i < cfg.arrMonsterID.Length; ++i)
        {
            int iMonsterCfgID = cfg.arrMonsterID[i];
            for (int j = 0; j < cfg.arrMonsterNum[i]; ++j )
            {
                // Each monster waits 0.5 seconds more than the previous one, so the third spawns
                // at 1.0 second.
                _SpawnMonster(iMonsterCfgID, fBeginAngle, m_fOuterRadius, iMonsterCount * 0.5f);
                fBeginAngle += fMonsterIntervalAngle;
                iMonsterCount++;
            }
        }

        m_iMonsterSpawnedInFloor += iMonsterCount;
    }

    protected void _SpawnMonster(int iMonsterCfgID, float fAngle, float fRadius, float fDelay)
    {
        MonsterConfig cfg = MonsterConfigManager.Instance().GetMonsterConfigFromCSV(iMonsterCfgID);
        if (cfg == null)
        {
            Logger.LogError("Failed to find monster cfg:" + iMonsterCfgID);
            return;
        }

        // The position is forward rotated by the angle and scaled to the radius, and the facing of
        // 180 plus the angle points back toward the origin.
        Quaternion q = Quaternion.AngleAxis(fAngle, Vector3.up);
        Vector3 vPos = q * Vector3.forward;
        vPos *= fRadius;
        GameDirector.Instance().StartCoroutine(_DelaySpawnMonster(fDelay, cfg, vPos, Quaternion.AngleAxis((180 + fAngle), Vector3.up)));
    }

    protected Vector3 _RandomPosition(out Quaternion rotation)
    {
        // A random direction on the ground plane is normalised, faced toward the origin, then
        // scaled to a distance between the inner and outer radius.
        Vector3 ret = new Vector3(UnityEngine.Random.value - 0.5f, 0f, UnityEngine.Random.value - 0.5f);
        ret.Normalize();
        rotation = Quaternion.LookRotation(-ret);
        ret *= UnityEngine.Random.Range(m_fInnerRadius, m_fOuterRadius);
        return ret;
    }

    IEnumerator _DelaySpawnMonster(float fDelay, MonsterConfig cfg, Vector3 v, Quaternion r)
    {
        yield return new WaitForSeconds(fDelay);

        // Spawning is skipped when the play state is gone by the time the delay ends.
        if (GameStatePlay.Instance() != null && cfg != null)
        {
            uint uiInstID = MonsterSpawner.GenMonsterID();
            // The spawned monster is tagged with the region as it is when the delay ends.
            Monster monster = MonsterSpawner.SpawnMonster(cfg.ID, uiInstID, v, r, 9999, m_iCurrRegion);
            if (monster == null)
            {
                // A failed spawn shows an error box and leaves the copy after 2 seconds.
                GameDirector.Instance().StartCoroutine(_DataError());
            }
            else
            {
                monster.FirstVisibled();
            }
        }
    }
    private static IEnumerator _DataError()
    {
        string strMsg = StringTable.GetString(EStrCategory.OperationFeedback, 1007029);
        if (string.IsNullOrEmpty(strMsg))
        {
            // Falls back to a fixed message when the string table has no entry.
            strMsg = "Data Error!";
        }
        MSGBoxUI.Ins.CreateMsgBox(MSGBoxUI.MSGTYPE.ONLY_OK, strMsg);

        yield return new WaitForSeconds(2.0f);
        NetworkProxy.SendLeaveCopyRequest();
    }

    public override void OnActorDead(Actor actor)
    {
    }

    public override void OnExit()
    {
        base.OnExit();
        // Each removal mirrors a subscription in OnEnter; a missing one would keep calling
        // handlers on this policy after it exits.
        GUIGlobalEventHandler.Instance().OnTowerAddBuff -= HandleOnTowerAddBuff;
        GUIGlobalEventHandler.Instance().OnQuitTower -= HandleOnQuitTower;
        GUIGlobalEventHandler.Instance().OnNextTowerLayer -= HandleOnNextTowerLayer;
        GUIGlobalEventHandler.Instance().OnTowerAgain -= HandleOnTowerAgain;
        GUIGlobalEventHandler.Instance().OnTowerStartDirect -= HandleOnTowerStartDirect;

        GlobalEvent.Instance().OnCompleteFloorRes -= HandleOnCompleteFloorRes;

        GamePlayEvent.Instance().OnTowerBuffRes -= HandleOnTowerBuffRes;
        GamePlayEvent.Instance().OnCopyFightTimeOut -= HandleOnCopyFightTimeOut;
        GamePlayEvent.Instance().OnRegionEndRst -= HandleOnRegionEndRst;
        GamePlayEvent.Instance().OnTowerCompleteFloor -= GamePolicyTowerPVE_OnTowerCompleteFloor;

        TowerHUDUI.Ins.Hide(true);
        AchievementManager.Instance().exitBattle();
    }
}
