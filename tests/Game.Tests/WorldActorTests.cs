/*
 * Checks the parts that make up an actor and the ways it is driven: summed and scaled property
 * layers, the player's account from the role detail, and the equipment panel. It also covers input
 * from the stick or from auto fight. Actors are placed by hand, registered with ActorManager and
 * advanced with timed frames, so each check reads state after a known span of game time. The
 * player's job and GameInfo's auto fight type are set first, because they decide how gear is
 * marked and whether a locally steered actor fights on its own.
 */
using UnityEngine;
using Xunit;

// What an actor is made of and how it is driven: its properties and the player's account, the local
// monster and pet under the player's control, and the stick that walks the hero.
public class WorldActorTests : WorldLevelTests
{
    [Fact]
    public void PropertiesSumTheirLayersRaiseThemByTheScalesAndPutTheBuffsOnTop()
    {
        LocalPlayer hero = EnterLevel();
        ActorProperty prop = hero.Property;
        prop.setProperty(E_PROPERTY_ITEM_TYPE.BASE, E_PROPERTY.ATK, 100);
        prop.setProperty(E_PROPERTY_ITEM_TYPE.EQUIP, E_PROPERTY.ATK, 50);
        prop.setProperty(E_PROPERTY_ITEM_TYPE.SCALE_ROLE_TITLE, E_PROPERTY.ATK, 10);
        prop.setProperty(E_PROPERTY_ITEM_TYPE.BUFF, E_PROPERTY.ATK, 20);
        // (100 base + 50 equip) raised by the title scale 10 as ten percent gives 165 static. The
        // final value adds the buff's 20 on top, for 185.
        Assert.Equal(165f, prop.getStaticProperty(E_PROPERTY.ATK), 3);
        Assert.Equal(185f, hero.GetFinalProperty(E_PROPERTY.ATK), 3);

        // The warrior's own hit rate is 0.05.
        prop.setProperty(E_PROPERTY_ITEM_TYPE.EQUIP, E_PROPERTY.HIT, 0.9f);
        prop.setProperty(E_PROPERTY_ITEM_TYPE.BUFF, E_PROPERTY.HIT, 0.1f);
        // 0.05 + 0.9 + 0.1 gives 1.05 as the final HIT. With EnableStaticFinal on, the same layers
        // read 0.95 for HIT, while ATK stays at 185.
        Assert.Equal(1.05f, prop.getFinalProperty(E_PROPERTY.HIT), 3);
        prop.EnableStaticFinal = true;
        Assert.Equal(0.95f, prop.getFinalProperty(E_PROPERTY.HIT), 3);
        Assert.Equal(185f, prop.getFinalProperty(E_PROPERTY.ATK), 3);
        // With nothing set, MP_CONSUME still reads 1.
        Assert.Equal(1f, prop.getFinalProperty(E_PROPERTY.MP_CONSUME));
    }

    [Fact]
    public void TheRoleDetailOpensTheAccountWhoseCrystalsSpendRedFirstAndWhoseAPFillsInTime()
    {
        // StartAs opens an account from a role detail holding 60 crystals in all.
        StartAs();
        AssetProperty account = MyPlayerInfo.Instance().MyAssetProperty;
        Assert.Equal(60u, account.totalCrystal);
        // Spending 30 takes red first, leaving red at 0 and blue at 30; the next 5 come from blue.
        account.subTotalCrytal(30);
        Assert.Equal(0u, account.red_crystal);
        Assert.Equal(30u, account.blue_crystal);
        account.subTotalCrytal(5);
        Assert.Equal(25u, account.blue_crystal);

        // The fresh account's time to full AP is expected between 399 and 400; at AP 150 it is 0.
        Assert.InRange(account.getAPFullTime(), 399, 400);
        account.ap = 150;
        Assert.Equal(0, account.getAPFullTime());
    }

    [Fact]
    public void AnEquipmentPanelShowsTheItemMarksAnotherJobsGearAndClearsForNone()
    {
        StartAs(E_JOB_TYPE.MAGICIAN);
        EquipmentInfos panel = new GameObject("EquipInfo").AddComponent<EquipmentInfos>();
        panel.m_equipinfo_name = panel.gameObject.AddComponent<UILabel>();
        panel.m_equipinfo_job = new GameObject("Job").AddComponent<UILabel>();
        panel.m_equipinfo_nameTagLv = new GameObject("Lv").AddComponent<UILabel>();
        ItemInMsg_CSharp msg = new ItemInMsg_CSharp();
        msg.itemType = 5001;
        msg.itemLev = 3;

        // For a magician, item 5001 is expected to name an Iron Sword and show its job label in
        // red as another job's gear, while leaving the level tag white.
        panel.RefreshInfos(BagManager.Instance().genUIItem(msg));
        Assert.Contains("Iron Sword", panel.m_equipinfo_name.text);
        Assert.Equal(Color.red, panel.m_equipinfo_job.color);
        Assert.Equal(Color.white, panel.m_equipinfo_nameTagLv.color);

        msg.itemType = 5002;
        // Item 5002 turns the job label white, and the null item after it clears the name.
        panel.RefreshInfos(BagManager.Instance().genUIItem(msg));
        Assert.Equal(Color.white, panel.m_equipinfo_job.color);
        panel.RefreshInfos(null);
        Assert.Equal(string.Empty, panel.m_equipinfo_name.text);
    }

