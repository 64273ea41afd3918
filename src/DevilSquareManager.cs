using System.Collections.Generic;

/// <summary>
/// The devil square's reward draw after a run: the wheel shows the run's rewards, the player has one
/// draw a wave defeated, and each draw wins the next reward in the server's order (one at a time, or
/// all that are left at once). Confirming claims the rewards and leaves the square.
/// </summary>
public class DevilSquareManager
{
    List<DevilSquareRewardInfo> m_rewards = new List<DevilSquareRewardInfo>();
    int m_drawTimes;
    int m_drawn;

    public void EnterLottery()
    {
        GUIGlobalEventHandler.Instance().OnSetDevilSquareOnceLottery += HandleOnOnceLottery;
        GUIGlobalEventHandler.Instance().OnSetDevilSquareAllLottery += HandleOnAllLottery;
        GUIGlobalEventHandler.Instance().OnSetDevilSquareLotteryAniOver += HandleOnLotteryAniOver;
        GUIGlobalEventHandler.Instance().OnSetDevilSquareConfirmRst += HandleOnConfirmRst;
        ComponentSingleton<DevilSquareLotteryUI>.Ins.Show();
    }

    public void SetLotteryReward(GCMobileDevilSquareFightRewardRst msg)
    {
        m_rewards.Clear();
        foreach (DevilSquareRewardInfo reward in msg.rewards)
        {
            if (reward != null && reward.reward != 0)
            {
                m_rewards.Add(reward);
            }
        }
        m_drawTimes = System.Math.Min((int)msg.defeatWaves, m_rewards.Count);
        m_drawn = 0;
        GUIGlobalEvent.Instance().DevilSquareLotteryChildUI(DevilSquareLotteryUI.EType.IsLottery, m_drawTimes.ToString());
        GUIGlobalEvent.Instance().DevilSquareLotteryAllRwd(m_rewards, (uint)m_drawTimes);
    }

    void HandleOnOnceLottery()
    {
        Draw(1, true);
    }

    void HandleOnAllLottery()
    {
        Draw(m_drawTimes - m_drawn, false);
    }

    void Draw(int count, bool once)
    {
        if (count <= 0 || m_drawn >= m_drawTimes)
        {
            return;
        }
        List<DevilSquareRewardInfo> won = m_rewards.GetRange(m_drawn, count);
        m_drawn += count;
        GUIGlobalEvent.Instance().DevilSquareLotteryRstIndex(won, once);
    }

    /// <summary>
    /// Once the wheel stopped, the won rewards are listed ("item:amount"); the result view shows
    /// when no draw is left.
    /// </summary>
    void HandleOnLotteryAniOver(List<DevilSquareRewardInfo> won)
    {
        if (m_drawn < m_drawTimes)
        {
            GUIGlobalEvent.Instance().DevilSquareLotteryChildUI(DevilSquareLotteryUI.EType.IsLottery, (m_drawTimes - m_drawn).ToString());
            return;
        }
        List<string> des = new List<string>();
        for (int i = 0; i < m_drawn; i++)
        {
            des.Add(m_rewards[i].reward + ":" + m_rewards[i].rewardNum);
        }
        GUIGlobalEvent.Instance().DevilSquareLotteryChildUI(DevilSquareLotteryUI.EType.IsResult, string.Empty);
        GUIGlobalEvent.Instance().DevilSquareLotteryRstDes(des);
    }

    void HandleOnConfirmRst()
    {
        GUIGlobalEventHandler.Instance().OnSetDevilSquareOnceLottery -= HandleOnOnceLottery;
        GUIGlobalEventHandler.Instance().OnSetDevilSquareAllLottery -= HandleOnAllLottery;
        GUIGlobalEventHandler.Instance().OnSetDevilSquareLotteryAniOver -= HandleOnLotteryAniOver;
        GUIGlobalEventHandler.Instance().OnSetDevilSquareConfirmRst -= HandleOnConfirmRst;
        ComponentSingleton<DevilSquareLotteryUI>.Ins.Hide(true);
        NetworkProxy.SendDevilSquareForceGetRewardReq();
        // The square's rules leave the copy once its lottery closes.
        GUIGlobalEventHandler.Instance().DevilSquareLotteryClose();
    }
}
