/*
 * These tests check combat through a real level: EnterLevel logs in a level-10 warrior with 1000
 * HP, Spawn feeds server spawn messages, and EngineLoop.RunFrame or Frames advances time so timed
 * effects play out. Gear writes stats on the equipment layer, so each test sets hit, attack or
 * defence without server data. Most tests run one frame after spawning, then call FirstVisibled
 * and SetInputPaused on each monster so it is active and stays in place while it is hit.
 */
using UnityEngine;
using Xunit;

// The combat rules: who is a target, how a hit lands and how much it takes, the fighting power, buffs,
// projectiles and hurting zones.
public class WorldCombatTests : WorldLevelTests
{
    // A fighter's gear, as the properties' equipment layer.
    static void Gear(Actor actor, E_PROPERTY eProp, float fValue)
    {
        // It takes any Actor, so tests use it on the hero and on monsters alike.
        actor.Property.setProperty(E_PROPERTY_ITEM_TYPE.EQUIP, eProp, fValue);
    }

    [Fact]
    public void AnEnemyIsTheNearestBeatableFoeThatCanBeSeenAndItIsWokenByTheCameraOrByBeingChosen()
    {
        LocalPlayer hero = EnterLevel();
        Monster shadow = Spawn(1, new Vector3(1, 0, 0));
        Monster shielded = Spawn(1, new Vector3(2, 0, 0));
        // Behind the main camera, which follows the hero.
        Monster far = Spawn(1, new Vector3(0, 0, -10));
        // A player of the hero's team the server says came into the level, where the hero stands.
        GCPlayerAppear appear = new GCPlayerAppear();
        appear.playerInfo.playerID = 501;
        appear.playerInfo.playerRoleName = "Ally";
        Feed(appear);
        RemotePlayer ally = ActorManager.Instance().GetRemotePlayer(501);
        // One frame lets the camera settle on the hero and wake what it sees: after it, shielded
        // is active and far, behind the camera, is not.
        EngineLoop.RunFrame();
        shadow.Invisible = true;
        shielded.Unbeatable = true;
        Assert.True(shielded.IsActived());
        Assert.False(far.IsActived());

        // Shadow is invisible and shielded unbeatable, so far is the only pick left, and being
        // picked wakes it.
        Assert.Same(far, BattleHelper.SelectEnemy(hero));
        Assert.True(far.IsActived());
        // With a range of 5 and far passed as the third argument, this call returns shielded even
        // though the call above passed it over.
        Assert.Same(shielded, BattleHelper.SelectEnemy(hero, 5f, far));
        Assert.False(BattleHelper.CanBeEnemy(hero, ally));
        // This holds while shadow is invisible and shielded unbeatable.
        Assert.True(BattleHelper.HaveEnemyInRange(hero, 1.5f));
        shielded.Unbeatable = false;
        // With its shield down, shielded is picked ahead of far.
        Assert.Same(shielded, BattleHelper.SelectEnemy(hero));
    }

    [Fact]
    public void ACastHitsTheFoesInItsFanHalfwayThroughItsClipAndAShieldedFoeTakesNothing()
    {
        // The extra arguments give the hero a one-second "attack1" clip through Clips, which sets
        // the timing checked below.
        LocalPlayer hero = EnterLevel(1001, "attack1", 1f);
        Gear(hero, E_PROPERTY.HIT, 1f);
        Gear(hero, E_PROPERTY.ATK_FINAL, 100f);
        Monster front = Spawn(1, new Vector3(2, 0, 0), 1000);
        Monster behind = Spawn(1, new Vector3(-2, 0, 0), 1000);
        Monster shielded = Spawn(1, new Vector3(2, 0, 1), 1000);
        EngineLoop.RunFrame();
        foreach (Monster m in new[] { front, behind, shielded })
        {
            m.FirstVisibled();
            m.SetInputPaused(true);
        }
        shielded.Unbeatable = true;
        shielded.UnbeatableElapsed = 10f;
        Gear(front, E_PROPERTY.ATK_FINAL, 1000f);
        front.ActorData.CanRebound = true;
        front.ActorData.ReboundFactor = 0.25f;

        hero.ActorEvent.RequestUseSkill(new UseSkillParam(0));
        Assert.Equal(EActorState.Skill, hero.State);
        // The cooldown is set as soon as the cast starts, before any frame runs.
        Assert.Equal(0.5f, hero.ActorData.SkillCD[0]);
        Frames(0.4f);
        // At 0.4 s into the one-second clip the hit has not landed; by 0.6 s it has, so the hit
        // falls between those two times.
        Assert.Equal(1000, front.ActorData.HP);
        Frames(0.2f);
        int iTaken = 1000 - front.ActorData.HP;
        // The wide range covers the damage spread and a possible critical hit.
        Assert.InRange(iTaken, 60, 330);
        // Behind is outside the forward fan, and shielded is unbeatable, so neither loses HP.
        Assert.Equal(1000, behind.ActorData.HP);
        Assert.Equal(1000, shielded.ActorData.HP);
        Assert.True(1000 - hero.ActorData.HP >= iTaken / 3 - 1);
        Assert.Same(front, hero.ActorData.Enemy);
        Frames(0.6f);
        // By 1.2 s the one-second clip has ended and the hero is back in Move.
        Assert.Equal(EActorState.Move, hero.State);
    }

