using System.Collections;
using UnityEngine;

/// <summary>
/// A full-screen colour over the game: fades to black or white and back (FadeOutIn), or flashes
/// white (Flickering). It closes itself when the effect ends.
/// </summary>
public class FadingUI : UILogicBase<FadingUI>
{
    private FadingAccessor m_accessor;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuFading; }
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
        m_accessor = uiCtrlObj.GetComponent<FadingAccessor>();
    }

    /// <summary>
    /// The screen goes to the colour in fadeOutTime seconds, stays stayTime seconds and comes back
    /// in fadeInTime seconds.
    /// </summary>
    public void FadeOutIn(bool black, float fadeOutTime, float fadeInTime, float stayTime)
    {
        if (!Begin(black ? Color.black : Color.white))
        {
            return;
        }
        StartCoroutine(FadeOutInProc(fadeOutTime, fadeInTime, stayTime));
    }

    /// <summary>
    /// The screen shows white for onTime seconds then clear for offTime seconds, count times.
    /// </summary>
    public void Flickering(float onTime, float offTime, int count)
    {
        if (!Begin(Color.white))
        {
            return;
        }
        StartCoroutine(FlickeringProc(onTime, offTime, count));
    }

    private bool Begin(Color color)
    {
        StopAllCoroutines();
        Show();
        if (!IsShow)
        {
            return false;
        }
        m_accessor.m_Mask.color = color;
        m_accessor.m_Mask.alpha = 0f;
        return true;
    }

    private IEnumerator FadeOutInProc(float fadeOutTime, float fadeInTime, float stayTime)
    {
        yield return StartCoroutine(FadeTo(1f, fadeOutTime));
        yield return new WaitForSeconds(stayTime);
        yield return StartCoroutine(FadeTo(0f, fadeInTime));
        Hide(true);
    }

    private IEnumerator FlickeringProc(float onTime, float offTime, int count)
    {
        for (int i = 0; i < count; i++)
        {
            m_accessor.m_Mask.alpha = 1f;
            yield return new WaitForSeconds(onTime);
            m_accessor.m_Mask.alpha = 0f;
            yield return new WaitForSeconds(offTime);
        }
        Hide(true);
    }

    private IEnumerator FadeTo(float alpha, float duration)
    {
        float from = m_accessor.m_Mask.alpha;
        for (float t = 0f; t < duration; t += Time.deltaTime)
        {
            m_accessor.m_Mask.alpha = Mathf.Lerp(from, alpha, t / duration);
            yield return null;
        }
        m_accessor.m_Mask.alpha = alpha;
    }
}
