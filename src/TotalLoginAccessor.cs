using UnityEngine;

/// <summary>
/// The widgets of the login gift screen's view (TotalLoginUI): the day strip and its progress bar,
/// the chosen day's reward cells and texts, the claim button and the model preview.
/// </summary>
public class TotalLoginAccessor : UIAccessorBase
{
    public TotalLoginUpItem[] UpItems;
    public UISlider m_slider;
    public TotalLoginDownItem[] DownItems;
    public UILabel LoginDesLabel;
    public UILabel GiftDesLabel;
    public UIButton GetButton;
    public GameObject TipRoot;

    [Header("Model preview")]
    public UIModleView ModelRoot;
    public GameObject ModelBackGround;
    public GameObject OneDay;
    public GameObject FourDay;
    public GameObject ShiPinBox;

    /// <summary>
    /// How far along the days the progress bar stands (0 .. 1).
    /// </summary>
    public float sliderValue
    {
        get { return m_slider.value; }
        set { m_slider.value = value; }
    }
}
