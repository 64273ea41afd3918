/*
 * Checks the rules under the fights in a WorldLevelTests level: MP, cooldown and rage gates on a
 * cast, rage burning down, buff lists sent by the server, and a pooled monster woken again. Listed
 * builds one buff entry for a server list. Time moves with Frames, and lists arrive through Feed.
 */
using UnityEngine;
using Xunit;

// The rules the fights rest on: the gates of a cast, the rage of the EX skill, the server's word on
// the buffs, and a monster taken back from the pool.
public class WorldRulesTests : WorldLevelTests
{
    [Fact]
    public void ACastNeedsItsMPAndItsCooldownAndTheEXSlotAFullRageWhichItThenBurns()
    {
        LocalPlayer hero = EnterLevel(1001, "attack1", 0.2f, "skill1", 0.2f);
        int iLowMp = 0;
        GUIGlobalEvent.Instance().OnSetPlayerLowMp += (cam, t) => iLowMp++;
        hero.ActorData.SkillSlots[1] = 10002;
        hero.ActorData.SkillSlots[(int)ESkillSlot.EXTREMITY] = 10002;

        // After 90 MP is taken away, the slot-1 cast is refused and one low-MP warning is raised.
        hero.SubtractMP(90);
        hero.ActorEvent.RequestUseSkill(new UseSkillParam(1));
        Assert.Equal(EActorState.Move, hero.State);
        Assert.Equal(1, iLowMp);
        hero.AddMP(90);
        hero.ActorEvent.RequestUseSkill(new UseSkillParam(1));
        Assert.Equal(EActorState.Skill, hero.State);
        // Once the MP is restored, the cast goes ahead and MP reads 80.
        Assert.Equal(80, hero.ActorData.MP);
        Frames(0.3f);
        // At 0.3 s the 0.2 s clip is over, but the cooldown still blocks a second cast.
        hero.ActorEvent.RequestUseSkill(new UseSkillParam(1));
        Assert.Equal(EActorState.Move, hero.State);

        hero.ActorData.Rage = 99;
        hero.ActorEvent.RequestUseSkill(new UseSkillParam((int)ESkillSlot.EXTREMITY));
        Assert.Equal(EActorState.Move, hero.State);
        hero.ActorData.Rage = 100;
        hero.ActorEvent.RequestUseSkill(new UseSkillParam((int)ESkillSlot.EXTREMITY));
        Assert.Equal(EActorState.Skill, hero.State);
        Assert.True(hero.ActorData.InRage);
        Frames(5f);
        // Rage burns from 100 to about 50 by 5 s and reaches 0 by 10.1 s, which ends InRage.
        Assert.InRange(hero.ActorData.Rage, 45, 55);
        Frames(5.1f);
        Assert.False(hero.ActorData.InRage);
        Assert.Equal(0, hero.ActorData.Rage);
    }

    /// <summary>
    /// leftTick is in milliseconds.
    /// </summary>
    static BuffInfo Listed(uint uiIns, uint uiType, uint uiLeftMs)
    {
        BuffInfo info = new BuffInfo();
        info.buffInsID = uiIns;
        info.buffType = uiType;
        info.leftTick = uiLeftMs;
        return info;
    }

    [Fact]
    public void TheServersBuffListAddsTheBuffsItNamesWithTheirTimeLeftAndEndsTheOthers()
    {
        LocalPlayer hero = EnterLevel();
        hero.Property.setProperty(E_PROPERTY_ITEM_TYPE.EQUIP, E_PROPERTY.ATK, 100f);
        GCNewLogicObjBuffs list = new GCNewLogicObjBuffs();
        list.objID = hero.ID;
        // Buff type 1 under instance 7 with 2000 ms left gives +20% ATK until 2 s.
        list.objBuffs[0] = Listed(7, 1, 2000);
        Feed(list);
        Assert.Equal(120f, hero.GetFinalProperty(E_PROPERTY.ATK), 3);
        Frames(1.5f);
        Assert.Equal(120f, hero.GetFinalProperty(E_PROPERTY.ATK), 3);
        Frames(0.6f);
        Assert.Equal(100f, hero.GetFinalProperty(E_PROPERTY.ATK), 3);

        Feed(list);
        list.objBuffs[0] = new BuffInfo();
        // Feeding the list again brings the buff back; the next list no longer names it, so it is
        // ended.
        Feed(list);
        EngineLoop.RunFrame();
        Assert.Equal(100f, hero.GetFinalProperty(E_PROPERTY.ATK), 3);
    }

    [Fact]
    public void AMonsterTakenBackFromThePoolSleepsUntilSeenAndThenShowsItsBarAgain()
    {
        LocalPlayer hero = EnterLevel();
        Monster goblin = Spawn(1, new Vector3(10, 0, 0));
        EngineLoop.RunFrame();
        goblin.FirstVisibled();
        goblin.BeAttacked(hero, 500);
        Frames(2.6f);

        Monster again = Spawn(1, new Vector3(30, 0, 0));
        Assert.Same(goblin, again);
        // Taken back from the pool, the monster stays asleep until it is seen, then gets a HUD on
        // its head again.
        Assert.False(again.IsActived());
        again.FirstVisibled();
        Assert.Contains(Object.FindObjectsOfType<HUDElement>(), h => h.m_UIFollowTarget.target == again.HeadTransform);
    }
}
