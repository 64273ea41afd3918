using UnityEngine;

// A level as the program enters it (the hero as the server describes him, then the level loaded),
// and the fighters its code makes there.
public abstract class WorldLevelTests : EngineTest
{
    // The program started and logged in: the selected role's detail as the server sends it.
    protected static DetailRoleInfo_CSharp StartAs(E_JOB_TYPE eJob = E_JOB_TYPE.WARRIOR)
    {
        StartDirector();
        MyPlayerInfo.Instance().Account = "hero";
        GCRoleDetailInfo detail = new GCRoleDetailInfo();
        detail.roleID = 7;
        detail.detailRoleInfo.basicInfo.roleName = "Hero";
        detail.detailRoleInfo.basicInfo.roleClass = (int)eJob;
        detail.detailRoleInfo.basicInfo.roleLevel = 10;
        detail.detailRoleInfo.curHp = detail.detailRoleInfo.maxHp = 1000;
        detail.detailRoleInfo.curMp = detail.detailRoleInfo.maxMp = 100;
        detail.detailRoleInfo.redCrystal = 10;
        detail.detailRoleInfo.blueCrystal = 50;
        detail.detailRoleInfo.actionPoint.curActionPoint = 148;
        detail.detailRoleInfo.actionPoint.nextAddOnePointTime = 200;
        Feed(detail);
        return detail.detailRoleInfo;
    }

    // heroClips: the hero model's clips (see Clips).
    protected static LocalPlayer EnterLevel(int iLevelID = 1001, params object[] heroClips)
    {
        if (heroClips.Length > 0)
        {
            GamePlayEvent.Instance().OnPlayerCreated += (actor, bLocal) => Clips(actor, heroClips);
        }
        StartAs();
        GameDirector.Instance().ChangeGameState(EGameState.Loading, iLevelID);
        RunUntil(() => ActorManager.Instance().LocalPlayer != null && ActorManager.Instance().LocalPlayer.State == EActorState.Move, 60);
        // The server has the loaded level: the loading screen goes.
        Feed(new GCPlayerSceneLoadedAck());
        return ActorManager.Instance().LocalPlayer;
    }

    // The town as the program enters it, the server's messages fed; the hero comes when the server has
    // sent his equipment.
    protected static LocalPlayer EnterTownFed()
    {
        StartAs();
        GameDirector.Instance().ChangeGameState(EGameState.Loading, 1401);
        RunUntil(() => GameStateCity.Instance() != null, 60);
        GCReceiveBagItemList equips = new GCReceiveBagItemList();
        equips.bagType = (uint)BagType.EquipBlob;
        Feed(equips);
        RunUntil(() => ActorManager.Instance().LocalPlayer != null && ActorManager.Instance().LocalPlayer.State == EActorState.Move, 60);
        return ActorManager.Instance().LocalPlayer;
    }

    static uint ms_uiMonsterID = 7000;

    // A monster the server spawns into the level (the program puts it on the monsters' team).
    protected static Monster Spawn(int iCfgID, Vector3 pos, int iHP = 100)
    {
        GCMobileUnionBossFightingNewMonster spawn = new GCMobileUnionBossFightingNewMonster() { monsterTypeID = (uint)iCfgID, monsterInsID = ++ms_uiMonsterID, monsterHp = (uint)iHP, monsterMaxHp = (uint)iHP };
        spawn.monsterPos = new PosInMsg_CSharp() { intX = (int)(pos.x * 100), intY = (int)(pos.y * 100), intZ = (int)(pos.z * 100) };
        Feed(spawn);
        return ActorManager.Instance().GetMonster(spawn.monsterInsID);
    }

    // The model's clips, before the actor starts: the art is blank, a clip is a name and a length.
    protected static void Clips(Component actor, params object[] namesAndLengths)
    {
        Animation anim = actor.gameObject.AddComponent<Animation>();
        for (int i = 0; i < namesAndLengths.Length; i += 2)
        {
            AnimationClip clip = new AnimationClip();
            clip.length = (float)namesAndLengths[i + 1];
            anim.AddClip(clip, (string)namesAndLengths[i]);
        }
    }

    // The level's main camera, following the hero.
    protected static TargetFollowCamera MainCamera()
    {
        EngineLoop.RunFrame();
        return Camera.main.GetComponent<TargetFollowCamera>();
    }

    // A finger on the left half of the screen, dragged by (dx, dy) pixels: the battle stick.
    internal static void Stick(float dx, float dy)
    {
        Input.SetMousePosition(new Vector3(100, 100, 0));
        Input.SetMouseButton(0, true);
        EngineLoop.RunFrame();
        Input.SetMousePosition(new Vector3(100 + dx, 100 + dy, 0));
    }

    internal static void Release()
    {
        Input.SetMouseButton(0, false);
    }

    protected static void Frames(float fSeconds)
    {
        EngineLoop.RunFrames(Mathf.CeilToInt(fSeconds / Time.FrameTime));
    }
}
