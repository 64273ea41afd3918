using UnityEngine;

/// <summary>
/// The union screen's join page: a page of unions and the buttons to the page before and after.
/// </summary>
public class UnionJionCom : MonoBehaviour
{
    public UITableEX m_joinUnionsEX;
    public UIScrollView m_ScrollView;
    public UIButton m_TransFontUnionInfo;
    public UIButton m_TransBackUnionInfo;
}
