/*
 * Drives the result screen shown after a fight. On open it hides and resets its widgets and
 * subscribes to GUIGlobalEvent result events for PVE clears, world boss, qualify, 1v1, local PVP,
 * pet, PVP without award, devil square and union buff effects. Each handler fills m_rewards or its
 * own widgets and starts a chain of coroutines. The chain begins with UpAnimation for the banner
 * and then runs mode-specific slides and number roll-ups. Each chain ends in StartHitHintAnim,
 * which sets PlayEnd so OnModalClick may request the rewards. DestroyMenuProc removes the
 * subscriptions and InitData clears cached state for the next opening.
 */
using Instance.Sequence;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Module.Log;
using com.game.sound;
/// <summary>
/// 挑战结算页面
/// </summary>
public class LevelClearingUI : UILogicBase<LevelClearingUI>
{
    /// <summary>
    /// Fetched from uiCtrlObj in InitMenuProc; nearly every method dereferences it without a null
    /// check, so it has to be set before any result event arrives.
    /// </summary>
    public LevelClearingAccessor m_accessor;//显示元素容器

    /// <summary>
    /// End position of the upper banner root; UpAnimation and SetPVPNoAward both snap the root
    /// here.
    /// </summary>
    Vector3 Up_END_POS = new Vector3(0f, 202f, 0f);//第一部分坐标点

    Vector3 LEVELNAME_END_POS = new Vector3(0f, 124f, 0f);
    /// <summary>
    /// Slide targets for the PVE rows; the rows' start positions are set in InitThirdPart, shifted
    /// right by half the screen width, and TweenPosition moves them to these points.
    /// </summary>
    Vector3 CLEAREDTIME_END_POS = new Vector3(-56f, 63f, 0f);
    Vector3 MAXHIT_END_POS = new Vector3(-56f, 21.3f, 0f);
    Vector3 REWARDSEXP_END_POS = new Vector3(-56f, -65.5f, 0f);
    Vector3 REWARDSCOIN_END_POS = new Vector3(-56f, -21f, 0f);
    Vector3 PVP_REWARDSROOT_END_POS = new Vector3(-56f, 45f, 0f);
    Vector3 HitHintPVE_POS = new Vector3(-275f, -254f, 0f);

    /// <summary>
    /// Delay read by ClearedTimeAnimation, MaxHitAnimation and RewardsAnimation before each row
    /// slides in; InitData clears it.
    /// </summary>
    GUIAnimationWaitTime m_waitTime = new GUIAnimationWaitTime(0.25f);
    E_LevelType m_levelType;

    /// <summary>
    /// Length of each row's slide tween; it is also the gap between the coin and exp rows and the
    /// wait after each devil square row.
    /// </summary>
    float m_dur = 0.25f;

    /// <summary>
    /// Stays false until StartHitHintAnim runs; OnModalClick ignores clicks while it is false.
    /// </summary>
    bool PlayEnd = false;
    /// <summary>
    /// Number of stars StarRootAnimaion lights; the PVE handler overwrites it, and 3 is only the
    /// default.
    /// </summary>
    int starCount = 3;
    UIVisitor[] m_Stars;

