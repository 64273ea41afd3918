/*
 * Runs the objects around a fight in a WorldLevelTests level: the monster and effect pools, drops
 * sent by the server, HUD elements, gatherable items, guardians and wings. Unity's bool test on an
 * object is used throughout, where false means destroyed, while activeSelf false means the object
 * waits in a pool. Several of these types keep static registries by ID or by master, so the tests
 * destroy what they create and check that it leaves the registry. Time moves with Frames, and
 * server messages arrive through Feed.
 */
using UnityEngine;
using Xunit;

// The world's objects around the fighters: the pools, effects, drops and the fighters' HUDs.
public class WorldObjectTests : WorldLevelTests
{
    [Fact]
    public void ADeadMonsterWaitsInThePoolAndTheNextSpawnOfItsModelTakesItBackBornAgain()
    {
        LocalPlayer hero = EnterLevel();
        Monster goblin = Spawn(1, new Vector3(10, 0, 0));
        Monster chief = Spawn(2, new Vector3(-10, 0, 0));
        goblin.FirstVisibled();
        chief.FirstVisibled();
        Frames(0.5f);
        goblin.BeAttacked(hero, 500);
        chief.BeAttacked(hero, 500);
        Frames(2.6f);
        // The chief, model 2, was destroyed, while the goblin, model 1, still exists, switched off
        // in the pool.
        Assert.False(chief);
        Assert.True(goblin);
        Assert.False(goblin.gameObject.activeSelf);

        Monster again = Spawn(1, new Vector3(3, 0, 3));
        // Spawning model 1 again hands back that same object, reset: alive, Born, at its full 100
        // HP, at the new place and registered under its ID.
        Assert.Same(goblin, again);
        Assert.True(again.gameObject.activeSelf && again.IsAlive);
        Assert.Equal(EActorState.Born, again.State);
        Assert.Equal(100, again.ActorData.HP);
        Assert.Equal(new Vector3(3, 0, 3), again.Position);
        Assert.Same(again, ActorManager.Instance().GetMonster(again.ID));
    }

    [Fact]
    public void AnEffectPlaysForItsLifetimeThenWaitsInThePoolForItsNextUse()
    {
        EnterLevel();
        VFX fly = BattleHelper.PlayVFX("Prefabs/VFX/common/drop_fly", 1f, new Vector3(1, 2, 3), Quaternion.identity);
        Assert.Equal(new Vector3(1, 2, 3), fly.Transform.position);
        // With a one-second lifetime, the effect is on at 0.9 s and off at 1.1 s.
        Frames(0.9f);
        Assert.True(fly.gameObject.activeSelf);
        Frames(0.2f);
        Assert.False(fly.gameObject.activeSelf);

        // The next play of the same path reuses the pooled object.
        Assert.Same(fly, BattleHelper.PlayVFX("Prefabs/VFX/common/drop_fly", 1f, Vector3.zero, Quaternion.identity));
        // With pooling off, the end of its life destroys it instead.
        fly.bUsePool = false;
        Frames(1.2f);
        Assert.False(fly);
        // A path with no prefab yields null.
        Assert.Null(BattleHelper.PlayVFX("Prefabs/VFX/none", 1f, Vector3.zero, Quaternion.identity));
    }

    /// <summary>
    /// Builds one dropped item from its type, count and unique ID; the test later finds it again by
    /// ItemUID.
    /// </summary>
    static MobilePickableItem Drop(ushort itemType, uint uiNum, ulong uid)
    {
        MobilePickableItem item = new MobilePickableItem();
        item.resItemInfo.itemType = itemType;
        item.resItemInfo.itemDurableOrNum = uiNum;
        item.resItemInfo.itemUID = uid;
        return item;
    }

    [Fact]
    public void ADropLiesLabelledThenFliesToTheHeroOrIsAskedForWhenUsedOnPickup()
    {
        LocalPlayer hero = EnterLevel();
        Monster goblin = Spawn(1, new Vector3(4, 0, 0));
        GCMobilePickableItems drop = new GCMobilePickableItems();
        drop.monsterID = goblin.ID;
        drop.pickableItems[0] = Drop(5003, 5, 71);
        drop.pickableItems[1] = Drop(6001, 1, 72);
        // The remaining slots get empty items.
        for (int i = 2; i < drop.pickableItems.Length; i++)
        {
            drop.pickableItems[i] = new MobilePickableItem();
        }
        Feed(drop);
        Frames(0.4f);
        PickableItem[] items = Object.FindObjectsOfType<PickableItem>();
        Assert.Equal(2, items.Length);
        PickableItem potion = System.Array.Find(items, p => p.ItemUID == 71);
        PickableItem orb = System.Array.Find(items, p => p.ItemUID == 72);
        DropHintElement hint = Object.FindObjectOfType<DropHintElement>();
        // The hint shows the item's name and count.
        Assert.Equal("Healing Potion x 5", hint.m_Label.text);

        Frames(1f);
        // By 1.4 s the 6001 item is waiting on a pick request, while the potion is still showing.
        Assert.True(orb.InPickReq);
        PickableItemFly fly = Object.FindObjectOfType<PickableItemFly>();
        Assert.True(potion.gameObject.activeSelf);
        Frames(0.2f);
        // The potion is gone by 1.6 s, and the 6001 item stays active.
        Assert.False(potion.gameObject.activeSelf);
        Assert.True(orb.gameObject.activeSelf);
        Frames(0.5f);
        // By 2.1 s the fly effect has been destroyed.
        Assert.False(fly);
        Assert.True(orb.gameObject.activeSelf);
    }

