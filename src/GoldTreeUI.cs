/*
 * Drives the gold tree menu. Init subscribes to the basic-info and success events and spawns a
 * star effect; destroy unsubscribes. Basic info switches between the available and unavailable
 * views and fills the cost, reward-range and remaining-time labels. It enables the get button only
 * within the inclusive start-to-end window, then fills the record rows. The button sends a click
 * event through the global handler, and the success event plays the tree clips, a flash effect and
 * a sound.
 */
using UnityEngine;

public class GoldTreeUI : UILogicBase<GoldTreeUI>
{

    private GoldTreeAccessor _accessor;

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        if (_accessor == null)
            _accessor = uiCtrlObj.GetComponent<GoldTreeAccessor>();
        GUIGlobalEvent.Instance().OnGoldTreeBasicInfoToUIDeleagate += OnGoldTreeBasicInfoToUI;
        GUIGlobalEvent.Instance().OnGoldTreeSuccessAnimationDelegate += PlaySuccessAnimation;
        // Init runs after the accessor is resolved, because it parents its effect under the
        // accessor's transform.
        Init();
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnGoldTreeBasicInfoToUIDeleagate -= OnGoldTreeBasicInfoToUI;
        GUIGlobalEvent.Instance().OnGoldTreeSuccessAnimationDelegate -= PlaySuccessAnimation;
        base.DestroyMenuProc();
    }

    void OnGoldTreeBasicInfoToUI(GCMobileGetGoldTreeInfoRst basicInfo)
    {
        if (_accessor == null)
            return;
        // A zero goldTreeID takes the unavailable branch, which disables the button and clears the
        // time label.
        if (basicInfo.goldTreeID != 0)
        {
            _accessor.Canbe.SetActive(true);
            _accessor.NotCanbe.SetActive(false);
            ItemConfig costItem = ItemConfigManager.Instance().GetItemConfigFromCSV(basicInfo.costItemID);
            // A missing cost or reward config returns early, leaving the button state, time label
            // and record rows untouched.
            if (costItem == null)
                return;
            _accessor.CostSprite.spriteName = costItem.icon;
            _accessor.CostLabel.text = basicInfo.costItemNum.ToString();
            ItemConfig getItem = ItemConfigManager.Instance().GetItemConfigFromCSV(basicInfo.getItemID);
            if (getItem == null)
                return;
            string getStr = string.Empty;
            // Only these two reward IDs produce a glyph token; any other ID leaves GetLabel empty.
            if (basicInfo.getItemID == 65534u)
            {
                getStr = "\\ue999";
            }
            else if (basicInfo.getItemID == 65529u)
            {
                getStr = "\\ue998";
            }
            if (string.IsNullOrEmpty(getStr))
            {
                _accessor.GetLabel.text = string.Empty;
            }
            else
            {
                _accessor.GetLabel.text = string.Format(GUIHelper.ParseStringTable(1050480), getStr, basicInfo.getItemNumMin, basicInfo.getItemNumMax);
            }
            bool result = IsInActivityTime(basicInfo.startTime, basicInfo.endTime);
            _accessor.GetButton.isEnabled = result;
            if (result)
            {
                // -- 如果活动在进行中

                System.TimeSpan timeSpan = Helper.StandardTimeToDateTime(basicInfo.endTime) - GameInfo.Instance().CurrentTime;
                // Day, hour and minute parts are appended only when positive. For example, 1 day
                // and 30 minutes left gives prefix + "1" + day text + "30" + minute text. Seconds
                // are dropped, so with under a minute left only the prefix shows.
                string leftStr = GUIHelper.ParseStringTable(1050481);
                if (timeSpan.Days > 0)
                    leftStr += timeSpan.Days + GUIHelper.ParseStringTable(1050206);
                if (timeSpan.Hours > 0)
                    leftStr += timeSpan.Hours + GUIHelper.ParseStringTable(1050482);
                if (timeSpan.Minutes > 0)
                    leftStr += timeSpan.Minutes + GUIHelper.ParseStringTable(1050483);
                _accessor.LeftTimeLabel.text = leftStr;
            }
            else
            {
                _accessor.LeftTimeLabel.text = GUIHelper.ParseStringTable(1050484);
            }
        }
        else
        {
            _accessor.Canbe.SetActive(false);
            _accessor.NotCanbe.SetActive(true);
            _accessor.GetButton.isEnabled = false;
            _accessor.GetLabel.text = GUIHelper.ParseStringTable(1050485);
            _accessor.LeftTimeLabel.text = string.Empty;
        }

        // All rows are cleared first, so rows past the record count, or rows whose record has no
        // roleName, stay blank.
        if (_accessor.rightItems != null)
        {
            for (int i = 0; i < _accessor.rightItems.Count; i++)
            {
                GoldTreeRightItemMono mono = _accessor.rightItems[i];
                if (mono != null)
                {
                    mono.NameLabel.text = string.Empty;
                    mono.TextLabel.text = string.Empty;
                    mono.GemLabel.text = string.Empty;
                }
            }
            for (int i = 0; i < _accessor.rightItems.Count; i++)
            {
                if (i < basicInfo.records.Length && basicInfo.records[i] != null && !string.IsNullOrEmpty(basicInfo.records[i].roleName))
                {
                    GoldTreeRightItemMono mono = _accessor.rightItems[i];
                    if (mono != null)
                    {
                        mono.NameLabel.text = basicInfo.records[i].roleName + GUIHelper.ParseStringTable(1050486);
                        mono.TextLabel.text = string.Empty;
                        string temp = string.Empty;
                        if (basicInfo.records[i].getItemID == 65534u)
                        {
                            temp = "\\ue999";
                        }
                        else if (basicInfo.records[i].getItemID == 65529u)
                        {
                            temp = "\\ue998";
                        }
                        // Each part is wrapped in an NGUI colour tag closed by "[-]", followed by
                        // the glyph token. The result is the cost part, then the table separator,
                        // then the gain part.
                        string str = GetColor(basicInfo.records[i].costItemNum) + basicInfo.records[i].costItemNum + "[-]" + temp;
                        str += GUIHelper.ParseStringTable(1050487) + GetColor(basicInfo.records[i].getItemNum) + basicInfo.records[i].getItemNum + "[-]" + temp;
                        mono.GemLabel.text = str;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Picks a colour tag by amount: 0–400, 401–999, 1000–3000, or above 3000. For example, 1500
    /// gets the third tag.
    /// </summary>
    public string GetColor(uint count)
    {
        if (count >= 0 && count <= 400)
        {
            return "[2fff2d]";
        }
        else if (count >= 401 && count <= 999)
        {
            return "[2fa0ff]";
        }
        else if (count >= 1000 && count <= 3000)
        {
            return "[7901ff]";
        }
        else if (count > 3000)
        {
            return "[ff9501]";
        }
        return "[ffffff]";
    }

    private void CloseOnClick()
    {
        GoldTreeManager.Instance().OnExit();
    }
    private void GetButtonOnClick()
    {
        GUIGlobalEventHandler.Instance().SetGoldTreeClickEvent();
    }

    void Init()
    {
        // Places the star effect at a fixed offset under the accessor, scaled by 120.
        GameObject fx = GUIHelper.PlayVFXByName("ui_star01", _accessor.transform, Vector3.one * 120, new Vector3(-101.73f, 117.2f, 0), 0);
    }

    void PlaySuccessAnimation()
    {
        if (_accessor != null && _accessor.animation != null)
        {
            // A zero-length crossfade with StopAll starts "GoldTree" at once. The queued idle clip
            // with CompleteOthers begins only after it finishes.
            _accessor.animation.CrossFade("GoldTree", 0f, PlayMode.StopAll);
            _accessor.animation.CrossFadeQueued("GoldTree_idle", 0f, QueueMode.CompleteOthers);
            // The flash is then moved to a fixed local offset that differs from the Vector3.zero
            // passed in.
            GameObject fx = GUIHelper.PlayVFXByName("ui_flash_17", _accessor.transform, Vector3.one * 250, Vector3.zero, 0);
            fx.transform.localPosition = new Vector3(-110, 90, 0);
            GUISFXHelper.PlaySFX(E_SfxType.yaoqianshu);
        }
    }

    /// <summary>
    /// Both times are cast to uint before conversion. The window includes both its start and its
    /// end.
    /// </summary>
    bool IsInActivityTime(ulong ustartTime, ulong uendTime)
    {
        System.DateTime endTime = Helper.StandardTimeToDateTime((uint)uendTime);
        System.DateTime startTime = Helper.StandardTimeToDateTime((uint)ustartTime);
        System.DateTime now = GameInfo.Instance().CurrentTime;
        return (now >= startTime) && (now <= endTime);
    }

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuGoldTree; }
    }
}
