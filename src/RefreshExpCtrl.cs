using UnityEngine;

/// <summary>
/// An experience bar: the bar's fill and the "exp/max" text, with a pulse of the text when
/// experience was just added.
/// </summary>
public class RefreshExpCtrl : MonoBehaviour
{
    public UIProgressBar m_bar;
    public UILabel m_label;

    public void RefreshExp(int curExp, int maxExp, bool showAddExpEffect)
    {
        m_bar.value = maxExp > 0 ? (float)curExp / maxExp : 0f;
        m_label.text = curExp + "/" + maxExp;
        if (showAddExpEffect)
        {
            TweenScale.Begin(m_label.gameObject, 0.3f, Vector3.one).from = Vector3.one * 1.5f;
        }
    }
}
