using UnityEngine;

/// <summary>
/// The loading screen over everything: while a level loads it shows the pack loader's progress;
/// while a screen waits for its data (E_LOADING_TYPE.UI) it only blocks. Each showing starts as a
/// level load.
/// </summary>
public class LoadingUI : UILogicBase<LoadingUI>
{
    public enum E_LOADING_TYPE
    {
        LEVEL,
        UI,
    }

    private LoadingAccessor m_accessor;
    private E_LOADING_TYPE m_loadingType;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuLoading; }
    }

    protected override bool NeedInUIList
    {
        get { return false; }
    }

    public E_LOADING_TYPE LoadingType
    {
        get { return m_loadingType; }
        set
        {
            m_loadingType = value;
            GUIHelper.ShowActive(m_accessor.m_Slider.transform, value == E_LOADING_TYPE.LEVEL);
        }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<LoadingAccessor>();
        GUIGlobalEvent.Instance().OnRefreshLoadingSlider += RefreshLoadingSlider;
        OnShowActive();
    }

    protected override void OnShowActive()
    {
        LoadingType = E_LOADING_TYPE.LEVEL;
        m_accessor.m_Slider.value = 0f;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnRefreshLoadingSlider -= RefreshLoadingSlider;
        base.DestroyMenuProc();
    }

    private void RefreshLoadingSlider(float percent)
    {
        m_accessor.m_Slider.value = percent;
    }
}
