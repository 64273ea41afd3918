using System;
using UnityEngine;

/// <summary>
/// A tab of the growth-reward screen: a click selects its type; its badge counts the rewards
/// waiting there.
/// </summary>
public class DailyMissionRadio : MonoBehaviour
{
    public EDailyMsToggle type;
    public UISprite iconSprite;
    public UILabel textLabel;
    public UISprite tipSprite;
    public UILabel tipLabel;

    private Action<EDailyMsToggle> m_onSelect;

    public void SetInfo(Action<EDailyMsToggle> onSelect)
    {
        m_onSelect = onSelect;
    }

    private void OnClick()
    {
        if (m_onSelect != null)
        {
            m_onSelect(type);
        }
    }
}
