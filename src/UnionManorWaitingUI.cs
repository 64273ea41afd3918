using System.Text;
using UnityEngine;

/// <summary>
/// The waiting room of a manor fight: the members each union has sent (empty places stay blank) and
/// the time left until the fight starts, told to the city when it runs out.
/// </summary>
public class UnionManorWaitingUI : UILogicBase<UnionManorWaitingUI>
{
    private UnionManorWaitingAccessor m_accessor;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuUnionManorWaiting; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<UnionManorWaitingAccessor>();
        GUIGlobalEvent.Instance().OnInitJoinManorFightUnions += InitJoinManorFightUnions;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnInitJoinManorFightUnions -= InitJoinManorFightUnions;
        base.DestroyMenuProc();
    }

    private void InitJoinManorFightUnions(string firstUnion, string secondUnion, PlayerInfo[] firstPlayers, PlayerInfo[] secondPlayers, uint fightStartCountdown)
    {
        m_accessor.m_FirstUnionLabel.text = firstUnion;
        m_accessor.m_SecondUnionLabel.text = secondUnion;
        m_accessor.m_FirstMembersLabel.text = MembersText(firstPlayers);
        m_accessor.m_SecondMembersLabel.text = MembersText(secondPlayers);
        TimeCoolDown tcd = TimeCoolDown.Begin(m_accessor.m_CountdownLabel.gameObject, fightStartCountdown);
        tcd.mTimeType = TimeCoolDown.TimeType.FormatTimeSpanMS;
        tcd.OnFinish = () => { GUIGlobalEventHandler.Instance().ManorWaitingTimeUp(); };
    }

    /// <summary>
    /// An empty place (ID 0) is a blank line.
    /// </summary>
    private static string MembersText(PlayerInfo[] players)
    {
        StringBuilder sb = new StringBuilder();
        foreach (PlayerInfo player in players)
        {
            if (player.ID != 0)
            {
                sb.Append(player.Name).Append(" Lv.").Append(player.Level);
            }
            sb.Append('\n');
        }
        return sb.ToString();
    }

    private void CloseBtnOnClick()
    {
        Hide(true);
    }
}
