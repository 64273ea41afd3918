using UnityEngine;

/// <summary>
/// The widgets of the level-up hint; the root holds its UIPanel.
/// </summary>
public class LevelUpHintAccessor : UIAccessorBase
{
    public UILabel m_LevelLabel;
}