    [Fact]
    public void AMissArmsTheDodgersCounterAndShowsOverTheDodger()
    {
        LocalPlayer hero = EnterLevel();
        // The supply cart's row has no hit rate.
        Monster cart = Spawn(4, new Vector3(0, 0, 2), 1000);
        EngineLoop.RunFrame();
        cart.FirstVisibled();
        cart.SetInputPaused(true);
        ReactSkillConfig slash = SkillConfigManager.Instance().GetSkillConfig(10001);
        int iHP = hero.ActorData.HP;

        // The cart swings at the hero and misses. A miss returns false, sets InDodge on the one
        // who dodged and puts the hurt HUD on screen.
        Assert.False(BattleHelper.DoCombatSkillEffect(cart, slash, new SkillDamageRegionFan(cart.Position, Vector3.back, 3, 120)));
        Assert.True(hero.ActorData.InDodge);
        Assert.Equal(iHP, hero.ActorData.HP);
        Assert.NotNull(Object.FindObjectOfType<BattleHUDUIHurt>());

        // The level 10 warrior's slash: 10 + his attack of 100 (spread and cut to whole points), four times
        // with the counter.
        Gear(hero, E_PROPERTY.COUNTER_ATTACK, 3f);
        Assert.True(BattleHelper.DoCombatSkillEffect(hero, slash, new SkillDamageRegionFan(hero.Position, Vector3.forward, 3, 120)));
        // The hero's own hit that lands clears his dodge flag.
        Assert.False(hero.ActorData.InDodge);
        Assert.InRange(1000 - cart.ActorData.HP, 416, 924);
    }

    [Fact]
    public void DamageIsHitOrMissThenCriticalThenBlockedWithAFivePercentSpread()
    {
        // The level 10 warrior's attack is 100; the supply cart has no hit rate.
        LocalPlayer hero = EnterLevel();
        Monster goblin = Spawn(1, new Vector3(0, 0, 20), 1000);
        Monster cart = Spawn(4, new Vector3(0, 0, 25), 1000);
        EngineLoop.RunFrame();
        // A very high toughness on the goblin still leaves 1 to 30 critical hits in 300, as
        // checked below.
        Gear(goblin, E_PROPERTY.TOUGH, 100000f);
        // A cart with no hit rate misses even this goblin.
        Assert.False(DamageCalculator.CalculateAttackDamage(cart, goblin).bHit);

        int iCrits = 0;
        for (int i = 0; i < 300; i++)
        {
            DamageResult r = DamageCalculator.CalculateAttackDamage(hero, goblin);
            Assert.True(r.bHit);
            // Normal hits stay within 100 ± 5% (95 to 105). Critical hits stay within 120 ± 5%
            // (114 to 126), so a critical here is worth 1.2 times the attack.
            Assert.InRange(r.uiDamage, r.eCritical == ECriticalType.Critical ? 114u : 95u, r.eCritical == ECriticalType.Critical ? 126u : 105u);
            iCrits += r.eCritical == ECriticalType.Critical ? 1 : 0;
        }
        Assert.InRange(iCrits, 1, 30);

        // An extra hit rate of 1 makes every hit ExCritical. A block of 1 plus a damage reduction
        // of 0.5 then brings the damage to about 75 ± 5%.
        Gear(hero, E_PROPERTY.EX_HIT_RATE, 1f);
        Gear(goblin, E_PROPERTY.BLOCK, 1f);
        Gear(goblin, E_PROPERTY.DMG_REDUCE, 0.5f);
        DamageResult ex = DamageCalculator.CalculateAttackDamage(hero, goblin);
        Assert.Equal(ECriticalType.ExCritical, ex.eCritical);
        Assert.True(ex.bBlock);
        Assert.InRange(ex.uiDamage, 71u, 79u);

        // The whirlwind hits 95% of the time: its first hit of a few casts.
        DamageResult skill = null;
        // The loop stops at the first hit, or after ten tries if none lands.
        for (int i = 0; i < 10 && (skill == null || !skill.bHit); i++)
        {
            skill = DamageCalculator.CalculateSkillDamage(hero.Property, goblin.Property, SkillConfigManager.Instance().GetSkillConfig(10002));
        }
        Assert.InRange(skill.uiDamage, 149u, 166u);
    }

