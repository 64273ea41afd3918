/*
 * Shows how a sacred ruins battle ended. InitMenuProc finds the accessor and subscribes to two
 * global events. One carries the group result and both reward lists; the other carries the player
 * list. Each fills its own part of the screen when it arrives, in either order. DestroyMenuProc
 * drops both subscriptions and forgets the rows it made.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The end screen of a sacred ruins battle: won or lost, the rewards of the player's side, and
/// every player's kills, deaths and points. Its button leaves the level.
/// </summary>
public class SacredRuinsBattleStatisticUI : UILogicBase<SacredRuinsBattleStatisticUI>
{
    /// <summary>
    /// The group result of a won battle.
    /// </summary>
    private const int GROUP_RESULT_WIN = 1;

    private SacredRuinsBattleStatisticAccessor m_accessor;
    /// <summary>
    /// Rows this screen added to the player table, kept so the next player list can take them out
    /// before adding its own.
    /// </summary>
    private List<Transform> m_playerRows = new List<Transform>();

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuSacredRuinsBattleStatistic; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<SacredRuinsBattleStatisticAccessor>();
        GUIGlobalEvent.Instance().OnHandleOnSacredRuinsBattleStatistic += ShowStatistic;
        GUIGlobalEvent.Instance().OnHandleOnSacredRuinsEndPlayerInfoNoti += ShowPlayers;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnHandleOnSacredRuinsBattleStatistic -= ShowStatistic;
        GUIGlobalEvent.Instance().OnHandleOnSacredRuinsEndPlayerInfoNoti -= ShowPlayers;
        m_playerRows.Clear();
        base.DestroyMenuProc();
    }

    /// <summary>
    /// Reward slots with no item (ID 0) are left out.
    /// </summary>
    private void ShowStatistic(int selfGroupResult, CrossBattleEndRewardItem[] winRewards, CrossBattleEndRewardItem[] loseRewards)
    {
        // Any result other than 1, zero included, shows the losing side and its rewards.
        bool win = selfGroupResult == GROUP_RESULT_WIN;
        GUIHelper.ShowActive(m_accessor.m_WinRoot, win);
        GUIHelper.ShowActive(m_accessor.m_LoseRoot, !win);
        StringBuilder sb = new StringBuilder();
        foreach (CrossBattleEndRewardItem reward in win ? winRewards : loseRewards)
        {
            if (reward == null || reward.itemID == 0)
            {
                continue;
            }
            // Each reward goes on its own line, so the text ends with a newline; if no reward is
            // left after filtering, the label is emptied.
            sb.Append(GUIHelper.ItemCountText(reward.itemID, reward.itemNum)).Append('\n');
        }
        m_accessor.m_RewardLabel.text = sb.ToString();
    }

    private void ShowPlayers(byte num, CrossBattleEndPlayerInfo[] players)
    {
        foreach (Transform row in m_playerRows)
        {
            m_accessor.m_PlayerTable.Remove(row);
        }
        m_playerRows.Clear();
        // Both bounds apply: with num 5 and four players only four rows are made, and with num 2
        // and four players only two.
        for (int i = 0; i < num && i < players.Length; i++)
        {
            Transform row = m_accessor.m_PlayerTable.Add(string.Empty, true, false);
            UIVisitor visitor = row.GetComponent<UIVisitor>();
            visitor.labels[0].text = players[i].roleName;
            visitor.labels[1].text = players[i].killNum.ToString();
            visitor.labels[2].text = players[i].dieNum.ToString();
            visitor.labels[3].text = players[i].point.ToString();
            m_playerRows.Add(row);
        }
    }

    private void ExitBtnOnClick()
    {
        // The screen is hidden before the level is left.
        Hide(true);
        GUIGlobalEventHandler.Instance().ExitLevel();
    }
}