    [Fact]
    public void TheStickWalksTheHeroAtHisSpeedAndOnReleaseHeSlidesThroughHisStopClip()
    {
        LocalPlayer hero = EnterLevel(1001, "run", 1f, "run_end", 0.5f, "idle", 1f);
        // A full right push held for one second moves the hero between 5.5 and 6.5 in x, and not
        // at all in z.
        Stick(100, 0);
        Frames(1f);
        Assert.InRange(hero.Position.x, 5.5f, 6.5f);
        Assert.Equal(0f, hero.Position.z, 3);
        // After release he keeps moving through run_end, about one more unit over the next second,
        // and then stands still.
        Release();
        float fStop = hero.Position.x;
        Frames(1f);
        Assert.InRange(hero.Position.x - fStop, 0.9f, 1.1f);
        float fEnd = hero.Position.x;
        Frames(0.5f);
        Assert.Equal(fEnd, hero.Position.x);
    }

    // A monster the player steers (a shape the hero took), on the hero's side.
    static LocalMonster Tame(Vector3 pos)
    {
        LocalMonster tamed = new GameObject("Tamed").AddComponent<LocalMonster>();
        tamed.transform.position = pos;
        // Uses monster config 1 and ID 900, and is registered like any spawned monster, so lookups
        // by ID find it.
        tamed.MonsterCfg = MonsterConfigManager.Instance().GetMonsterConfigFromCSV(1);
        tamed.ID = 900;
        ActorManager.Instance().AddMonster(tamed);
        return tamed;
    }

    [Fact]
    public void AMonsterThePlayerSteersFightsOnItsOwnUnderAutoFightYetTheStickLeads()
    {
        EnterLevel();
        // Under auto fight with moving and skills, the steered monster reports hybrid input, and
        // after a second beside the foe it has hurt it. Its HIT is set to 1 before that second
        // runs.
        GameInfo.Instance().AutoFightType = E_AutoBattle_Type.AutoMoveAndSkill;
        LocalMonster tamed = Tame(new Vector3(0, 0, 5));
        Monster foe = Spawn(1, new Vector3(2, 0, 5));
        EngineLoop.RunFrame();
        tamed.Property.setProperty(E_PROPERTY_ITEM_TYPE.BASE, E_PROPERTY.HIT, 1f);
        Assert.True(tamed.IsHybridInput());
        Assert.Same(tamed, ActorManager.Instance().GetMonster(900));

        Frames(1f);
        Assert.True(foe.ActorData.HP < 100);

        // Switched to manual, it is no longer hybrid. A downward stick walks it toward lower z,
        // below 3 from its start at 5, and the foe's HP stays where it was.
        tamed.SwitchCtrlType(ELocalCtrlType.Manual);
        Assert.False(tamed.IsHybridInput());
        int iHP = foe.ActorData.HP;
        Stick(0, -100);
        Frames(1f);
        Release();
        Assert.Equal(iHP, foe.ActorData.HP);
        Assert.True(tamed.Position.z < 3f);
    }

    [Fact]
    public void APetThePlayerSteersNeedsTheVipRightToFightOnItsOwnButFollowsTheAISwitch()
    {
        LocalPlayer hero = EnterLevel();
        GameInfo.Instance().AutoFightType = E_AutoBattle_Type.AutoMoveAndSkill;
        LocalPet pet = new GameObject("Pet").AddComponent<LocalPet>();
        pet.transform.position = new Vector3(0, 0, 5);
        // The config gives 200 HP, hit 1 and attack 10001, and the pet starts with that 200 HP.
        pet.PetCfg = new PetConfig();
        pet.PetCfg.actorCfgId = 101;
        pet.PetCfg.hp = 200;
        pet.PetCfg.hit = 1f;
        pet.PetCfg.attack_id = 10001;
        pet.Master = hero;
        pet.ID = 901;
        ActorManager.Instance().AddPet(pet);
        Monster foe = Spawn(1, new Vector3(2, 0, 5));
        EngineLoop.RunFrame();
        // Unlike the monster, the pet under the same auto fight is not hybrid, and after two
        // seconds the foe is untouched.
        Assert.False(pet.IsHybridInput());
        Assert.Equal(200, pet.ActorData.HP);

        Frames(2f);
        Assert.Equal(100, foe.ActorData.HP);
        // A blow may miss: the pet fights until one lands.
        pet.SwitchCtrlType(ELocalCtrlType.AI);
        // AI control, which the auto fight setting alone did not give, makes the pet land a blow
        // within 300 frames.
        Assert.True(RunUntil(() => foe.ActorData.HP < 100, 300));

        // In hybrid the pet fights on its own too.
        pet.SwitchCtrlType(ELocalCtrlType.Hybrid);
        // Once hybrid is set by hand, the pet reports hybrid input, and RunUntil allows 300 frames
        // for its next landed blow.
        Assert.True(pet.IsHybridInput());
        int iHP = foe.ActorData.HP;
        Assert.True(RunUntil(() => foe.ActorData.HP < iHP, 300));
    }

    [Fact]
    public void APetWithNothingToFightFollowsItsMaster()
    {
        LocalPlayer hero = EnterLevel();
        Pet pet = new GameObject("Pet").AddComponent<Pet>();
        pet.transform.position = new Vector3(0, 0, -2);
        pet.PetCfg = new PetConfig();
        pet.PetCfg.actorCfgId = 101;
        // A plain Pet with a master and no foe present is in Move after 1.5 seconds.
        pet.Master = hero;
        pet.ID = 902;
        ActorManager.Instance().AddPet(pet);
        Frames(1.5f);
        Assert.Equal(EActorState.Move, pet.State);

        // After the hero teleports ten units away, five seconds bring the pet back to between 2
        // and 3.5 units from him.
        hero.OnTeleport(new Vector3(10, 0, 0));
        Frames(5f);
        Assert.InRange(Vector3.Distance(hero.Position, pet.Position), 2f, 3.5f);
    }
}