    [Fact]
    public void FightingPowerIsEveryStaticPropertyByItsFactorPlusTheSkillsPower()
    {
        LocalPlayer hero = EnterLevel();
        float fBase = PowerCalculator.CalculatePower(EActorType.Player, hero.Property, null);
        Gear(hero, E_PROPERTY.ATK, 50f);
        Gear(hero, E_PROPERTY.DEF, 20f);
        // Adding ATK 50 and DEF 20 raises power by exactly 70, so both weigh 1 here.
        Assert.Equal(fBase + 70f, PowerCalculator.CalculatePower(EActorType.Player, hero.Property, null), 3);
        // The skill list adds 50 more. Since 0 and 99999 are not skills, that is the worth of
        // skill 10002 in the wolf's sum below.
        Assert.Equal(fBase + 120f, PowerCalculator.CalculatePower(EActorType.Player, hero.Property, new uint[] { 10002, 0, 99999 }), 3);
        // The Monster type gives zero power for the same properties.
        Assert.Equal(0f, PowerCalculator.CalculatePower(EActorType.Monster, hero.Property, null));

        PetConfig wolf = new PetConfig();
        wolf.damage = 20;
        wolf.hp = 200;
        wolf.hit = 0.5f;
        wolf.skillIdList = new uint[] { 10002 };
        // 270.5 is damage 20 + hp 200 + hit 0.5, plus the 50 that skill 10002 added above.
        Assert.Equal(270.5f, PowerCalculator.calcuPetRawPower(wolf), 3);
    }

    [Fact]
    public void ABuffRaisesItsPropertyOnTheBuffLayerWhileItLastsAndAPoisonTicksItsDurationOnly()
    {
        LocalPlayer hero = EnterLevel();
        Monster goblin = Spawn(1, new Vector3(0, 0, 30), 1000);
        EngineLoop.RunFrame();
        goblin.FirstVisibled();
        Gear(hero, E_PROPERTY.ATK, 100f);

        hero.BuffHandler.AddBuff(1, hero);
        // Buff 1 raises ATK by 20. Applying it a second time leaves ATK at 120, so the buff does
        // not stack.
        Assert.Equal(120f, hero.GetFinalProperty(E_PROPERTY.ATK), 3);
        hero.BuffHandler.AddBuff(1, hero);
        Assert.Equal(120f, hero.GetFinalProperty(E_PROPERTY.ATK), 3);
        // The buff lasts about 30 s: ATK is still raised at 29.9 s and back to 100 by 30.1 s.
        Frames(29.9f);
        Assert.Equal(120f, hero.GetFinalProperty(E_PROPERTY.ATK), 3);
        Frames(0.2f);
        Assert.Equal(100f, hero.GetFinalProperty(E_PROPERTY.ATK), 3);

        goblin.BuffHandler.AddBuff(2, hero);
        // Buff 2 takes 20 HP at once and 20 more each second or so. After a further five seconds
        // its ticks have stopped and HP stays the same.
        Assert.Equal(980, goblin.ActorData.HP);
        Frames(1.05f);
        Assert.Equal(960, goblin.ActorData.HP);
        Frames(5f);
        int iHP = goblin.ActorData.HP;
        Frames(2f);
        Assert.Equal(iHP, goblin.ActorData.HP);
    }

