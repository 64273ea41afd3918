using System.Collections.Generic;

/// <summary>
/// The red dots of the town: union applicants, new union shop goods and new ranked challenge records.
/// A dot is set when its news arrives and cleared when the player has seen it; the screens that show
/// a dot are told once a frame, by the town's update, of each dot that changed.
/// </summary>
public class NotificationManager
{
    public enum EType
    {
        UnionApply,
        GuildShop,
        QualifyRank,
    }

    static NotificationManager ms_instance;

    Dictionary<EType, bool> m_tips = new Dictionary<EType, bool>();
    HashSet<EType> m_changed = new HashSet<EType>();

    /// <summary>
    /// Set when the union manors' results are asked for.
    /// </summary>
    public bool isManorRstEnd;

    public static NotificationManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new NotificationManager();
        }
        return ms_instance;
    }

    /// <summary>
    /// Whether applicants wait to join the player's union.
    /// </summary>
    public bool HasUnionApply
    {
        get { return GetTip(EType.UnionApply); }
        set { SetTotalTip(EType.UnionApply, value); }
    }

    public void Init()
    {
        GlobalEvent.Instance().OnUnionApplyListRst += HandleOnUnionApplyListRst;
        GlobalEvent.Instance().OnQualifyingNewChallengeRecordNtf += HandleOnNewChallengeRecord;
    }

    public void Destroy()
    {
        GlobalEvent.Instance().OnUnionApplyListRst -= HandleOnUnionApplyListRst;
        GlobalEvent.Instance().OnQualifyingNewChallengeRecordNtf -= HandleOnNewChallengeRecord;
    }

    bool GetTip(EType type)
    {
        bool visible;
        m_tips.TryGetValue(type, out visible);
        return visible;
    }

    public void SetTotalTip(EType type, bool visible)
    {
        if (GetTip(type) != visible)
        {
            m_tips[type] = visible;
            m_changed.Add(type);
        }
    }

    /// <summary>
    /// The player has seen the news: its dot goes out.
    /// </summary>
    public void CompleteTip(EType type)
    {
        SetTotalTip(type, false);
    }

    /// <summary>
    /// Tells the screens of each dot that changed since the last frame.
    /// </summary>
    public void Update()
    {
        foreach (EType type in m_changed)
        {
            Publish(type);
        }
        m_changed.Clear();
    }

    /// <summary>
    /// Shows the union's dots again (the union screen opens).
    /// </summary>
    public void RefreshUnionTip()
    {
        Publish(EType.UnionApply);
        Publish(EType.GuildShop);
    }

    void Publish(EType type)
    {
        switch (type)
        {
            case EType.UnionApply:
                GUIGlobalEvent.Instance().UnionApplyRedTip(GetTip(type));
                break;
            case EType.GuildShop:
                GUIGlobalEvent.Instance().UnionShopTip(GetTip(type));
                break;
            case EType.QualifyRank:
                GUIGlobalEvent.Instance().RankTip(type, GetTip(type), false);
                break;
        }
    }

    /// <summary>
    /// The main screen shows no daily task dot in the game's sources, so the daily tasks' state
    /// (whether a roll or a box waits, rolls left of the day's most) is not shown anywhere.
    /// </summary>
    public void NotificateDailyTasksTip(bool visible, int canUseCount, int maxUseCount)
    {
    }

    void HandleOnUnionApplyListRst(uint applyListGetRst, uint startIndex, MobileUnionApplyInfo[] applyList, uint validEleNum)
    {
        if (applyListGetRst == 0)
        {
            HasUnionApply = validEleNum > 0;
        }
    }

    void HandleOnNewChallengeRecord(QualifyingChallengeRecord newRecord)
    {
        SetTotalTip(EType.QualifyRank, true);
    }
}
