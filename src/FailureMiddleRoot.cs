using System;
using UnityEngine;

/// <summary>
/// The menu of ways to grow stronger after a lost fight (GUIHelper.AttachFailureQuickMenu). Each
/// button stands for a growth system (its UIVisitor's Index is the E_FIGHTEVALUATION_TYPE) and shows
/// how much of that system's power the player has. A click leaves the fight and marks the system's
/// menu (MenuPlatform.LevelFailureQuickMark: its E_COMMON_UI + 1) to be opened back in town.
/// </summary>
public class FailureMiddleRoot : MonoBehaviour
{
    public UIVisitor[] m_buttons;

    private Action m_leave;

    /// <summary>
    /// powerPercents is indexed by the system's E_FIGHTEVALUATION_TYPE value.
    /// </summary>
    public void InitButtons(Action leave, float[] powerPercents)
    {
        m_leave = leave;
        foreach (UIVisitor btn in m_buttons)
        {
            float percent = btn.Index < powerPercents.Length ? powerPercents[btn.Index] : 0f;
            btn.labels[0].text = Mathf.RoundToInt(percent * 100f) + "%";
            GUIHelper.RegistButtonEvent(btn.gameObject, SystemOnClick, false);
        }
    }

    private void SystemOnClick(GameObject go)
    {
        MenuPlatform.Ins.LevelFailureQuickMark = (int)SystemMenu((E_FIGHTEVALUATION_TYPE)go.GetComponent<UIVisitor>().Index) + 1;
        if (m_leave != null)
        {
            m_leave();
        }
    }

    /// <summary>
    /// The menu in which the system grows.
    /// </summary>
    private static E_COMMON_UI SystemMenu(E_FIGHTEVALUATION_TYPE type)
    {
        switch (type)
        {
            case E_FIGHTEVALUATION_TYPE.PET:
                return E_COMMON_UI.PET;
            case E_FIGHTEVALUATION_TYPE.SKILL:
                return E_COMMON_UI.SKILL;
            case E_FIGHTEVALUATION_TYPE.MAYA:
                return E_COMMON_UI.MAYA;
            case E_FIGHTEVALUATION_TYPE.ASTROLOGY:
                return E_COMMON_UI.ASTROLOGY;
            case E_FIGHTEVALUATION_TYPE.TEMPLE:
                return E_COMMON_UI.TEMPLE;
            case E_FIGHTEVALUATION_TYPE.STRENGTH:
            case E_FIGHTEVALUATION_TYPE.GEM:
            case E_FIGHTEVALUATION_TYPE.REFINED:
                return E_COMMON_UI.STRENGTH;
            case E_FIGHTEVALUATION_TYPE.SUPPLICATION:
                return E_COMMON_UI.SUPPLICATION;
            case E_FIGHTEVALUATION_TYPE.ARTIFACT:
                return E_COMMON_UI.ARTIFACT;
            default:
                return E_COMMON_UI.BAG;
        }
    }
}