    // An arrow the caster's skill fires from where it stands along its heading.
    static Projectile Shoot(Actor caster, int iDamageCount, bool bPenetrate)
    {
        // The arrow starts one unit above the caster, facing the caster's rotation.
        VFX vfx = BattleHelper.PlayVFX("Prefabs/VFX/proj/arrow", 4f, caster.Position + Vector3.up, caster.Rotation);
        Projectile arrow = vfx.GetComponent<Projectile>();
        arrow.Caster = caster;
        arrow.Skill = SkillConfigManager.Instance().GetSkillConfig(30001);
        arrow.m_DamageCount = iDamageCount;
        arrow.m_Penetrate = bPenetrate;
        arrow.DamageIndex = BattleHelper.GenDamageIndex();
        // Init runs last, after the caster, skill, count, piercing flag and damage index are all
        // set.
        arrow.Init();
        return arrow;
    }

    [Fact]
    public void AnArrowFliesAlongItsHeadingHurtsTheFirstFoeItMeetsAndAPiercingOneHurtsItsCountOfFoes()
    {
        LocalPlayer hero = EnterLevel();
        Gear(hero, E_PROPERTY.HIT, 1f);
        Monster first = Spawn(1, new Vector3(4, 0, 0), 1000);
        Monster second = Spawn(1, new Vector3(8, 0, 0), 1000);
        EngineLoop.RunFrame();
        first.FirstVisibled();
        second.FirstVisibled();
        first.SetInputPaused(true);
        second.SetInputPaused(true);

        // The arrow does not pierce and may hit up to 99 times, yet it stops at the first monster.
        Projectile arrow = Shoot(hero, 99, false);
        // The arrow's hit ends it in its explosion: its hit effect, kept for a caster's death in
        // flight, does not play too.
        arrow.m_HitVFX = "Prefabs/VFX/common/drop_fly";
        Frames(1f);
        Assert.True(first.ActorData.HP < 1000);
        Assert.Equal(1000, second.ActorData.HP);
        Assert.False(arrow.gameObject.activeSelf);
        Assert.DoesNotContain(Object.FindObjectsOfType<VFX>(), v => v.VFXPath == arrow.m_HitVFX);

        int iFirst = first.ActorData.HP;
        // A piercing arrow that may hit only once still hurts only the first monster.
        Shoot(hero, 1, true);
        Frames(1f);
        Assert.True(first.ActorData.HP < iFirst);
        Assert.Equal(1000, second.ActorData.HP);
    }

    [Fact]
    public void AHurtingZoneBurnsAShareOfTheHerosHPOnEntryAndEveryIntervalUntilHeLeaves()
    {
        // Forest Path's burning patch, off its path.
        LocalPlayer hero = EnterLevel();
        Vector3 fire = Object.FindObjectOfType<HurtArea>().transform.position;

        hero.OnTeleport(fire);
        EngineLoop.RunFrame();
        // Standing in the patch takes 10 HP (1% of 1000) on the first frame and 10 more about a
        // second later.
        Assert.Equal(990, hero.ActorData.HP);
        Frames(1.05f);
        Assert.Equal(980, hero.ActorData.HP);
        hero.OnTeleport(new Vector3(0, 0, 0));
        Frames(2f);
        // After the hero teleports out, two seconds pass with no further loss.
        Assert.Equal(980, hero.ActorData.HP);
    }

    [Fact]
    public void AFanReachesABodyByItsRadiusWithinItsHalfAngleWhateverTheBodysHeight()
    {
        LocalPlayer hero = EnterLevel();
        Monster goblin = Spawn(1, new Vector3(0, 0, 3));
        EngineLoop.RunFrame();
        Assert.True(new SkillDamageRegionFan(Vector3.zero, Vector3.forward, 10, 20).IsIn(goblin));
        // The goblin stands 3 units ahead. A radius of 2.5 reaches it but 2.3 does not, so its
        // body adds between 0.5 and 0.7 to its reach.
        Assert.True(new SkillDamageRegionFan(Vector3.zero, Vector3.forward, 2.5f, 20).IsIn(goblin));
        Assert.False(new SkillDamageRegionFan(Vector3.zero, Vector3.forward, 2.3f, 20).IsIn(goblin));
        // Facing right, the goblin is 90 degrees off the heading: an angle of 90 misses it, while
        // 360 takes in every direction.
        Assert.False(new SkillDamageRegionFan(Vector3.zero, Vector3.right, 10, 90).IsIn(goblin));
        Assert.True(new SkillDamageRegionFan(Vector3.zero, Vector3.right, 10, 360).IsIn(goblin));
    }
}
