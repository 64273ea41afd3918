using UnityEngine;
using Xunit;

// The world's objects around the fighters: the pools, effects, drops and the fighters' HUDs.
public class WorldObjectTests : WorldLevelTests
{
    [Fact]
    public void ADeadMonsterWaitsInThePoolAndTheNextSpawnOfItsModelTakesItBackBornAgain()
    {
        LocalPlayer hero = EnterLevel();
        Monster goblin = Spawn(1, new Vector3(10, 0, 0), 0);
        Monster chief = Spawn(2, new Vector3(-10, 0, 0), 0);
        goblin.FirstVisibled();
        chief.FirstVisibled();
        Frames(0.5f);
        goblin.BeAttacked(hero, 500);
        chief.BeAttacked(hero, 500);
        Frames(2.6f);
        Assert.False(chief);
        Assert.True(goblin);
        Assert.False(goblin.gameObject.activeSelf);

        Monster again = Spawn(1, new Vector3(3, 0, 3));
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
        Frames(0.9f);
        Assert.True(fly.gameObject.activeSelf);
        Frames(0.2f);
        Assert.False(fly.gameObject.activeSelf);

        Assert.Same(fly, BattleHelper.PlayVFX("Prefabs/VFX/common/drop_fly", 1f, Vector3.zero, Quaternion.identity));
        fly.bUsePool = false;
        Frames(1.2f);
        Assert.False(fly);
        Assert.Null(BattleHelper.PlayVFX("Prefabs/VFX/none", 1f, Vector3.zero, Quaternion.identity));
    }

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
        Monster goblin = Spawn(1, new Vector3(4, 0, 0), 0);
        GCMobilePickableItems drop = new GCMobilePickableItems();
        drop.monsterID = goblin.ID;
        drop.pickableItems[0] = Drop(5003, 5, 71);
        drop.pickableItems[1] = Drop(6001, 1, 72);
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
        Assert.Equal("Healing Potion x 5", hint.m_Label.text);

        Frames(1f);
        Assert.True(orb.InPickReq);
        PickableItemFly fly = Object.FindObjectOfType<PickableItemFly>();
        Assert.True(potion.gameObject.activeSelf);
        Frames(0.2f);
        Assert.False(potion.gameObject.activeSelf);
        Assert.True(orb.gameObject.activeSelf);
        Frames(0.5f);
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
        HUDElement hud = System.Array.Find(Object.FindObjectsOfType<HUDElement>(), h => h.m_UIFollowTarget.target == goblin.HeadTransform);

        goblin.BeAttacked(hero, 25);
        Assert.Equal("gw", hud.m_hudText.mSpritePrefix);
        Assert.Equal("25", hud.m_hudText.Entries[0].text);
        Assert.True(hud._active);
        Frames(1f);
        Assert.Empty(hud.m_hudText.Entries);
        Frames(2.5f);
        Assert.False(hud._active);

        goblin.BeAttacked(hero, null, 30, ECriticalType.None, false, true);
        Assert.Equal(75, goblin.ActorData.HP);
    }
}
