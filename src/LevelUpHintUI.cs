/*
 * Shows a level-up banner with the player's current level and hides it two seconds after the most
 * recent call.
 */
using UnityEngine;

/// <summary>
/// The level-up hint: shows the new level for a while over the other screens.
/// </summary>
public class LevelUpHintUI : UILogicBase<LevelUpHintUI>
{
    public enum E_LevelUpType
    {
        PlayerLevel,
    }

    private const float SHOW_TIME = 2f;

    public LevelUpHintAccessor m_accessor;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuLevelUpHint; }
    }

    protected override bool NeedInUIList
    {
        get { return false; }
    }

    protected override bool NeedModal
    {
        get { return false; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<LevelUpHintAccessor>();
    }

    public void PlayLevelUp(E_LevelUpType type)
    {
        Show();
        // Show can leave the menu hidden; if so, the label and the timer are left untouched.
        if (!IsShow)
        {
            return;
        }
        // The level is read from MyPlayerInfo when this is called, not passed in.
        m_accessor.m_LevelLabel.text = MyPlayerInfo.Instance().Level.ToString();
        // Any pending hide is cancelled first. A second level-up one second after the first
        // therefore keeps the banner up for a full SHOW_TIME after the second call.
        CancelInvoke("EndLevelUp");
        Invoke("EndLevelUp", SHOW_TIME);
    }

    private void EndLevelUp()
    {
        Hide(true);
    }
}
