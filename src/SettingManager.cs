/*
 * Opens the settings screen. OnEnter subscribes the suggestion and UI-animation requests, shows
 * SettingUI, reads five stored toggles from ClientSpaceInfo and the UI-animation flag from
 * MyPlayerInfo, and pushes each one to the UI. OnExit removes both handlers and hides the screen.
 * Suggestions go to the server as feedback messages, and the animation toggle is written back to
 * player info.
 */
using ProtoBuf;

public class SettingManager : ICommonManager
{
    private static SettingManager m_instance;
    /// <summary>
    /// The constructor makes no subscriptions, so extra instances have no side effects. Instance
    /// hands out the shared one.
    /// </summary>
    public SettingManager()
    {

    }

    public static SettingManager Instance()
    {
        if (m_instance == null)
            m_instance = new SettingManager();
        return m_instance;
    }

    public void OnEnter()
    {
        GUIGlobalEventHandler.Instance().OnRequestSubmitSuggestion += OnRequestSubmitSuggestion;

        GUIGlobalEventHandler.Instance().OnRequestSetUIAnimationStateDelegate += OnRequestSetUIAnimation;

        ComponentSingleton<SettingUI>.Ins.Show();

        bool bSndEffect;
        // Each Get fills its out flag with a stored setting, and the toggles start from those
        // values.
        TSingleton<ClientSpaceInfo>.Instance().Get(EClientSpacePos.SFXEnabled, out bSndEffect);

        bool bMusic;
        TSingleton<ClientSpaceInfo>.Instance().Get(EClientSpacePos.MusicEnabled, out bMusic);

        bool bVoice;
        TSingleton<ClientSpaceInfo>.Instance().Get(EClientSpacePos.VoiceEnabled, out bVoice);

        bool bQuality;
        TSingleton<ClientSpaceInfo>.Instance().Get(EClientSpacePos.HighQuality, out bQuality);

        bool bRemotePlayer;
        TSingleton<ClientSpaceInfo>.Instance().Get(EClientSpacePos.ShowRemotePlayer, out bRemotePlayer);


        GUIGlobalEvent.Instance().SetSoundToggle(bSndEffect);
        GUIGlobalEvent.Instance().SetMusicToggle(bMusic);
        GUIGlobalEvent.Instance().SetVoiceToggle(bVoice);
        GUIGlobalEvent.Instance().SetArtQualityToggle(bQuality);
        GUIGlobalEvent.Instance().SetShowPlayerToggle(bRemotePlayer);

        // Unlike the other toggles, this flag is kept in MyPlayerInfo, and OnRequestSetUIAnimation
        // writes changes back there.
        bool uiAnimationIsOpen = MyPlayerInfo.Instance().GetUIAnimationIsOpen();
        GUIGlobalEvent.Instance().SetUIAnimationToggle(uiAnimationIsOpen);
       

    }

    public void OnExit()
    {
        GUIGlobalEventHandler.Instance().OnRequestSubmitSuggestion -= OnRequestSubmitSuggestion;

        GUIGlobalEventHandler.Instance().OnRequestSetUIAnimationStateDelegate -= OnRequestSetUIAnimation;

        ComponentSingleton<SettingUI>.Ins.Hide();
    }

    public void OnReset()
    {

    }

    private void OnRequestSubmitSuggestion(string context)
    {
        // The text is logged and then sent unchanged as the feedback content.
        Logger.Log("客户端发送内容:" + context);
        NetworkProxy.SendMsg(new CGMobileSendFeedBackReq { 
            content = context 
        }, true, false);
    }

    private void OnRequestSetUIAnimation(bool state)
    {
        MyPlayerInfo.Instance().SetUIAnimationIsOpen(state);
    }

}