    [Fact]
    public void AHitShowsItsDamageOverTheFightersHeadAndItsBarHidesAfterTheHits()
    {
        LocalPlayer hero = EnterLevel();
        Monster goblin = Spawn(1, new Vector3(30, 0, 0));
        Frames(0.2f);
        goblin.FirstVisibled();
        goblin.SetInputPaused(true);
        // The goblin's HUD is the one whose follow target is the goblin's head.
        HUDElement hud = System.Array.Find(Object.FindObjectsOfType<HUDElement>(), h => h.m_UIFollowTarget.target == goblin.HeadTransform);

        goblin.BeAttacked(hero, 25);
        // The number uses the gw sprite prefix and reads 25.
        Assert.Equal("gw", hud.m_hudText.mSpritePrefix);
        Assert.Equal("25", hud.m_hudText.Entries[0].text);
        Assert.True(hud._active);
        // The number clears within 1 s, and the bar hides 2.5 s later.
        Frames(1f);
        Assert.Empty(hud.m_hudText.Entries);
        Frames(2.5f);
        Assert.False(hud._active);

        goblin.BeAttacked(hero, null, 30, ECriticalType.None, false, true);
        // 100 - 25 = 75, and this second call with 30 leaves HP at 75.
        Assert.Equal(75, goblin.ActorData.HP);
    }

    [Fact]
    public void ACrystalOffersItsGatherButtonCountsDownAndGoesWhenGathered()
    {
        EnterLevel();
        int iShown = 0, iHidden = 0, iCount = -1;
        GUIGlobalEvent.Instance().OnShowCollectInCrystalLand += t => iShown++;
        GUIGlobalEvent.Instance().OnHideCollectInCrystalLand += t => iHidden++;
        GUIGlobalEvent.Instance().OnSetCrystalLandInBattleCount += (t, n) => iCount = n;
        GatherableItem crystal = new GameObject("Crystal").AddComponent<GatherableItem>();
        crystal.ID = 3;
        EngineLoop.RunFrame();
        // After one frame the crystal is registered under its ID in the static dictionary.
        Assert.Same(crystal, GatherableItem.ms_dictGatherableItems[3]);

        crystal.ShowGatherButton(true);
        crystal.ShowGatherCountDown(2.9f);
        Assert.Equal(1, iShown);
        // A countdown of 2.9 s is reported as 2, cut to whole seconds.
        Assert.Equal(2, iCount);
        Assert.Equal(GatherableItem.EState.IsGathering, crystal.m_state);
        crystal.DestroyMe();
        EngineLoop.RunFrame();
        // DestroyMe plus a frame removes both the object and its entry, and the hide event fires.
        Assert.False(crystal);
        Assert.False(GatherableItem.ms_dictGatherableItems.ContainsKey(3));
        Assert.True(iHidden >= 1);
    }

    [Fact]
    public void ASacredRuinsItemOffersItsButtonOnlyToWhoMayTakeIt()
    {
        LocalPlayer hero = EnterLevel();
        int iShown = 0;
        GUIGlobalEvent.Instance().OnShowCollectInCrystalLand += t => iShown++;
        SacredRuinsGatherableItem place = new GameObject("Place").AddComponent<SacredRuinsGatherableItem>();
        place.ID = 40;
        place.m_Config = ItemConfigManager.Instance().GetItemConfigFromCSV(6001);
        place.type = SacredRuinsGatherableItem.ESacredRuinsGatherableItemType.PLACE_ITEM;
        place.SacredRuinsGroupType = (ECrossBattleGroupType)1;
        SacredRuinsGatherableItem relic = new GameObject("Relic").AddComponent<SacredRuinsGatherableItem>();
        relic.ID = 41;
        relic.m_Config = place.m_Config;
        EngineLoop.RunFrame();
        Assert.Same(relic, SacredRuinsGatherableItem.ms_dictGatherableItems[41]);

        place.ShowGatherButton(true);
        // The place item, in group 1, offers nothing until the player is in transit and in group 1
        // too.
        Assert.Equal(0, iShown);
        MyPlayerInfo.Instance().SacredRuinsStatusType = ECrossBattlePlayerStatusType.ECBPST_TRANSIT;
        MyPlayerInfo.Instance().SacredRuinsGroupType = (ECrossBattleGroupType)1;
        place.ShowGatherButton(true);
        Assert.Equal(1, iShown);
        // relic keeps its default type and offers its button as well.
        relic.ShowGatherButton(true);
        Assert.Equal(2, iShown);
        hero.BeAttacked(null, 5000);
        // After the hero takes 5000 damage, the relic no longer offers its button.
        relic.ShowGatherButton(true);
        Assert.Equal(2, iShown);

        relic.DestroyMe();
        // The entry is removed at once, with no frame run.
        Assert.False(SacredRuinsGatherableItem.ms_dictGatherableItems.ContainsKey(41));
        // place is destroyed too, so the static dictionary does not carry it into other tests.
        place.DestroyMe();
    }

