/*
 * Follows one worn form from the forms screen into a level. The start message turns the local hero
 * into the form's monster, and the end message turns it back into the warrior. OnSetVariantBtnCD
 * is watched for the seconds the form button counts in each phase.
 */
using UnityEngine;
using Xunit;

public class ManagersVariantTests : EngineTest
{
    [Fact]
    public void TheWornFormTransformsTheHeroInALevelAndItsEndGivesTheHeroBack()
    {
        EnterTown();
        Feed(new GCReceiveBagItemList { bagType = 1 });
        // In the town the player opens the forms screen; form 1 (the goblin chief) is worn.
        Helper.QuickOpenMenu(E_COMMON_UI.Variant);
        Sent<CGTransInfoReq>();
        GCTransInfoRst forms = new GCTransInfoRst();
        // Form 1 is worn. Its target entry 0 is monster type 2 with one star.
        forms.playerTransInfo.equipedTransIndex = 1;
        forms.playerTransInfo.transTgtInfos[0].tgtMonsterTypeID = 2;
        forms.playerTransInfo.transTgtInfos[0].tgtMonsterStarNum = 1;
        Feed(forms);

        Feed(new GCMobileSwitchMap { switchRst = 30000, tgtMapID = 1001 });
        // The level must be in play and the hero spawned before a form can apply.
        Assert.True(RunUntil(() => GameDirector.Instance().CurGameState is GameStatePlay && ActorManager.Instance().LocalPlayer != null));
        EngineLoop.RunFrames(2);
        int buttonCD = 0;
        GUIGlobalEvent.Instance().OnSetVariantBtnCD += (seconds, state) => buttonCD = seconds;

        // This opRst starts the form, and 84704 later ends it, as the asserts show.
        GCTransToIllusion start = new GCTransToIllusion { opRst = 84701, playerInsID = MyPlayerInfo.Instance().ID, transLastTime = 30 };
        start.tgtMonsterInfo.tgtMonsterTypeID = 2;
        Feed(start);
        Assert.True(VariantManager.Instance().m_isOnTrans);
        Assert.Equal("Goblin", ActorManager.Instance().LocalPlayer.ActorCfg.Name);
        // The form's time transformed (illu_last_time).
        Assert.Equal(30, buttonCD);
        EngineLoop.RunFrames(2);

        // After the end the button counts 125 seconds, a 120-second cooldown plus five.
        Feed(new GCTransToIllusion { opRst = 84704, playerInsID = MyPlayerInfo.Instance().ID });
        Assert.False(VariantManager.Instance().m_isOnTrans);
        Assert.Equal("Warrior", ActorManager.Instance().LocalPlayer.ActorCfg.Name);
        // The form's cooldown (illu_cd_time) and five seconds.
        Assert.Equal(125, buttonCD);
    }
}
