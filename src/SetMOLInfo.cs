/*
 * Binds one recharge option's config row to a grid entry: SetInfo stores the row's ID and copies
 * its diamond, money and description texts onto whichever labels are assigned. A null config is
 * only logged, and the previous ID and texts stay.
 */
using UnityEngine;
using Msg.ClientMessage;

public class SetMOLInfo : MonoBehaviour
{
    public UILabel m_Num;
    public UILabel Money;
    public UILabel MOLDesInfo;
    public GameObject ItemButton;

    public int ID
    {
        get;
        set;
    }

    public void SetInfo(MOLPayConfig mMOLPayConfig)
    {
        if (mMOLPayConfig == null)
        {
            Logger.Log("mMOLPayConfig 为 null!");
            return;
        }
        ID = mMOLPayConfig.ID;
        if (m_Num != null)
        {
            m_Num.text = mMOLPayConfig.Diamonds;
        }
        if (Money != null)
        {
            Money.text = mMOLPayConfig.Money;
        }
        if (MOLDesInfo != null)
        {
            MOLDesInfo.text = mMOLPayConfig.DesCount;
        }

    }
}