    [Fact]
    public void AGuardianFliesAfterItsMastersHeadSlowingAsItNearsAndBobsWhenThere()
    {
        LocalPlayer hero = EnterLevel();
        Guardian guardian = new GameObject("Guardian").AddComponent<Guardian>();
        guardian.Master = hero;
        // The guardian starts five units to the side of the head.
        guardian.transform.position = hero.HeadTransform.position + new Vector3(5, 0, 0);
        EngineLoop.RunFrame();
        Assert.Same(guardian, Guardian.FindByMaster(hero));

        Frames(0.1f);
        Assert.True(guardian.transform.position.x < hero.HeadTransform.position.x + 5f);
        Frames(2f);
        float fDist = Vector3.Distance(guardian.transform.position, hero.HeadTransform.position);
        // After 2.1 s it hovers about a unit from the head, 0.8 to 1.2.
        Assert.InRange(fDist, 0.8f, 1.2f);
        Frames(0.5f);
        // Bobbing moves it off the head's height.
        Assert.NotEqual(hero.HeadTransform.position.y, guardian.transform.position.y);

        hero.OnTeleport(new Vector3(30, 0, 0));
        Frames(0.1f);
        // After a 30-unit teleport, it is back within 1.5 of the head in 0.1 s.
        Assert.True(Vector3.Distance(guardian.transform.position, hero.HeadTransform.position) < 1.5f);

        Guardian second = new GameObject("Guardian2").AddComponent<Guardian>();
        second.Master = hero;
        EngineLoop.RunFrame();
        // A second guardian for the same master replaces the first, which is destroyed.
        Assert.False(guardian);
        Assert.Same(second, Guardian.FindByMaster(hero));
    }

    [Fact]
    public void AWingFlapsWithItsOwnersClipsAndAWingedHeroIdlesInFlight()
    {
        LocalPlayer hero = EnterLevel(1001, "idle", 1f, "fly_idle", 1f, "run", 1f, "fly", 1f);
        GameObject model = new GameObject("Wing");
        model.transform.SetParent(hero.Transform, false);
        // The wing model gets the same four clips as the hero.
        Clips(model.transform, "idle", 1f, "fly_idle", 1f, "run", 1f, "fly", 1f);
        Wing wing = model.AddComponent<Wing>();
        wing.Owner = hero;
        EngineLoop.RunFrame();

        Stick(100, 0);
        Frames(0.2f);
        // Moving plays fly on both the wing and the hero, and stopping plays fly_idle.
        Assert.True(model.GetComponent<Animation>().IsPlaying("fly"));
        Assert.True(hero.GetComponent<Animation>().IsPlaying("fly"));
        Release();
        Frames(0.2f);
        Assert.True(hero.GetComponent<Animation>().IsPlaying("fly_idle"));

        // With an Enemy set, moving plays run instead of fly.
        hero.ActorData.Enemy = hero;
        Stick(100, 0);
        Frames(0.2f);
        Release();
        Assert.True(hero.GetComponent<Animation>().IsPlaying("run"));
    }

    [Fact]
    public void TheWingPreviewListsTheJobsWingStatsCountsDownToTheOpeningAndClosesByItsButton()
    {
        EnterTownFed();
        MyPlayerInfo.Instance().wingData = new WingClientData();
        MyPlayerInfo.Instance().wingData.refWingData = new WingData();
        // The opening time is one hour from now, in Unix seconds.
        MyPlayerInfo.Instance().WingDataForActive.wingOpenTime = (uint)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600;
        WingPreviewManager.Instance().OnEnter();
        Transform view = ComponentSingleton<WingPreviewUI>.Ins.GetWinObj().transform;
        Assert.True(view.gameObject.activeInHierarchy);
        Assert.EndsWith("+100", Label(view, "Props/P0"));
        Assert.EndsWith("+50", Label(view, "Props/P1"));
        UILabel countdown = view.GetComponent<WingPreviewAccessor>().m_CoolDownLabel;
        // The label parses as a TimeSpan of 3590 to 3600 s, and a one-second wait lowers it by 1
        // to 2 s.
        System.TimeSpan left = System.TimeSpan.Parse(countdown.text);
        Assert.InRange(left.TotalSeconds, 3590, 3600);
        Wait(1f);
        Assert.InRange((left - System.TimeSpan.Parse(countdown.text)).TotalSeconds, 1, 2);

        Click(view.Find("CloseBtn"));
        Assert.False(ComponentSingleton<WingPreviewUI>.Ins.IsShowAndActive());
    }
}
