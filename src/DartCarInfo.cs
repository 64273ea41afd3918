/*
 * Drives the widget for one escort cart. setCarinfo copies the cart and guardian data into fields
 * and widgets, setState switches the war and protect indicators, and Update moves the slider on
 * this object as a time ratio. Two sliders are involved: m_CarHP shows life, and the slider on
 * this object shows m_currTime over m_Duration. Update does nothing until setCarinfo has set a
 * positive duration, and it stops once life reaches zero.
 */
using System;
using UnityEngine;

public class DartCarInfo : UIVisitor
{
    public UISlider m_CarHP;
    public GameObject m_warStateGo;
    public GameObject m_ProtectStateGo;
    public GameObject m_eventclickGo;
    /// <summary>
    /// Private and set only by setCarinfo, so the time slider stays still until that call supplies
    /// a positive value.
    /// </summary>
    private float m_Duration;
    public float m_currTime;
    public uint m_EscortID;
    public int m_Carquality;
    public UInt64 m_GuardianRoleID;
    public string m_GuardianName;
    public string m_GuardianUnion;
    public int m_GuardianLevel;
    public uint m_GuardianFighting;
    public uint m_vipLevel;
    public float m_currlife;
    public int m_DartCarState;
    public float m_fulllife;

    #region unity actions
    void Update()
    {
        if (m_CarHP.value > 0 && m_Duration > 0)
        {
            m_currTime += Time.deltaTime;
            // Elapsed time over the total, e.g. 150 of 600 seconds gives 0.25.
            gameObject.GetComponent<UISlider>().value = m_currTime / m_Duration;

            if (gameObject.GetComponent<UISlider>().value == 1f)
            {
                // Writes state 3 directly instead of calling setState, so the indicator objects
                // keep whatever setState last showed.
                m_DartCarState = 3;
            }
        }
    }
    #endregion
    #region compents operations
    public void setlife(float life)
    {
        m_currlife = life;
        // For example, 300 of 1200 life gives 0.25. m_fulllife must already be set by setCarinfo.
        m_CarHP.value = m_currlife / m_fulllife;
    }
    /// <summary>
    /// State 2 shows only the protect object, state 1 shows only the war object, and any other
    /// value hides both.
    /// </summary>
    public void setState(int state)
    {
        m_DartCarState = state;
        if (state == 2)
        {
            GUIHelper.ShowActive(m_warStateGo.transform, false);
            GUIHelper.ShowActive(m_ProtectStateGo.transform, true);
        }
        else if (state == 1)
        {
            GUIHelper.ShowActive(m_warStateGo.transform, true);
            GUIHelper.ShowActive(m_ProtectStateGo.transform, false);
        }
        else
        {
            GUIHelper.ShowActive(m_warStateGo.transform, false);
            GUIHelper.ShowActive(m_ProtectStateGo.transform, false);
        }
    }
    public void setCarinfo(uint EscortID, int quality, float curlefttime, float Dur, UInt64 roleid, string rolename, string roleUnion, uint curlife, uint fulllife, int state,int roleLevel,uint roleFighting, uint roleviplevel)
    {
        m_EscortID = EscortID;
        m_fulllife = fulllife;
        m_Carquality = quality;
        m_Duration = Dur;
        m_currTime = curlefttime;
        m_GuardianRoleID = roleid;
        m_GuardianName = rolename;
        m_GuardianUnion = roleUnion;
        m_currlife = curlife;
        m_DartCarState = state;
        m_GuardianLevel = roleLevel;
        m_GuardianFighting = roleFighting;
        m_vipLevel=roleviplevel;
        // The cart animation's sprite prefix is built from the quality number.
        UISpriteAnimation m_DartCarSprite = sprites[0].gameObject.GetComponent<UISpriteAnimation>();
        if(m_DartCarSprite!=null)
        {
            m_DartCarSprite.namePrefix=string.Format("yayun{0}",quality);
        }
        labels[0].text=rolename;
        labels[1].text=roleUnion;
        // The cast makes this a float division, so 300 of 1200 gives 0.25 and not 0.
        m_CarHP.value = curlife / (float)fulllife;
        gameObject.GetComponent<UISlider>().value = m_currTime / m_Duration;

        // Called last so the indicators match the state that was just stored.
        setState(m_DartCarState);

    }
    #endregion       
}
