/*
 * Runs boss fights in a level: the layered HP bar on the battle HUD, the QTE finisher that a
 * lethal hit starts on a boss with camera marks and bones, and the back key's quit prompt. Damage
 * is dealt with BeAttacked, and the UI is read after timed frames, because the bar drains over
 * time and the QTE moves through timed stages. QTEBoss prepares the model parts and makes a first
 * hit before each test deals the killing blow.
 */
using UnityEngine;
using Xunit;

// The boss's own parts of a fight: its layered HP bar, the QTE that finishes it, and the back key.
public class WorldBossTests : WorldLevelTests
{
    [Fact]
    public void ABossBarCountsItsLayersAndABigHitDrainsThemDownToTheHPLeft()
    {
        LocalPlayer hero = EnterLevel();
        // A boss of 30000 HP; the bar stays hidden until the boss is first hit.
        Monster boss = Spawn(2, new Vector3(0, 0, 30), 30000);
        EngineLoop.RunFrame();
        BossSpecialHP bar = ComponentSingleton<BattleHUDUI>.Ins.m_accessor.m_bossHp;
        Assert.False(bar.gameObject.activeSelf);

        boss.BeAttacked(hero, 1000);
        Frames(0.5f);
        Assert.True(bar.gameObject.activeSelf);
        // The numbers fit layers of 10000: after 1000 damage, 29000 is left, shown as the third
        // layer at 0.9.
        Assert.Equal("x3", bar.m_hpCount.text);
        Assert.Equal(0.9f, bar.m_hp_slider.value, 2);

        boss.BeAttacked(hero, 24000);
        Frames(2f);
        // The 5000 left is half of the last layer, so the bar reads x1 at 0.5, and 5000 of 30000
        // reads as 16.67%.
        Assert.Equal("x1", bar.m_hpCount.text);
        Assert.Equal(0.5f, bar.m_hp_slider.value, 2);
        Assert.Equal("16.67%", bar.m_persent.text);

        boss.BeAttacked(hero, 5000);
        Frames(1f);
        // The last 5000 kills the boss, and the bar hides.
        Assert.False(bar.gameObject.activeSelf);
    }

    [Fact]
    public void ABossesFirstHitOfOverTwoBarsDrainsThemDownToTheHPLeft()
    {
        LocalPlayer hero = EnterLevel();
        Monster boss = Spawn(2, new Vector3(0, 0, 30), 30000);
        EngineLoop.RunFrame();
        BossSpecialHP bar = ComponentSingleton<BattleHUDUI>.Ins.m_accessor.m_bossHp;
        boss.BeAttacked(hero, 24000);
        Frames(2f);
        // One 24000 hit from full leaves 6000, which is 0.6 of the last layer, so a hit across
        // more than two layers drains straight down to the HP left.
        Assert.Equal(0.6f, bar.m_hp_slider.value, 2);
    }

    // The boss model's parts the QTE looks for: its camera marks and its bones.
    static Monster QTEBoss(LocalPlayer hero)
    {
        // Config 5 with 1000 HP. The QTE camera mark is placed 3 up and 4 back in the model's
        // local space.
        Monster boss = Spawn(5, new Vector3(3, 0, 0), 1000);
        foreach (string strPart in new[] { "QTECam", "QTECamFocus", "Bip01 Head", "Bip01 Spine" })
        {
            new GameObject(strPart).transform.SetParent(boss.transform, false);
        }
        boss.transform.FindChild("QTECam").localPosition = new Vector3(0, 3, -4);
        EngineLoop.RunFrame();
        boss.FirstVisibled();
        // This first 100 damage comes before the killing blow in each test.
        boss.BeAttacked(hero, 100);
        return boss;
    }

    [Fact]
    public void TheQTEPausesTheFightScoresATapAndTheCutsThenKillsTheBossAndLetsTheFightGoOn()
    {
        LocalPlayer hero = EnterLevel();
        Monster boss = QTEBoss(hero);
        // The hero's killing blow leaves the boss its last point and begins the finisher.
        boss.BeAttacked(hero, 100000);
        // The killing blow is cut short to leave 1 HP. The QTE window is shown, both sides' input
        // is paused, and the boss no longer counts as the hero's enemy.
        Assert.Equal(1, boss.ActorData.HP);
        QTEHandler qte = QTEHandler.Instance(false);
        Assert.True(ComponentSingleton<QTEUI>.Ins.IsShowAndActive());
        Assert.True(hero.IsInputPaused() && boss.IsInputPaused());
        Assert.False(BattleHelper.CanBeEnemy(hero, boss));

        Frames(2.1f);
        GameObject tap = ComponentSingleton<QTEUI>.Ins.GetWinObj().transform.Find("Tap").gameObject;
        Assert.True(tap.activeSelf);
        // The tap prompt is up at 2.1 seconds, and one tap is expected to bring the score to 310.
        Click(tap);
        Assert.Equal(310f, qte.QTEScore);

        Frames(2.5f);
        // Holding the mouse and swinging it between x 100 and 1100 every 0.1 seconds, for six
        // steps, adds the cut score, for a total between 390 and 430.
        Input.SetMousePosition(new Vector3(100, 300, 0));
        Input.SetMouseButton(0, true);
        for (int i = 0; i < 6; i++)
        {
            Frames(0.1f);
            Input.SetMousePosition(new Vector3(i % 2 == 0 ? 1100 : 100, 300, 0));
        }
        Input.SetMouseButton(0, false);
        Assert.InRange(qte.QTEScore, 390f, 430f);

        // Eight seconds later the finisher is over: the boss is dead, input and time scale are
        // restored, and a newly spawned monster counts as an enemy again.
        Frames(8f);
        Assert.False(boss.IsAlive);
        Assert.False(hero.IsInputPaused());
        Assert.False(ComponentSingleton<QTEUI>.Ins.IsShowAndActive());
        Assert.Equal(1f, Time.timeScale);
        Monster next = Spawn(1, new Vector3(-3, 0, 0));
        EngineLoop.RunFrame();
        Assert.True(BattleHelper.CanBeEnemy(hero, next));
    }

    [Fact]
    public void AServersDeathNoticeDuringTheQTELeavesTheBossToItsFinisher()
    {
        LocalPlayer hero = EnterLevel();
        Monster boss = QTEBoss(hero);
        boss.BeAttacked(hero, 100000);
        GCMobileSrvNotify notice = new GCMobileSrvNotify();
        notice.notifyType = (uint)ESrvNotifyType.MonsterDie;
        notice.notiParam1 = boss.ID;
        // A server MonsterDie notice for the boss's ID during the QTE is expected not to kill it.
        Feed(notice);
        Assert.True(boss.IsAlive);
    }

    [Fact]
    public void TheBackKeyWithNoScreenToGoBackToAsksWhetherToQuit()
    {
        LocalPlayer hero = EnterLevel();
        // Escape is pressed for one frame and released on the next. With no screen open to go back
        // from, this brings up the quit box, and its confirm button quits.
        Input.SetKey(KeyCode.Escape, true);
        EngineLoop.RunFrame();
        Input.SetKey(KeyCode.Escape, false);
        EngineLoop.RunFrame();
        Transform box = ComponentSingleton<MSGBoxUI>.Ins.GetWinObj().transform;
        Assert.True(box.gameObject.activeInHierarchy);
        Click(box.Find("ConfirmBtn"));
        Assert.True(Application.isQuitting);
    }
}
