using UnityEngine;

/// <summary>
/// The union management's settings: one toggle per way of joining.
/// </summary>
public class UnionSecSetting : MonoBehaviour
{
    public UIToggle[] m_settingToggles;
}
