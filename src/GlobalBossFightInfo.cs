/*
 * Keeps the latest ranking snapshot for each boss fight type. The GlobalEvent handler replaces the
 * union or world boss snapshot each time a new ranking arrives. Readers fetch a snapshot by type,
 * or the one for m_eCurrentBossFightType, which must be set by its user.
 */
using UnityEngine;

/// <summary>
/// Holds one ranking update; the arrays and rank infos are kept by reference, not copied.
/// </summary>
public class BossFightInfo
{
    // fields
    public EBossFightType m_eType;
    public uint m_uiTotalDamage;
    public uint m_uiLeftHP;
    public MobileFightingRankInfo m_SelfRankInfo;
    public MobileFightingRankInfo[] m_arrRankInfo;
    public uint m_curPlayerNum;

    // methods
    public BossFightInfo( EBossFightType eType, uint uiTotalDamage, uint uiLeftHP, MobileFightingRankInfo selfRankInfo, MobileFightingRankInfo[] rankInfoArr, uint curPlayerNum )
    {
        m_eType = eType;
        m_uiTotalDamage = uiTotalDamage;
        m_uiLeftHP = uiLeftHP;
        m_SelfRankInfo = selfRankInfo;
        m_arrRankInfo = rankInfoArr;
        m_curPlayerNum = curPlayerNum;
    }
}

public class GlobalBossFightInfo : TSingleton<GlobalBossFightInfo>
{
    // fields
    public EBossFightType m_eCurrentBossFightType;
    /// <summary>
    /// Indexed by the EBossFightType value, so the enum values used here must be below 3. Entries
    /// stay null until a matching event arrives.
    /// </summary>
    private BossFightInfo[] m_arrBossFightInfo = new BossFightInfo[3];

    // methods
    public GlobalBossFightInfo()
    {
        GlobalEvent.Instance().OnUnionBossFightingNewRank += HandleOnUnionBossFightingNewRank;
    }

    void HandleOnUnionBossFightingNewRank(EBossFightType eType, uint uiTotalDamage, uint uiLeftHP, MobileFightingRankInfo selfRankInfo, MobileFightingRankInfo[] rankInfoArr, uint curPlayerNum)
    {
        // Only union and world boss updates are stored; other types are ignored, and their slots
        // stay null.
        if (eType == EBossFightType.E_BFT_UNIONBOSS ||
            eType == EBossFightType.E_BFT_WORLDBOSS)
        {
            m_arrBossFightInfo[(int)eType] = new BossFightInfo ( eType, uiTotalDamage, uiLeftHP, selfRankInfo, rankInfoArr, curPlayerNum );
        }
    }

    /// <summary>
    /// Returns null when no update for the type has arrived yet.
    /// </summary>
    public BossFightInfo GetBossFightInfo( EBossFightType eType )
    {
        return m_arrBossFightInfo[ (int)eType ];
    }

    /// <summary>
    /// Reads the slot chosen by m_eCurrentBossFightType, so that field has to be set before this is
    /// called.
    /// </summary>
    public BossFightInfo CurrentBossFightInfo()
    {
        return m_arrBossFightInfo[ (int)m_eCurrentBossFightType ];
    }
}
