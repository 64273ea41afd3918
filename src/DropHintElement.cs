/*
 * Fills a drop hint that follows a world target through the UI camera. Equipment text is colored
 * by quality and all other text is white, and the background sprite is fitted to the label.
 */
using UnityEngine;

public class DropHintElement : MonoBehaviour
{
    public UIFollowTarget m_UIFollowTarget;

    public UILabel m_Label;
    public UISprite m_bg;

    public void SetCameras(Camera gameCamera, Camera uiCamera, Transform target,bool isEquipment,E_UI_ITEMS_QUALITY quality, string msg)
    {
        m_UIFollowTarget.gameCamera = gameCamera;
        m_UIFollowTarget.uiCamera = uiCamera;
        m_UIFollowTarget.target = target;
        m_Label.color = isEquipment? GUIHelper.GetQulityEquipColor((int)quality):Color.white;
        m_Label.text = msg;

        GUIHelper.AdaptionByLabel(Vector3.zero ,m_bg,m_Label,10,10);
    }
}
