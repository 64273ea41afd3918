using UnityEngine;

/// <summary>
/// The opening of a daily-task chest: the chest's items pop up in a grid, made from the item
/// template (a UIVisitor: icon, quality frame, count); a tap closes it.
/// </summary>
public class OpenAwardBoxAnim : MonoBehaviour
{
    public UIGrid m_itemGrid;
    public GameObject m_itemTemplate;
    public float m_popDur = 0.3f;

    public void Play(QTELateUI.ItemData[] datas)
    {
        gameObject.SetActive(true);
        GUIHelper.ShowItemDatas(m_itemGrid, m_itemTemplate, datas);
        TweenScale.Begin(m_itemGrid.gameObject, m_popDur, Vector3.one).from = Vector3.zero;
    }

    private void OnClick()
    {
        gameObject.SetActive(false);
    }
}