    /// <summary>
    /// Reward values whose layout depends on the mode: 4 slots indexed by CacheType for PVE, 5
    /// slots indexed by EBossType for the world boss, and slots 0 and 1 for qualify coin and honor.
    /// </summary>
    int[] m_rewards;
    /// <summary>
    /// Cleared time from the PVE data; ClearedTimeScroll counts the time label up to this value.
    /// </summary>
    uint m_cleanTime;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        // Identifies this screen as the level clearing menu to the base class.
        get { return GUIMenuConfig.E_UINameType.MenuLevelClearing; }
    }

    protected override GUIMenuConfig.E_UINameType ConflictMenuType
    {
        // Names the reborn menu as the menu that conflicts with this one.
        get { return GUIMenuConfig.E_UINameType.MenuReborn; }
    }

    protected override void InitMenuProc()
    {
        // The base class runs first so that uiCtrlObj is available for the accessor lookup below.
        base.InitMenuProc();
        if (uiCtrlObj != null)
        {
            m_accessor = uiCtrlObj.GetComponent<LevelClearingAccessor>();
        }
        // The light frame is only a template that GetLightFrameClone copies; each clone is
        // activated explicitly, so the template itself stays hidden.
        GUIHelper.ShowActive(m_accessor.m_whiteFading, false);
        GUIHelper.ShowActive(m_accessor.m_lightFrame, false);
        //延缓掉落道具界面出现
        ComponentSingleton<GetItemUI>.Ins.Hide(true);
        // Stays true while this screen is open; DestroyMenuProc sets it back to false.
        ComponentSingleton<GetItemUI>.Ins.IsSkipQueue = true;
        // Reset here so that clicks made during the intro animations are ignored.
        PlayEnd = false;
        // Stars are hidden and the rows are placed at their start positions before any result
        // event can start coroutines that tween them.
        InitStarComponents();
        InitPositions();

        // Each subscription here is paired with a removal in DestroyMenuProc; a missing removal
        // would leave a destroyed screen still receiving result events.
        GUIGlobalEvent.Instance().OnSetLevelClearingDatas += SetLevelClearingDatas;
        GUIGlobalEvent.Instance().OnSetBossWinDatas += SetBossWinData;
        GUIGlobalEvent.Instance().OnSetQualifyWinDatas += SetQualifyWinData;
        GUIGlobalEvent.Instance().OnSet1v1Win += Set1v1WinData;
        GUIGlobalEvent.Instance().OnSetLocalPvpFightEnd += SetLocalPvpFightEnd;
        GUIGlobalEvent.Instance().OnSetPetWinDatas += SetPetWinData;
        GUIGlobalEvent.Instance().OnSetPVPWinNoAward += SetPVPNoAward;
        GUIGlobalEvent.Instance().OnSetDevilSquareWinAward += SetDevilSquareAward;
        GUIGlobalEvent.Instance().OnSetUnionBuffEffect += SetUnionBuffEffect;
        // Closes an open message box so that it does not cover the result screen.
        if (ComponentSingleton<MSGBoxUI>.Ins.IsShow)
        {
            ComponentSingleton<MSGBoxUI>.Ins.Hide(true);
        }
    }
    protected override void DestroyMenuProc()
    {
        // Undoes the IsSkipQueue flag set in InitMenuProc, so the item popup queue returns to
        // normal.
        ComponentSingleton<GetItemUI>.Ins.IsSkipQueue = false;
        // State is reset before unsubscribing and before the base teardown, while m_accessor is
        // still usable.
        InitData();

        GUIGlobalEvent.Instance().OnSetLevelClearingDatas -= SetLevelClearingDatas;
        GUIGlobalEvent.Instance().OnSetBossWinDatas -= SetBossWinData;
        GUIGlobalEvent.Instance().OnSetQualifyWinDatas -= SetQualifyWinData;
        GUIGlobalEvent.Instance().OnSetPetWinDatas -= SetPetWinData;
        GUIGlobalEvent.Instance().OnSetPVPWinNoAward -= SetPVPNoAward;
        GUIGlobalEvent.Instance().OnSet1v1Win -= Set1v1WinData;
        GUIGlobalEvent.Instance().OnSetLocalPvpFightEnd -= SetLocalPvpFightEnd;
        GUIGlobalEvent.Instance().OnSetDevilSquareWinAward -= SetDevilSquareAward;
        GUIGlobalEvent.Instance().OnSetUnionBuffEffect -= SetUnionBuffEffect;
        base.DestroyMenuProc();
    }

    void InitData()
    {
        // m_Stars is set to null so that InitStarComponents queries the star children again on the
        // next opening.
        dropItems = null;
        m_Stars = null;
        m_waitTime.Clear();
        PlayEnd = false;
        _cacheVisitors.Clear();
        // If destroying the audio object throws, the message is logged and the null assignment is
        // skipped, but the roots below are still hidden.
        try
        {
            GUISFXHelper.DestroyAudioObject(audioSfx);
            audioSfx = null;
        }
        catch (System.Exception e)
        {
            Logger.LogError(e.Message);
        }

        GUIHelper.ShowActive(m_accessor.m_StarRoot_Trans, false);
        GUIHelper.ShowActive(m_accessor.m_downRoot, false);
        GUIHelper.ShowActive(m_accessor.m_qualifyRoot, false);
        GUIHelper.ShowActive(m_accessor.m_1v1_Root, false);
    }
    /// <summary>
    /// Sprite names swapped in by SetVectorSprite for a win or a loss in the 1v1 and local PVP
    /// modes.
    /// </summary>
    string VECTORSPRITENAME = "zdjsshengli";
    string FAILURESPRITENAME = "zdjsshibai";
    void SetVectorSprite(string spriteName)
    {
        // The banner sprite and its frame copy always get the same sprite; MakePixelPerfect
        // resizes each one to the native size of the new sprite.
        m_accessor.m_Victory_Sprite.spriteName = spriteName;
        m_accessor.m_Victory_Sprite.MakePixelPerfect();
        m_accessor.m_victorySprite_Frame.spriteName = spriteName;
        m_accessor.m_victorySprite_Frame.MakePixelPerfect();
    }

    void SetLevelClearingDatas(LevelPVEClearingData pveClearData)
    {
        // Entry point for a PVE clear. It stores the values, blanks the labels, and starts the
        // full chain: banner, stars, cleared time, max hit, coin and exp, drops, then the hint.
        starCount = pveClearData.starCount;
        m_rewards = new int[4];

        // The union multiplier applies only to server-controlled PVE. The int cast truncates, so
        // with a 1.15 multiplier a coin of 101 becomes 116 (116.15 cut down), not 117.
        if (GameInfo.Instance().LevelType == ELevelType.PVE && GameInfo.Instance().IsServerControl)
        {
            pveClearData.coin = (int)(pveClearData.coin * UnionManager.Instance().GetUnionBuffEffectReal(EBuffTypeInUnion.EBuffType_TeamCopy_COIN));
            pveClearData.exp = (int)(pveClearData.exp * UnionManager.Instance().GetUnionBuffEffectReal(EBuffTypeInUnion.EBuffType_TeamCopy_EXP));

            //同盟加成上报
            SetUnionBuffEffect(EBuffTypeInUnion.EBuffType_TeamCopy_COIN, 5);
            // Each of these two calls starts DelaySetUnionBuffEffect with a 5 second delay, which
            // then attaches the buff effect to the coin label and to the exp label.
            SetUnionBuffEffect(EBuffTypeInUnion.EBuffType_TeamCopy_EXP, 5);
        }

        // Slots follow CacheType: maxHit is 0, coin is 2 and exp is 3; slot 1 (maxComobo) keeps
        // its default of 0.
        m_rewards[(int)(CacheType.maxHit)] = pveClearData.maxHit;
        m_rewards[(int)(CacheType.coin)] = pveClearData.coin;
        m_rewards[(int)(CacheType.exp)] = pveClearData.exp;
        // The labels start blank and are filled frame by frame by RewardsScroll once each row has
        // slid in; the time label starts at 0.
        m_accessor.m_maxHit_Label.text = string.Empty;
        m_accessor.m_rewards_coin_label.text = string.Empty;
        m_accessor.m_rewards_exp_label.text = string.Empty;
        m_cleanTime = pveClearData.clearedTime;
        m_accessor.m_clearedTimeLabel.text = GUIHelper.ConvertTimeToString(0);
        m_levelType = pveClearData.type;
        // Kept so that CreateAwardDropItems can build the drop list once the reward rows have
        // finished.
        dropItems = pveClearData.dropItems;

        //播放胜利动画
        GUISFXHelper.PlaySFXVectory();
        // playStarAnim defaults to true, so only this PVE path continues into the star animation
        // and the rows after it.
        StartCoroutine(UpAnimation());
    }

    void InitStarComponents()
    {
        if (m_Stars == null)
        {
            // The UIVisitor children are looked up once and cached; in each one, sprites[0] is the
            // lit star, which starts hidden.
            m_Stars = m_accessor.m_StarRoot_Trans.GetComponentsInChildren<UIVisitor>();
        }
        if (m_Stars.Length > 0)
        {
            foreach (UIVisitor tem in m_Stars)
            {
                GUIHelper.ShowActive(tem.sprites[0].transform, false);
            }
        }

        // The star root and the box root stay hidden until StarRootAnimaion and
        // CreateAwardDropItems show them.
        GUIHelper.ShowActive(m_accessor.m_StarRoot_Trans, false);
        GUIHelper.ShowActive(m_accessor.m_boxRoot, false);
    }

    void InitPositions()
    {
        // Puts every animated element into its pre-animation state; it runs on each opening, from
        // InitMenuProc.
        InitFirstPart();
        InitSecondPart();
        InitThirdPart();
    }

    void InitFirstPart()
    {
        // Light scale and sprite alphas start at zero so that UpAnimation can scale and fade them
        // in.
        m_accessor.m_Up_Light_Trans.localScale = Vector3.zero;
        m_accessor.m_Victory_Sprite.alpha = 0f;
        m_accessor.m_Up_BG_Sprite.alpha = 0f;
    }

    void InitSecondPart()
    {
    }


    void InitThirdPart()
    {
        // Each row starts to the right of its end point by half the screen width. For example,
        // with Screen.width at 1280 the cleared time root starts at x 742 and slides to x -56.
        var half_ScreenWidth = Screen.width * 0.5f;
        m_accessor.m_clearedTime_root.transform.localPosition = new Vector3(102f + half_ScreenWidth, 63f, 0);
        GUIHelper.ShowActive(m_accessor.m_clearedTime_root.transform, false);
        m_accessor.m_maxHit_root.transform.localPosition = new Vector3(311f + half_ScreenWidth, 21.3f, 0f);
        GUIHelper.ShowActive(m_accessor.m_maxHit_root.transform, false);
        m_accessor.m_rewardsEXPRoot.transform.localPosition = new Vector3(370f + half_ScreenWidth, -65.5f, 0);
        GUIHelper.ShowActive(m_accessor.m_rewardsEXPRoot.transform, false);
        m_accessor.m_rewardsCOINRoot.transform.localPosition = new Vector3(370f + half_ScreenWidth, -21f, 0);
        GUIHelper.ShowActive(m_accessor.m_rewardsCOINRoot.transform, false);
        // The hit hint stays hidden until a mode's chain reaches StartHitHintAnim.
        GUIHelper.ShowActive(m_accessor.m_hit_Hint_Root.transform, false);
    }
    IEnumerator UpAnimation(bool playStarAnim = true)
    {
        // Banner sequence: the background fades to 0.5 alpha over 0.25 s, then the victory sprite
        // fades in, moves and shrinks, then a frame burst, a VFX and the light play. With the
        // final 0.4 s wait, the stars start about 0.9 s after the call.
        m_accessor.m_Up_Root_Trans.localPosition = Up_END_POS;
        TweenAlpha.Begin(m_accessor.m_Up_BG_Sprite.gameObject, 0.25f, 0.5f);
        yield return new WaitForSeconds(0.25f);
        TweenAlpha.Begin(m_accessor.m_Victory_Sprite.gameObject, 0.3f, 1f);
        TweenPosition tp = TweenPosition.Begin(m_accessor.m_Victory_Sprite.gameObject, 0.25f, new Vector3(0f, -17f, 0f));
        // Setting from after Begin replaces the tween's start point, so the sprite travels from
        // (-300,-180) to (0,-17).
        tp.from = new Vector3(-300f, -180f, 0f);
        // The sprite starts at 15 times its size and shrinks to normal over 0.25 s, which gives
        // the slam-in effect.
        TweenScale.Begin(m_accessor.m_Victory_Sprite.gameObject, 0.25f, Vector3.one).from = new Vector3(15f, 15f, 15f);
        yield return new WaitForSeconds(0.25f);
        // m_rootTS is optional. When present it plays forward once, and StopRootTS disables it
        // after its duration.
        if (m_accessor.m_rootTS != null)
        {
            m_accessor.m_rootTS.enabled = true;
            m_accessor.m_rootTS.PlayForward();
            StopRootTS();
        }
        // The frame copy grows to 5 times its size while fading to zero alpha, which gives a burst
        // around the banner.
        m_accessor.m_victorySprite_Frame.enabled = true;
        GUIHelper.ShowActive(m_accessor.m_Up_light_Root, true);
        TweenScale.Begin(m_accessor.m_victorySprite_Frame.gameObject, 0.3f, new Vector3(5f, 5f, 5f));
        TweenAlpha.Begin(m_accessor.m_victorySprite_Frame.gameObject, 0.3f, 0f);
        GUIHelper.PlayVFXByName("ui_cd_01", m_accessor.m_Victory_Sprite.transform, new Vector3(100, 100, 100), Vector3.zero, 2);
        TweenScale.Begin(m_accessor.m_Up_Light_Trans.gameObject, 0.25f, Vector3.one);
        yield return new WaitForSeconds(0.4f);
        // Only the PVE handler passes true; every other mode passes false and runs its own lower
        // section in parallel.
        if (playStarAnim)
        {
            StartCoroutine(StarRootAnimaion());
        }
    }


    IEnumerator StarRootAnimaion()
    {
        // Waits one frame before showing the star root; the stars are indexed directly, so
        // starCount must not be larger than the number of star children.
        yield return null;
        GUIHelper.ShowActive(m_accessor.m_StarRoot_Trans, true);
        if (m_Stars.Length > 0 && starCount > 0)
        {
            for (int i = 0; i < starCount; i++)
            {
                GUIHelper.ShowActive(m_Stars[i].sprites[0].transform, true);
                // Each star shrinks from 12 times to 0.6 and rotates to zero over 0.3 s. Its
                // onFinished callback (one-shot, because of the true argument) pops it to full
                // size with a break VFX and a sound.
                TweenScale ts = TweenScale.Begin(m_Stars[i].sprites[0].gameObject, 0.3f, new Vector3(0.6f, 0.6f, 1f));
                TweenRotation.Begin(m_Stars[i].sprites[0].gameObject, 0.3f, Quaternion.Euler(Vector3.zero));
                ts.from = new Vector3(12f, 12f, 1f);
                EventDelegate.Add(ts.onFinished, () =>
                {
                    TweenScale.Begin(m_Stars[i].sprites[0].gameObject, 0.1f, Vector3.one);
                    GUIHelper.PlayVFXByName("ui_star_break", m_Stars[i].sprites[0].transform, new Vector3(200, 200, 200), Vector3.zero, 2);
                    GUISFXHelper.PlaySFX(E_SfxType.xingxing);//星光碎裂音效
                }, true);
                // Each star takes 0.2 + 0.03 + 0.1 = 0.33 s, so three stars take about 1 s before
                // CenterBGAnimation begins.
                yield return new WaitForSeconds(0.2f);

                // A quick squash of the upper root to 0.9 and back gives each star a small impact.
                TweenScale.Begin(m_accessor.m_Up_Root_Trans.gameObject, 0.02f, Vector3.one * 0.9f);
                yield return new WaitForSeconds(0.03f);
                TweenScale.Begin(m_accessor.m_Up_Root_Trans.gameObject, 0.05f, Vector3.one);
                yield return new WaitForSeconds(0.1f);
            }
        }
        StartCoroutine(CenterBGAnimation());
    }

    void StopRootTS()
    {
        // Starts a separate coroutine, so UpAnimation is not held up while waiting for the root
        // tween to finish.
        StartCoroutine(stopRootTS_Cotinue());
    }

    IEnumerator stopRootTS_Cotinue()
    {
        // Waits the tween's own duration and then disables it, once its forward play has run.
        yield return new WaitForSeconds(m_accessor.m_rootTS.duration);
        m_accessor.m_rootTS.enabled = false;
    }

    IEnumerator CenterBGAnimation()
    {
        // Waits one frame after the last star before starting the row animations.
        yield return null;
        StartAnimations();
    }

    void StartAnimations()
    {
        // The coroutines are started by name through StartCoroutine(string), so these strings must
        // match the method names exactly; a rename is not caught at compile time.
        string[] animationName = new string[]{ "ClearedTimeAnimation" };
        for (int i = 0; i < animationName.Length; i++)
        {
            StartCoroutine(animationName[i]);
        }
    }

    IEnumerator ClearedTimeAnimation()
    {
        // Slides the cleared time row in. The time roll-up starts when the slide arrives, and
        // PlayDownAnim starts right away, so the max hit and reward rows run in parallel, each
        // after its own wait.
        yield return new WaitForSeconds(m_waitTime.WaitTime);
        GUIHelper.ShowActive(m_accessor.m_clearedTime_root.transform, true);
        TweenPosition tp = TweenPosition.Begin(m_accessor.m_clearedTime_root, m_dur, CLEAREDTIME_END_POS);
        EventDelegate.Add(tp.onFinished, () => { StartCoroutine(ClearedTimeScroll(m_cleanTime, m_accessor.m_clearedTime_root.transform)); }, true);
        PlayDownAnim();
    }

    IEnumerator ClearedTimeScroll(uint time, Transform _parent = null)
    {
        // Counts the label from 0 to the given time over about one second. Lerp clamps t at 1, so
        // the count reaches time once timeDur is at least 1. For a time of 90, the label shows 45
        // after 0.5 s.
        uint tempT = 0;
        float timeDur = 0f;
        if (_parent != null)
        {
            Transform copy = GetLightFrameClone(_parent);
            if (copy != null)
            {
                TweenAlpha.Begin(copy.gameObject, 0.4f, 0);
            }
        }
        // With a time of 0 the loop is skipped, and the label keeps the 0 set in
        // SetLevelClearingDatas.
        while (tempT < time)
        {
            timeDur += Time.deltaTime;
            tempT = (uint)Mathf.Lerp(0, time, timeDur);
            if (tempT > time)
            {
                // The uint cast truncates the Lerp result.
                tempT = time;
            }
            m_accessor.m_clearedTimeLabel.text = GUIHelper.ConvertTimeToString(tempT);
            yield return null;
        }
        yield return null;
    }

    Transform GetLightFrameClone(Transform _parent)
    {
        if (m_accessor.m_lightFrame != null)
        {
            // The copy is placed under the row at x 50 and faded out by the caller over 0.4 s.
            // Nothing here destroys it afterwards.
            Transform copy = Object.Instantiate(m_accessor.m_lightFrame);
            GUIHelper.ShowActive(copy, true);
            copy.parent = _parent;
            copy.localPosition = new Vector3(50f, 0f, 0f);
            copy.localRotation = Quaternion.identity;
            copy.localScale = Vector3.one;
            return copy;
        }

        // Returns null when there is no template, and callers then skip the fade.
        return null;
    }

    void PlayDownAnim()
    {
        // Starts these two methods by name in parallel, like StartAnimations, so the strings must
        // match the method names.
        string[] animationName = new string[]{ "MaxHitAnimation", "RewardsAnimation" };
        for (int i = 0; i < animationName.Length; i++)
        {
            StartCoroutine(animationName[i]);
        }
    }


    /// <summary>
    /// 最大连击次数动画
    /// </summary>
    /// <returns></returns>
    IEnumerator MaxHitAnimation()
    {
        // After the shared wait, the max hit row slides in, and on arrival its value rolls up with
        // no callback; the flash is parented to the label's parent.
        yield return new WaitForSeconds(m_waitTime.WaitTime);
        GUIHelper.ShowActive(m_accessor.m_maxHit_root.transform, true);
        TweenPosition tp = TweenPosition.Begin(m_accessor.m_maxHit_root, m_dur, MAXHIT_END_POS);
        EventDelegate.Add(tp.onFinished, () => { StartCoroutine(RewardsScroll(m_rewards[(int)(CacheType.maxHit)], m_accessor.m_maxHit_Label, 0, null, m_accessor.m_maxHit_Label.transform.parent)); }, true);
    }

    IEnumerator RewardsScroll(int reward, UILabel label, int pre = 0, System.Action action = null, Transform _parent = null)
    {
        // Shared roll-up for every mode. It flashes a light frame clone, plays or unpauses the
        // shared counting sound, and counts from 0 toward reward over about one second. It then
        // runs action and pauses the sound.
        if (_parent != null)
        {
            Transform copy = GetLightFrameClone(_parent);
            if (copy != null)
            {
                TweenAlpha.Begin(copy.gameObject, 0.4f, 0);
            }
        }

        int tempR = 0;
        float timeDur = 0f;
        // A single audio object is reused: it is created on the first roll-up and only unpaused on
        // later ones.
        if (audioSfx == null)
        {
            audioSfx = GUISFXHelper.PlaySFX(E_SfxType.shuzitiaodong);
        }
        else
        {
            audioSfx.Unpause();
        }
        // The sign of reward picks the direction, so negative values count down. For example, with
        // -20 and timeDur at 0.5, Lerp(0, -20, 0.5) gives -10.
        bool isAdd = reward > 0;
        // With a reward of 0 the loop is skipped and the label is left as it was, but action still
        // runs at once.
        while (isAdd ? tempR < reward : tempR > reward)
        {
            timeDur += Time.deltaTime;
            tempR = (int)Mathf.Lerp(0, reward, timeDur);
            if (isAdd)
            {
                // The clamp keeps the shown value from passing the target in either direction.
                if (tempR > reward)
                {
                    tempR = reward;
                }
            }
            else
            {
                if (tempR < reward)
                {
                    tempR = reward;
                }
            }
            // The text is cleared and then set to the current count on every frame.
            label.text = string.Empty;
            label.text += tempR.ToString();
            yield return null;
        }
        if (action != null)
        {
            // action carries the chain forward, for example by starting the hit hint or the next
            // devil square reward.
            action();
        }
        GUISFXHelper.Pause(audioSfx);
        yield return null;
    }

    /// <summary>
    /// 获得奖励动画： 1.金币 2.经验
    /// </summary>
    /// <returns></returns>
    IEnumerator RewardsAnimation()
    {
        // The coin row slides in first and the exp row m_dur later, each rolling up on arrival.
        // After two more m_dur, the drop items are built.
        yield return new WaitForSeconds(m_waitTime.WaitTime);
        GUIHelper.ShowActive(m_accessor.m_rewardsCOINRoot.transform, true);
        TweenPosition coinTP = TweenPosition.Begin(m_accessor.m_rewardsCOINRoot, m_dur, REWARDSCOIN_END_POS);
        EventDelegate.Add(coinTP.onFinished, () => { StartCoroutine(RewardsScroll(m_rewards[(int)(CacheType.coin)], m_accessor.m_rewards_coin_label, 1, null, m_accessor.m_rewards_coin_label.transform.parent)); }, true);
        yield return new WaitForSeconds(m_dur);
        GUIHelper.ShowActive(m_accessor.m_rewardsEXPRoot.transform, true);
        TweenPosition expTP = TweenPosition.Begin(m_accessor.m_rewardsEXPRoot, m_dur, REWARDSEXP_END_POS);
        EventDelegate.Add(expTP.onFinished, () => { StartCoroutine(RewardsScroll(m_rewards[(int)(CacheType.exp)], m_accessor.m_rewards_exp_label, 1, null, m_accessor.m_rewards_exp_label.transform.parent)); }, true);
        yield return new WaitForSeconds(m_dur * 2);
        // When a drop list exists, the hint root is shown at the PVE position after 0.5 s. In
        // either case, the 3 second delayed hint below is what sets PlayEnd.
        if (CreateAwardDropItems())
        {
            yield return new WaitForSeconds(0.5f);
            GUIHelper.ShowActive(m_accessor.m_hit_Hint_Root.transform, true);
            m_accessor.m_hit_Hint_Root.transform.localPosition = HitHintPVE_POS;
        }

        StartCoroutine(HandleDelaySetHitHintAnim());
    }

    /// <summary>
    /// 配置宝箱的奖励
    /// </summary>
    /// <returns></returns>
    bool CreateAwardDropItems()
    {
        // Returns false only when there is no drop array. Otherwise it shows the box root, adds
        // one row through m_dropitemEX for each non-null item, and returns true, even when every
        // entry is null.
        if (dropItems == null)
        {
            return false;
        }
        GUIHelper.ShowActive(m_accessor.m_boxRoot, true);
        for (int i = 0, imax = dropItems.Length; i < imax; i++)
        {
            if (dropItems[i] == null)
            {
                continue;
            }

            Transform dropTemp = m_accessor.m_dropitemEX.Add(string.Empty, true, false);
            UIVisitor dropV = dropTemp.GetComponent<UIVisitor>();
            // Row layout: the item view is formatted into sprites[1] and sprites[0]. labels[1]
            // shows the level string, labels[0] the count (blank for equipment) and labels[2] the
            // name.
            GUIHelper.FormatEquipView(dropV.sprites[1], dropItems[i], dropV.sprites[0]);
            dropV.labels[1].text = dropItems[i].GetLevelString();
            dropV.labels[0].text = dropItems[i].isEquip() ? string.Empty : dropItems[i].Count.ToString();
            dropV.labels[2].text = dropItems[i].GetItemName();
        }

        return true;
    }

    /// <summary>
    /// Drop items from the PVE data; InitData sets it back to null.
    /// </summary>
    UIItem[] dropItems;

    void StartHitHintAnim()
    {
        // Every mode's chain ends here. It shows the hint root and opens the gate that
        // OnModalClick checks.
        GUIHelper.ShowActive(m_accessor.m_hit_Hint_Root.transform, true);
        PlayEnd = true;
    }

    void OnModalClick()
    {
        // Clicks before the animations finish do nothing, so rewards are requested only after
        // PlayEnd is true.
        if (!PlayEnd)
        {
            return;
        }
        GUIGlobalEventHandler.Instance().LevelClearingGetRewards();
    }

    /// <summary>
    /// Counting sound shared by every RewardsScroll; InitData destroys it.
    /// </summary>
    AudioObject audioSfx = null;


    /// <summary>
    /// Award list for the devil square chain, walked by devil_index.
    /// </summary>
    LevelClearingAward[] devilRewards;

    /// <summary>
    /// Slot indices into the 4-element m_rewards array used for PVE; SIZE equals 4.
    /// </summary>
    enum CacheType
    {
        maxHit,
        maxComobo,
        coin,
        exp,
        SIZE,
    }

    /// <summary>
    /// The order of these values is both the slot order in SetBossWinData and the top-to-bottom row
    /// order; Size is 5.
    /// </summary>
    enum EBossType
    {
        dpsReward,
        dpsExpReward,
        comtributionReward,
        rankReward,
        lastHitReward,
        Size,
    }

    public enum E_LevelType
    {
        UNKNOW,
        PVE,
        QTE,
    }

    void SetBossWinData(int rank, int dpsReward, int dpsExpReward, int rankReward, int comtributionReward, UIItem award, int lastHitReward, UIItem answerReward)
    {
        GUISFXHelper.PlaySFXVectory();
        m_accessor.m_animRoot.localPosition = new Vector3(0, 50, 0);
        GUIHelper.ShowActive(m_accessor.m_bossRoot, true);
        m_rewards = new int[5];
        m_rewards[0] = dpsReward;
        m_rewards[1] = dpsExpReward;
        m_rewards[3] = rankReward;
        m_rewards[4] = lastHitReward;
        m_rewards[2] = comtributionReward;
        StartCoroutine(UpAnimation(false));
        m_accessor.m_boss_rank.text = rank.ToString();
        m_accessor.m_boss_rankReward.text = "0";
        m_accessor.m_boss_dpsReward.text = "0";
        m_accessor.m_boss_lastHit.text = "0";
        m_accessor.m_boss_dpsExp.text = "0";

        // Example: with dps 100, exp 0, contribution 30, rank 50, last hit 0 and an item award,
        // the dps row sits at 0 and exp is hidden. Contribution sits at -50, rank at -100, and the
        // answer reward at -230.
        var temp = 0f;
        for (int i = 0; i < (int)EBossType.Size; i++)
        {
            if (m_rewards[i] != 0)
            {
                var t = GetBossTransform((EBossType)i);
                if (t != null)
                {
                    t.localPosition = new Vector3(0, temp, 0);
                }

                if (i == (int)EBossType.lastHitReward)
                {
                    // Only the last-hit roll-up carries a callback, and it ends the chain with
                    // StartHitHintAnim.
                    base.StartCoroutine(RewardsScroll(m_rewards[4], m_accessor.m_boss_lastHit, 0, () =>
                        {
                            StartHitHintAnim();
                        }));
                }
                else
                {
                    base.StartCoroutine(RewardsScroll(m_rewards[i], GetBossRewardLabel((EBossType)i)));
                }
                temp -= 50f;
            }
            else
            {
                GUIHelper.ShowActive(GetBossTransform((EBossType)i), false);

                // With no last-hit reward, the hint is shown after the 3 second delay instead.
                if (i == (int)EBossType.lastHitReward)
                {
                    StartCoroutine(HandleDelaySetHitHintAnim());
                }
            }

            // 3 is EBossType.rankReward, so the item award and answer reward are laid out right
            // after the rank row.
            if (i == 3)
            {
                if (award != null)
                {
                    GUIHelper.FormatEquipView(m_accessor.m_boss_itemIcon, award.Cfg, m_accessor.m_boss_itemBG, true);
                    m_accessor.m_boss_itemlevel.text = award.GetLevelString();
                    m_accessor.m_boss_itemCount.text = award.Count.ToString();
                    temp -= 80;
                }
                else
                {
                    GUIHelper.ShowActive(m_accessor.m_boss_rankEquipRoot, false);
                    // With no item award, the equipment root is hidden and the gold row is moved
                    // to 0.
                    m_accessor.m_boss_rankGoldRoot.localPosition = new Vector3(0f, 0, 0);
                }
                if (answerReward == null)
                {
                    GUIHelper.ShowActive(m_accessor.m_boss_answerReward, false);
                }
                else
                {
                    m_accessor.m_boss_answerReward.localPosition = new Vector3(0f, temp, 0);
                    GUIHelper.FormatEquipView(m_accessor.m_boss_answerRewardIcon, answerReward.Cfg, m_accessor.m_boss_answerRewardBg, true);
                    m_accessor.m_boss_answerCountLabel.text = answerReward.Count.ToString();
                    temp -= 80;
                }
            }
        }
    }

    Transform GetBossTransform(EBossType bosstype)
    {
        // Maps each boss reward type to its row root; Size and any other value return null.
        switch (bosstype)
        {
            case EBossType.comtributionReward:
                return m_accessor.m_boss_comtributionRoot;
            case EBossType.dpsExpReward:
                return m_accessor.m_boss_dpsExpRoot;
            case EBossType.dpsReward:
                return m_accessor.m_boss_dpsRoot;
            case EBossType.lastHitReward:
                return m_accessor.m_boss_lastHitRoot;
            case EBossType.rankReward:
                return m_accessor.m_boss_rankRoot;
            default:
                return null;
        }
    }

    UILabel GetBossRewardLabel(EBossType bossType)
    {
        // Maps each boss reward type to the label its roll-up writes; other values return null.
        switch (bossType)
        {
            case EBossType.comtributionReward:
                return m_accessor.m_boss_comtribution;
            case EBossType.dpsExpReward:
                return m_accessor.m_boss_dpsExp;
            case EBossType.dpsReward:
                return m_accessor.m_boss_dpsReward;
            case EBossType.lastHitReward:
                return m_accessor.m_boss_lastHit;
            case EBossType.rankReward:
                return m_accessor.m_boss_rankReward;
            default:
                return null;
        }
    }

    void SetNewPos(Transform font, Transform mine, float offset)
    {
        // Keeps mine's x and z and sets its y to font's y plus offset.
        mine.localPosition = new Vector3(mine.localPosition.x, font.localPosition.y + offset, mine.localPosition.z);
    }

    /// <summary>
    /// Names the two slots used by the qualify mode: coin in 0 and honor in 1.
    /// </summary>
    enum EQualifyType
    {
        Coin,
        Honor,
        Size,
    }

    void SetQualifyWinData(int coin, int honor)
    {
        // Both values roll up at once, and the honor roll-up's callback ends the chain. With an
        // honor of 0 the callback runs at once, so PlayEnd becomes true right away.
        GUISFXHelper.PlaySFXVectory();
        m_rewards = new int[5];
        m_rewards[0] = coin;
        m_rewards[1] = honor;
        GUIHelper.ShowActive(m_accessor.m_qualifyRoot, true);
        StartCoroutine(UpAnimation(false));
        m_accessor.m_q_coin.text = "0";
        m_accessor.m_q_honor.text = "0";
        StartCoroutine(RewardsScroll(m_rewards[0], m_accessor.m_q_coin));
        StartCoroutine(RewardsScroll(m_rewards[1], m_accessor.m_q_honor, 0, () =>
        {
            StartHitHintAnim();
        }));
    }

    void Set1v1WinData(int medal, int intergral, bool win)
    {
        // The victory sound plays only on a win, but the banner animation runs either way, with
        // the sprite chosen below.
        if (win)
        {
            GUISFXHelper.PlaySFXVectory();
        }

        m_accessor.m_animRoot.localPosition = new Vector3(0, -40, 0);
        GUIHelper.ShowActive(m_accessor.m_1v1_Root, true);
        SetVectorSprite(win ? VECTORSPRITENAME : FAILURESPRITENAME);
        StartCoroutine(UpAnimation(false));
        StartCoroutine(Handle1v1DonwAnim(win, medal, intergral));
    }

    IEnumerator Handle1v1DonwAnim(bool win, int medal, int intergral)
    {
        // After 0.3 s both labels are reset to 0. Medal rolls up only when it is non-zero and is
        // hidden otherwise, and the integral roll-up's completion starts the 3 second hint delay.
        yield return new WaitForSeconds(0.3f);

        m_accessor.m_medalLabel.text = "0";
        m_accessor.m_intergralLabel.text = "0";

        if (medal != 0)
        {
            StartCoroutine(RewardsScroll(medal, m_accessor.m_medalLabel));
        }

        if (medal == 0)
        {
            GUIHelper.ShowActive(m_accessor.m_medalRoot, false);
        }

        StartCoroutine(RewardsScroll(intergral, m_accessor.m_intergralLabel, 0, () =>
        {
            StartCoroutine(HandleDelaySetHitHintAnim());
        }));
    }

    void SetLocalPvpFightEnd(UIItem[] items, bool win)
    {
        if (win)
        {
            GUISFXHelper.PlaySFXVectory();
        }
        m_accessor.m_animRoot.localPosition = new Vector3(0, -40, 0);
        GUIHelper.ShowActive(m_accessor.m_1v1_Root, true);
        // Reuses the 1v1 root but hides its medal and integral rows and shows an item list
        // instead.
        GUIHelper.ShowActive(m_accessor.m_medalRoot, false);
        GUIHelper.ShowActive(m_accessor.m_intergralRoot, false);
        GUIHelper.ShowActive(m_accessor.m_localPvpItemEx.transform, true);
        SetVectorSprite(win ? VECTORSPRITENAME : FAILURESPRITENAME);
        StartCoroutine(UpAnimation(false));

        // items and each element must be non-null; entries with a null Cfg are skipped.
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i].Cfg == null)
            {
                continue;
            }

            UIVisitor temp = m_accessor.m_localPvpItemEx.Add(string.Empty, true, false).GetComponent<UIVisitor>();

            GUIHelper.FormatEquipView(temp.sprites[1], items[i].Cfg, temp.sprites[0], true);
            temp.labels[0].text = items[i].Count.ToString();

            // Only equipment shows its level, as "+" followed by the level; other items leave
            // labels[1] blank.
            if (items[i].isEquip())
            {
                temp.labels[1].text = ("+" + items[i].Level.ToString());
            }
            else
            {
                temp.labels[1].text = string.Empty;
            }
            temp.labels[2].text = GUIHelper.GetItemName(items[i].Cfg);
        }

        var grid = m_accessor.m_localPvpItemEx.GetComponent<UIGridCenter>();
        if (grid != null)
        {
            // The grid is repositioned after every item is added, so the list is laid out around
            // the final count.
            grid.Reposition();
        }
        // The hint is shown after the 3 second delay whatever the result.
        StartCoroutine(HandleDelaySetHitHintAnim());
    }

    /// <summary>
    /// Pet reward entries made by HandlePetDownAnim; the next call destroys them, and InitData
    /// clears the list.
    /// </summary>
    List<UIVisitor> _cacheVisitors = new List<UIVisitor>();

    void SetPetWinData(E_DragonSoulType chipType, int chipCount, string indexSprite)
    {

        GUISFXHelper.PlaySFXVectory();
        m_accessor.m_animRoot.localPosition = new Vector3(0, -40, 0);
        // The pet mode hides the stars and the PVE rows and moves the hint and animation roots to
        // its own layout.
        m_accessor.m_hit_Hint_Root.transform.localPosition = new Vector3(0, -98, 0);
        GUIHelper.ShowActive(m_accessor.m_StarRoot_Trans, false);
        GUIHelper.ShowActive(m_accessor.m_downRoot, false);
        GUIHelper.ShowActive(m_accessor.m_petRoot, true);
        // A single chip shifts the reward grid to x 58; two entries are centered at x 0.
        if (chipCount == 1)
        {
            m_accessor.m_petAwardEx.transform.localPosition = new Vector3(58, -124, 0);
        }
        else
        {
            m_accessor.m_petAwardEx.transform.localPosition = new Vector3(0f, -124, 0);
        }
        StartCoroutine(UpAnimation(false));

        StartCoroutine(HandlePetDownAnim(chipType, chipCount, indexSprite));
    }

    IEnumerator HandlePetDownAnim(E_DragonSoulType chipType, int chipCount, string indexSprite)
    {
        // Entries from an earlier call are destroyed first, so repeated events do not stack up
        // rows.
        if (_cacheVisitors.Count > 0)
        {
            for (int i = 0; i < _cacheVisitors.Count; i++)
            {
                if (_cacheVisitors[i] != null)
                {
                    Destroy(_cacheVisitors[i].gameObject);
                }
            }
            _cacheVisitors.Clear();
        }
        // More than one chip makes two entries: the first shows 1 and the second shows chipCount -
        // 1 with sprites[1] enabled. For example, 5 chips show 1 and 4.
        if (chipCount > 1)
        {
            for (int i = 0; i < 2; i++)
            {
                var copyTm = m_accessor.m_petAwardEx.Add("", false, false);
                UIVisitor cVis = copyTm.GetComponent<UIVisitor>();
                cVis.sprites[0].spriteName = PetUI.GetSoulChipSprite(chipType);
                cVis.labels[1].text = indexSprite;
                if (i == 0)
                {
                    cVis.labels[0].text = "1";
                }
                else
                {
                    cVis.labels[0].text = (chipCount - 1).ToString();
                    cVis.sprites[1].enabled = true;
                }
                _cacheVisitors.Add(cVis);
            }
        }
        else
        {
            var copyTm = m_accessor.m_petAwardEx.Add("", false, false);
            UIVisitor cVis = copyTm.GetComponent<UIVisitor>();
            cVis.sprites[0].spriteName = PetUI.GetSoulChipSprite(chipType);
            cVis.labels[0].text = "1";
            cVis.labels[1].text = indexSprite;
            _cacheVisitors.Add(cVis);
        }
        // Waits to the end of the frame so that the new entries exist before the grid is
        // repositioned. After 1 s, a VFX flashes on the count when there is more than one chip.
        yield return new WaitForEndOfFrame();
        m_accessor.m_petAwardEx.Reposition();
        yield return new WaitForSeconds(1f);

        if (chipCount > 1)
        {
            GUIHelper.PlayVFXByName("ui_flash_13", m_accessor.m_petCount.transform, new Vector3(50f, 50f, 50f), Vector3.zero, 2);
        }
        // Unlike the other modes, the pet mode sets PlayEnd right after the flash, with no 3
        // second delay.
        StartHitHintAnim();
    }

    /// <summary>
    /// The coin label of the devil square list, set by PlayDevilAwardAnim; DelaySetUnionBuffEffect
    /// attaches the devil square coin effect to it.
    /// </summary>
    UILabel m_lblDevilCoin;
    void SetDevilSquareAward(int WN, LevelClearingAward[] awards)
    {
        GUISFXHelper.PlaySFXVectory();
        GUIHelper.ShowActive(m_accessor.m_devilSquareRoot, true);
        StartCoroutine(UpAnimation(false));

        // The title is a string table format filled with WN.
        m_accessor.m_devil_Title.text = string.Format(GUIHelper.ParseStringTable(1050506), WN.ToString());

        // A non-null list resets the cursor state and starts a chain that animates one reward at a
        // time; a null list just shows the hint after 3 s.
        if (awards != null)
        {
            devil_halfScreenWidth = Screen.width * 0.5f;
            devil_ori_Y = m_accessor.m_devilS_rewardPro.transform.localPosition.y;
            devilRewards = awards;
            devil_index = 0;
            anim_Index = 0;
            HandlePlayDevileSquareAnim();
        }
        else
        {
            StartCoroutine(HandleDelaySetHitHintAnim());
        }
    }

    /// <summary>
    /// Start x offset for the devil square rows, taken when the event arrives.
    /// </summary>
    float devil_halfScreenWidth;
    float devil_ori_Y;
    /// <summary>
    /// devil_index walks the award array, while anim_Index counts only the rows actually placed.
    /// </summary>
    int devil_index;
    int anim_Index;
    void HandlePlayDevileSquareAnim()
    {
        // Called first by SetDevilSquareAward and then as the completion action of each roll-up.
        // This makes the rewards play one after another, and the delayed hint follows the last
        // one.
        if (devil_index < devilRewards.Length)
        {
            StartCoroutine(PlayDevilSquareAnims());
        }
        else
        {
            StartCoroutine(HandleDelaySetHitHintAnim());
        }
    }

    IEnumerator PlayDevilSquareAnims()
    {
        // A null entry moves the cursor on without using a row slot. For example, with [A, null,
        // B], A is row 0 at y 0 and B is row 1 at y -68.
        if (devilRewards[devil_index] == null)
        {
            devil_index++;
            HandlePlayDevileSquareAnim();
            yield break;
        }

        Logger.Log("PlayDevilSquareAnims");
        PlayDevilAwardAnim(anim_Index, devilRewards[devil_index], GetDevilSquareAwardClone());
        anim_Index++;
        devil_index++;
        yield return new WaitForSeconds(m_dur);
    }

    Transform GetDevilSquareAwardClone()
    {
        // Each reward gets a fresh copy of the row template.
        return Object.Instantiate(m_accessor.m_devilS_rewardPro);
    }

    void PlayDevilAwardAnim(int index, LevelClearingAward award, Transform awardGo)
    {
        // The row is parented under the devil square root's first child, placed 68 lower per
        // index, started at x 310 plus half the screen width, and slid to x 0.
        GUIHelper.ShowActive(awardGo, true);
        var _offset = -68 * index;
        awardGo.parent = m_accessor.m_devilSquareRoot.GetChild(0);
        awardGo.localScale = Vector3.one;
        awardGo.localPosition = new Vector3(310f + devil_halfScreenWidth, _offset, 0f);
        UIVisitor _visitor = awardGo.GetComponent<UIVisitor>();
        if (award.itemID == 65535)//金钱
        {
            m_lblDevilCoin = _visitor.labels[0];
        }
        if (_visitor != null)
        {
            // The icon comes from the item config for the award's itemID. On arrival the roll-up
            // runs with HandlePlayDevileSquareAnim as its action, which starts the next reward.
            ItemConfig itemCfg = ItemConfigManager.Instance().GetItemConfigFromCSV(award.itemID);
            _visitor.sprites[0].spriteName = itemCfg.icon;
            var _tweenPosition = TweenPosition.Begin(awardGo.gameObject, m_dur, new Vector3(0, _offset, 0));
            EventDelegate.Add(_tweenPosition.onFinished, () =>
            {
                StartCoroutine(RewardsScroll(award.reward, _visitor.labels[0], 0, HandlePlayDevileSquareAnim, _visitor.mTrans));
            }, true);
        }
    }

    void SetPVPNoAward()
    {
        // PVP without an award shows no stars or reward rows; it only moves the layout, plays the
        // banner and shows the hint after 3 s.
        GUIHelper.ShowActive(m_accessor.m_StarRoot_Trans, false);
        m_accessor.m_animRoot.localPosition = new Vector3(0, -98, 0);
        m_accessor.m_Up_Root_Trans.localPosition = Up_END_POS;
        m_accessor.m_hit_Hint_Root.transform.localPosition = new Vector3(0, 26, 0);
        StartCoroutine(UpAnimation(false));
        StartCoroutine(HandleDelaySetHitHintAnim());
    }

    IEnumerator HandleDelaySetHitHintAnim()
    {
        // Fixed 3 second wait before the hint shows and clicks start to count.
        yield return new WaitForSeconds(3f);
        StartHitHintAnim();
    }




    /// <summary>
    /// 同盟buff特效
    /// </summary>
    /// <param name="type"></param>
    void SetUnionBuffEffect(EBuffTypeInUnion type, float dur)
    {
        // Subscribed to OnSetUnionBuffEffect and also called from SetLevelClearingDatas; dur is
        // the delay in seconds before the effect is attached.
        StartCoroutine(DelaySetUnionBuffEffect(type, dur));
    }

    /// <summary>
    /// 延时设置同盟特效
    /// </summary>
    /// <param name="type"></param>
    /// <param name="dur"></param>
    /// <returns></returns>
    IEnumerator DelaySetUnionBuffEffect(EBuffTypeInUnion type, float dur)
    {
        // After the delay, the effect is attached to the label that matches the buff type; types
        // outside these five cases do nothing.
        yield return new WaitForSeconds(dur);
        switch (type)
        {
            case EBuffTypeInUnion.EBuffType_WorldBossCopy_COIN:
                //金币
                UnionBuffEffectCreate.Create(type, m_accessor.m_boss_dpsReward);
                break;
            case EBuffTypeInUnion.EBuffType_WorldBossCopy_EXP:
                //经验
                UnionBuffEffectCreate.Create(type, m_accessor.m_boss_dpsExp);
                break;
            case EBuffTypeInUnion.EBuffType_DevilSquare_Coin:
                //金币//恶魔广场
                UnionBuffEffectCreate.Create(type, m_lblDevilCoin);
                break;
            case EBuffTypeInUnion.EBuffType_TeamCopy_COIN:
                //金币//关卡
                UnionBuffEffectCreate.Create(type, m_accessor.m_rewards_coin_label);
                break;
            case EBuffTypeInUnion.EBuffType_TeamCopy_EXP:
                //经验//关卡
                UnionBuffEffectCreate.Create(type, m_accessor.m_rewards_exp_label);
                break;
        }
    }

    void GetRewardBtnOnClick()
    {
        // Requests the rewards directly, without the PlayEnd check that OnModalClick makes.
        GUIGlobalEventHandler.Instance().LevelClearingGetRewards();
    }
}
