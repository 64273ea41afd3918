/*
 * Shows an integer as a row of digit sprites. It reuses the object's existing child sprites first
 * and clones the hidden template only when more digits are needed.
 */
using UnityEngine;

/// <summary>
/// A number drawn with a sprite per digit (m_prefix + digit), made from the digit template and laid
/// out m_space apart.
/// </summary>
public class UIPictureNumber : MonoBehaviour
{
    public UISprite m_template;
    public string m_prefix = string.Empty;
    public float m_space = 30f;

    public void RefreshNumList(int num)
    {
        // A negative number yields a '-' character here, so that sprite's name becomes m_prefix +
        // "-".
        string digits = num.ToString();
        m_template.gameObject.SetActive(false);
        int i = 0;
        foreach (Transform child in transform)
        {
            if (child != m_template.transform)
            {
                // Children beyond the digit count are hidden, not destroyed, so they stay
                // available for a longer number later.
                child.gameObject.SetActive(i < digits.Length);
                if (i < digits.Length)
                {
                    SetDigit(child.GetComponent<UISprite>(), i, digits[i]);
                }
                i++;
            }
        }
        for (; i < digits.Length; i++)
        {
            GameObject go = NGUITools.AddChild(gameObject, m_template.gameObject);
            go.SetActive(true);
            SetDigit(go.GetComponent<UISprite>(), i, digits[i]);
        }
    }

    private void SetDigit(UISprite sprite, int index, char digit)
    {
        sprite.spriteName = m_prefix + digit;
        // With the default m_space of 30, the third digit (index 2) sits at x = 60.
        sprite.transform.localPosition = new Vector3(index * m_space, 0f, 0f);
    }
}
