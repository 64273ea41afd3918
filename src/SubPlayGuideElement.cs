using UnityEngine;

/// <summary>
/// One help sub entry: an explanation label, a background sized to that label, and a table of link
/// buttons.
/// </summary>
public class SubPlayGuideElement : MonoBehaviour 
{
    //bkg
    public UISprite m_bkge;
    //btn table nex
    public UITableEX m_btnEx;
    public UILabel   m_explain;
}
