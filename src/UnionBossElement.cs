using System;
using UnityEngine;

/// <summary>
/// A boss of the union boss page: its picture, name, cost and recommended force, its lock (it opens
/// once the boss before it is killed) and the union that killed it fastest. Its button opens the
/// boss fight, which only the leader and the vice leader may do, and only while the union's bosses
/// are open to it (no kingdom boss fight is on).
/// </summary>
public class UnionBossElement : UIVisitor
{
    public UISprite m_pic;
    public UILabel m_nameLabel;
    public UILabel m_costLabel;
    public UILabel m_forceLabel;
    public UILabel m_lockLabel;
    public UILabel m_fastestLabel;
    public UIButton m_openBtn;

    private Action<int> m_openEvent;

    /// <summary>
    /// Index becomes the boss's id.
    /// </summary>
    public void SetInfos(UnionBossUI boss, string picture, string lastBossName, UnionMemberData.Union_Job myJob, Action<int> openEvent, bool isUnionBossOpen)
    {
        Index = boss.id;
        m_openEvent = openEvent;
        m_pic.spriteName = picture;
        m_pic.color = boss.m_lock ? Color.black : Color.white;
        m_nameLabel.text = boss.name;
        m_costLabel.text = boss.needCost.ToString();
        m_forceLabel.text = boss.recommondForce.ToString();
        m_lockLabel.text = boss.m_lock && !string.IsNullOrEmpty(lastBossName) ? lastBossName : string.Empty;
        bool mayOpen = myJob == UnionMemberData.Union_Job.CDR || myJob == UnionMemberData.Union_Job.VICE;
        m_openBtn.isEnabled = mayOpen && !boss.m_lock && isUnionBossOpen;
        UIEventListener.Get(m_openBtn.gameObject).onClick = OpenOnClick;
    }

    /// <summary>
    /// The union that killed the boss fastest and how long it took (seconds).
    /// </summary>
    public void SetUnionBossKillFastest(string unionName, uint usedTime)
    {
        m_fastestLabel.text = string.Format("{0} {1:D2}:{2:D2}", unionName, usedTime / 60, usedTime % 60);
    }

    private void OpenOnClick(GameObject go)
    {
        if (m_openEvent != null)
        {
            m_openEvent(Index);
        }
    }
}
