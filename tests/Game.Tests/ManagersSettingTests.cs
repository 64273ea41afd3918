/*
 * Covers the settings screen and the daily sign-in screen. The settings test feeds the stored
 * client-space block and checks that the switches read it. Each flip must send the whole block
 * back with one byte changed, apply its effect on particles or audio, and survive closing and
 * reopening the screen. The sign-in test follows the days shown, one sign-in per day, and the
 * re-ask after a gift and after a VIP level change.
 */
using UnityEngine;
using Xunit;

public class ManagersSettingTests : EngineTest
{
    [Fact]
    public void SwitchesShowTheStoredSettingsAndAFlippedOneIsAppliedAndStored()
    {
        EnterTown();
        // The server's block: set up, sound off, the rest on.
        GCClientSpaceRst stored = new GCClientSpaceRst();
        byte[] block = stored.cliData.cliSpace;
        // SFXEnabled is left at 0, which is why the sound switch starts off.
        block[(int)EClientSpacePos.Inited] = 1;
        block[(int)EClientSpacePos.VoiceEnabled] = 1;
        block[(int)EClientSpacePos.MusicEnabled] = 1;
        block[(int)EClientSpacePos.HighQuality] = 1;
        block[(int)EClientSpacePos.ShowRemotePlayer] = 1;
        Feed(stored);

        SettingManager.Instance().OnEnter();
        Transform view = SettingUI.Ins.GetWinObj().transform;
        SettingAccessor screen = view.GetComponent<SettingAccessor>();
        Assert.False(screen.m_sound.value);
        Assert.True(screen.m_music.value);
        Assert.True(screen.m_quality.value);

        Click(screen.m_music);
        CGClientSpaceSaveReq save = Sent<CGClientSpaceSaveReq>();
        Assert.Equal(0, save.cliData.cliSpace[(int)EClientSpacePos.MusicEnabled]);
        Assert.Equal(0, save.cliData.cliSpace[(int)EClientSpacePos.SFXEnabled]);
        // The save sends back the whole block: only the music byte changes, while sound stays 0
        // and voice stays 1.
        Assert.Equal(1, save.cliData.cliSpace[(int)EClientSpacePos.VoiceEnabled]);

        // Low quality turns the particle systems off; high quality back on.
        Click(screen.m_quality);
        Assert.False(NcParticleSystem.ms_EnablePS);
        // Each flip sends its own save.
        Assert.Equal(0, Sent(save).cliData.cliSpace[(int)EClientSpacePos.HighQuality]);
        Click(screen.m_quality);
        Assert.True(NcParticleSystem.ms_EnablePS);

        Click(view.Find("CloseBtn"));
        SettingManager.Instance().OnEnter();
        // Reopening reads the setting again, so the music switch shows the saved off state.
        Assert.False(screen.m_music.value);

        // Music back on plays the town's; sound off stops the sounds but not the music; music off stops it.
        AudioController audio = new GameObject("AudioController").AddComponent<AudioController>();
        audio.AudioCategories = new[] { new AudioCategory { AudioItems = new[] {
            new AudioItem { Name = "bgm_town" }, new AudioItem { Name = "bgm_town_night" }, new AudioItem { Name = "hit", ClipLength = 9f } } } };
        Click(screen.m_music);
        AudioObject music = AudioController.GetCurrentMusic();
        Assert.Equal(Helper.IsDay() ? "bgm_town" : "bgm_town_night", music.audioItem.Name);
        AudioObject hit = AudioController.Play("hit");
        // Sound was off, so this first click turns it on and the clip keeps playing; the second
        // click turns it off.
        Click(screen.m_sound);
        Assert.True(hit.IsPlaying());
        Click(screen.m_sound);
        Assert.False(hit.IsPlaying());
        Assert.True(music.IsPlaying());
        Click(screen.m_music);
        Assert.False(music.IsPlaying());

        screen.m_suggestion.value = " The boss is too strong. ";
        Click(view.Find("SubmitBtn"));
        // Leading and trailing spaces are trimmed from the feedback text.
        Assert.Equal("The boss is too strong.", Sent<CGMobileSendFeedBackReq>().content);
    }

    static GCGetSignDailySysInfoRes Signed(uint days, uint today)
    {
        GCGetSignDailySysInfoRes info = new GCGetSignDailySysInfoRes();
        info.signDailySys.alreadyReceiveNum = days;
        info.signDailySys.alreadyReceiveBaseGift = today;
        return info;
    }

    [Fact]
    public void SignInShowsTheDaysSignedSignsTodayOnceAndAsksAgainOnAVipChange()
    {
        EnterTown();
        SignSysManager.Instance().OnEnter();
        CGGetSignDailySysInfoReq ask = Sent<CGGetSignDailySysInfoReq>();
        Feed(Signed(1, 0));
        Transform view = SignSysUI.Ins.GetWinObj().transform;
        SignSysAccessor screen = view.GetComponent<SignSysAccessor>();
        UIVisitor[] days = screen.m_list.GetComponentsInChildren<UIVisitor>();
        Assert.Equal(3, days.Length);
        // With one day signed, only the first day carries its mark, and since today isn't signed
        // the button is enabled.
        Assert.True(days[0].sprites[0].enabled);
        Assert.False(days[1].sprites[0].enabled);
        Assert.True(screen.m_signBtn.isEnabled);

        Click(screen.m_signBtn);
        Sent<CGGetSignGiftReq>();
        Feed(new GCGetSignGiftRes { alreadyReceiveBaseGift = true });
        // The gift answer makes the screen ask for the sign-in info again.
        ask = Sent(ask);
        Feed(Signed(2, 1));
        Assert.True(days[1].sprites[0].enabled);
        Assert.False(screen.m_signBtn.isEnabled);
        Assert.Equal("2", screen.m_signCount.text);

        // Closed, a VIP level-up still asks, but the answer opens nothing.
        Click(view.Find("CloseBtn"));
        // A default VIP info is fed first, so the level-1 info that follows is a change from it.
        Feed(new GCMobileVipInfo());
        GCMobileVipInfo vip = new GCMobileVipInfo();
        vip.vipData.vipLevel = 1;
        Feed(vip);
        Sent(ask);
        Feed(Signed(2, 1));
        // The answer to the VIP-triggered ask leaves the closed screen closed.
        Assert.False(SignSysUI.Ins.IsShowAndActive());
    }
}
