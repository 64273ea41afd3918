/*
 * Data holders for a popup: sign, button and content titles, a content list with three slots by
 * default, and a texture keyed by ID.
 */
using UnityEngine;

// POPUP

public class PopupData
{
    public E_POPUP_PROMOTION_SIGN            m_sign;
    public string                            m_btnTitle;
    public string                            m_contentTitle;
    public string[]                          m_contentList = new string[3];
}

public class PopupDataTexture
{
    public int                               m_ID;
    public Texture2D                         m_texture;
}
