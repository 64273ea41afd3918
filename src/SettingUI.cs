/// <summary>
/// The settings screen: switches for sound, music, voice, picture quality, other players and the
/// screens' animations, shown as stored and stored as the player flips them, and a feedback text the
/// player can send.
/// </summary>
public class SettingUI : UILogicBase<SettingUI>
{
    SettingAccessor m_accessor;

    /// <summary>
    /// Set while a switch shows the stored value, so showing it asks nothing to be stored.
    /// </summary>
    bool m_showing;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuSetting; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<SettingAccessor>();
        GUIGlobalEvent.Instance().OnSetSoundToggle += SetSound;
        GUIGlobalEvent.Instance().OnSetMusicToggle += SetMusic;
        GUIGlobalEvent.Instance().OnSetVoiceToggle += SetVoice;
        GUIGlobalEvent.Instance().OnSetArtQualityToggle += SetQuality;
        GUIGlobalEvent.Instance().OnSetShowPlayerToggle += SetShowPlayer;
        GUIGlobalEvent.Instance().OnSetUIAnimationToggle += SetUIAnimation;
        // Each switch's change handler reads the switch's value at the moment of the change and
        // goes through Store, so only what the player flipped is stored.
        EventDelegate.Add(m_accessor.m_sound.onChange, () => Store(() => GUIGlobalEventHandler.Instance().SetSound(m_accessor.m_sound.value)));
        EventDelegate.Add(m_accessor.m_music.onChange, () => Store(() => GUIGlobalEventHandler.Instance().SetMusic(m_accessor.m_music.value)));
        EventDelegate.Add(m_accessor.m_voice.onChange, () => Store(() => GUIGlobalEventHandler.Instance().SetVoice(m_accessor.m_voice.value)));
        EventDelegate.Add(m_accessor.m_quality.onChange, () => Store(() => GUIGlobalEventHandler.Instance().SetQuality(m_accessor.m_quality.value)));
        EventDelegate.Add(m_accessor.m_showPlayer.onChange, () => Store(() => GUIGlobalEventHandler.Instance().SetShowPlayer(m_accessor.m_showPlayer.value)));
        EventDelegate.Add(m_accessor.m_uiAnimation.onChange, () => Store(() => GUIGlobalEventHandler.Instance().RequestSetUIAnimationState(m_accessor.m_uiAnimation.value)));
    }

    protected override void DestroyMenuProc()
    {
        // All six subscriptions are dropped here so that the global events no longer call a
        // destroyed screen; the onChange handlers are held by the switches themselves.
        GUIGlobalEvent.Instance().OnSetSoundToggle -= SetSound;
        GUIGlobalEvent.Instance().OnSetMusicToggle -= SetMusic;
        GUIGlobalEvent.Instance().OnSetVoiceToggle -= SetVoice;
        GUIGlobalEvent.Instance().OnSetArtQualityToggle -= SetQuality;
        GUIGlobalEvent.Instance().OnSetShowPlayerToggle -= SetShowPlayer;
        GUIGlobalEvent.Instance().OnSetUIAnimationToggle -= SetUIAnimation;
        base.DestroyMenuProc();
    }

    void Store(System.Action store)
    {
        // While ShowSwitch is running, m_showing is true and the store call is skipped.
        if (!m_showing)
        {
            store();
        }
    }

    void ShowSwitch(UIToggle toggle, bool on)
    {
        // Setting toggle.value raises the switch's onChange when the value changes, and that would
        // call Store. Raising the flag around the set keeps a shown value from being sent back to
        // be stored again.
        m_showing = true;
        toggle.value = on;
        m_showing = false;
    }

    /// <summary>
    /// The six Set methods answer the global events that carry a stored setting, and each one only
    /// shows that setting on its switch.
    /// </summary>
    void SetSound(bool on)
    {
        ShowSwitch(m_accessor.m_sound, on);
    }

    void SetMusic(bool on)
    {
        ShowSwitch(m_accessor.m_music, on);
    }

    void SetVoice(bool on)
    {
        ShowSwitch(m_accessor.m_voice, on);
    }

    void SetQuality(bool on)
    {
        ShowSwitch(m_accessor.m_quality, on);
    }

    void SetShowPlayer(bool on)
    {
        ShowSwitch(m_accessor.m_showPlayer, on);
    }

    void SetUIAnimation(bool on)
    {
        ShowSwitch(m_accessor.m_uiAnimation, on);
    }

    /// <summary>
    /// Sends the feedback text, if any, and empties it.
    /// </summary>
    void SubmitBtnOnClick()
    {
        // Trim drops leading and trailing spaces, so a text of only spaces counts as empty:
        // nothing is sent and the box keeps its spaces.
        string text = m_accessor.m_suggestion.value.Trim();
        if (text.Length == 0)
        {
            return;
        }
        GUIGlobalEventHandler.Instance().RequestSubmitSuggestion(text);
        // The box is emptied only after the request has been made.
        m_accessor.m_suggestion.value = string.Empty;
    }

    void CloseBtnOnClick()
    {
        // Closing goes through SettingManager rather than hiding this screen directly.
        SettingManager.Instance().OnExit();
    }
}
