/*
 * Holds the scene references for the crystal conversion popup and plays its open animation on
 * Start. It also builds result rows by cloning the template under Parent.
 */
using UnityEngine;

public class CrystalConvertAccessor : UIAccessorBase
{
    public Transform ShowInfo;
    public Transform Parent;
    public GameObject template;
    public UILabel GemLabel;
    public UILabel GoldLabl;
    public UILabel DesLabel;
    public UILabel VipDesLabel;
    public UIButton ConvertButton;
    public PopupUIAnim m_RootAnim;
    void Start()
    {
        if (m_RootAnim != null)
        {
            m_RootAnim.PlayAnim(0f);
        }
    }

    /// <summary>
    /// Clones the template, activates it and parents it under Parent with an identity local
    /// transform. Returns null if the template is unset or the clone has no GoldenHandTemplate
    /// component.
    /// </summary>
    public GoldenHandTemplate InitTemplate()
    {
        if (template == null)
            return null;
        GameObject obj = Instantiate(template);
        if (obj != null)
        {
            obj.SetActive(true);
            obj.transform.parent = Parent;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.localScale = Vector3.one;
            GoldenHandTemplate mono = obj.GetComponent<GoldenHandTemplate>();
            if (mono != null)
            {
                return mono;
            }
        }
        return null;
    }

}
