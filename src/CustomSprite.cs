using UnityEngine;

/// <summary>
/// One sprite of a CustomDrawCall: the atlas sprite it shows, its size and pivot, its colour and
/// alpha, and how much of its width it fills (a slider's bar).
/// </summary>
public class CustomSprite : MonoBehaviour
{
    public MeshRenderer meshRender;
    public string spriteName;
    public UIWidget.Pivot pivot = UIWidget.Pivot.Center;
    public int width;
    public int height;

    private Color m_Color = Color.white;

    /// <summary>
    /// Share of the width drawn, 0 to 1 (the bar of an HP slider).
    /// </summary>
    public float fillAmount = 1.0f;

    public Color color
    {
        get { return m_Color; }
        set
        {
            m_Color = value;
            if (meshRender != null)
            {
                meshRender.material.color = value;
            }
        }
    }

    public float alpha
    {
        get { return m_Color.a; }
        set
        {
            Color c = m_Color;
            c.a = value;
            color = c;
        }
    }

    public void SetSprite(UIWidget.Pivot ePivot, string strSprite, int iWidth, int iHeight)
    {
        pivot = ePivot;
        spriteName = strSprite;
        width = iWidth;
        height = iHeight;
    }
}
