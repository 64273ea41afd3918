using UnityEngine;

/// <summary>
/// The widgets of the abyss screen: a row per level (index 1 up, as the levels are numbered), the
/// refresh count and the collider that blocks the screen while a refresh is pending.
/// </summary>
public class AbyssAccessor : UIAccessorBase
{
    public UILabel[] m_LevelNameLabels;
    public UILabel[] m_BossForceLabels;
    public GameObject[] m_LockMarks;
    /// <summary>
    /// The chest of each level; a click claims that level's reward.
    /// </summary>
    public GameObject[] m_Chests;
    public UILabel m_RefreshCountLabel;
    public GameObject m_BigCollider;
}
