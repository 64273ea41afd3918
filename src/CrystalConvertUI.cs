/*
 * Drives the crystal conversion menu. On init it resolves the accessor, hides the row template and
 * the result panel, and subscribes to two global events; on destroy it removes those same
 * handlers. The info event fills the cost and gain labels and enables the convert button only when
 * a conversion is available. The result event shows the panel and starts a coroutine that adds one
 * row per result entry, 0.2 seconds apart. The button click sends the request through the global
 * event handler, and both close handlers exit through the manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class CrystalConvertUI : UILogicBase<CrystalConvertUI>
{
    private CrystalConvertAccessor _accessor;


    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        if (_accessor == null)
            _accessor = uiCtrlObj.GetComponent<CrystalConvertAccessor>();

        // The template stays hidden and is used only as the source for clones, because
        // InitTemplate activates each copy it makes.
        GUIHelper.ShowActive(_accessor.template.transform, false);
        GUIHelper.ShowActive(_accessor.ShowInfo.transform, false);
        // Each handler added here must be removed in DestroyMenuProc, which undoes these two
        // subscriptions.
        GUIGlobalEvent.Instance().OnCrystalConvertInfoToUIDelegate+=OnBasicInfo;
        GUIGlobalEvent.Instance().OnCrystalConvertRstDelegate+=OnConvertRst;

    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnCrystalConvertInfoToUIDelegate -= OnBasicInfo;
        GUIGlobalEvent.Instance().OnCrystalConvertRstDelegate -= OnConvertRst;
        base.DestroyMenuProc();
    }

    private void OnBasicInfo(GCGetBlueBuyRedCrystalInfoRst info)
    {
        if (_accessor == null)
            return;
        // A zero attID counts as "nothing to convert": the labels are cleared, a fallback text is
        // shown and the button is disabled.
        if (info.attID != 0)
        {
            _accessor.GemLabel.text = info.costBlueCrystal.ToString();
            _accessor.GoldLabl.text = info.willGetRedCrystal.ToString();
            // The table string receives the cost and then the gain as its two format arguments.
            _accessor.DesLabel.text = string.Format(GUIHelper.ParseStringTable(1050478), info.costBlueCrystal, info.willGetRedCrystal);
            _accessor.ConvertButton.isEnabled = true;
        }
        else
        {
            _accessor.GemLabel.text = string.Empty;
            _accessor.GoldLabl.text = string.Empty;
            _accessor.DesLabel.text = GUIHelper.ParseStringTable(1050479);
            _accessor.ConvertButton.isEnabled = false;
        }

    }

    private void OnConvertRst(List<GCBlueBuyRedCrystalRst> obj)
    {
        // With a null or empty result list the panel stays hidden and no coroutine starts.
        if (obj == null || obj.Count == 0)
            return;
        GUIHelper.ShowActive(_accessor.ShowInfo, true);
        StartCoroutine(DisplayGoodView(obj));
    }

    IEnumerator DisplayGoodView(List<GCBlueBuyRedCrystalRst> obj)
    {
        // A single WaitForSeconds instance is reused as the pause after every row.
        WaitForSeconds delta = new WaitForSeconds(0.2f);
        UIScrollView scrollView = _accessor.Parent.GetComponent<UIScrollView>();
        // Without a UIScrollView on Parent the coroutine ends and no rows are added.
        if (scrollView == null)
            yield break;
        for (int i = 0; i < obj.Count; i++)
        {
            // If InitTemplate returns null, that entry is skipped with no sound and no delay.
            GoldenHandTemplate mono = _accessor.InitTemplate();
            if (mono != null)
            {
                GUISFXHelper.PlaySFX(E_SfxType.chushou);
                mono.goldLabel.text = obj[i].getRedCrystal.ToString();
                mono.gemLabel.text = obj[i].costBlueCrystal.ToString();
                // The grid is repositioned after each clone, so the new row is laid out before the
                // scroll view is adjusted and the next 0.2 s pause begins.
                UIGrid grid = _accessor.Parent.GetComponent<UIGrid>();
                if (grid != null)
                {
                    grid.Reposition();
                } 
                bool restrict = scrollView.KengDieRestrictVertical();
                yield return delta;
            }
        }
    }
    private void ConvertBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().SetCrystalConvertRequest();
    }

    private void TeshuCloseOnClick()
    {
        CrystalConvertManager.Instance().OnExit();
    }
    private void CloseOnClick()
    {
        CrystalConvertManager.Instance().OnExit();
    }

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuCrystalConvert; }
    }
}
