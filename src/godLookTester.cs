/********************************************************************
	purpose:	上帝视角，预览动画效果
*********************************************************************/
using System;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// On Start, fetches GodLookCamera and MUPhoneInput from the main camera object and switches the
/// camera to free mode with fixed focus limits.
/// </summary>
public class godLookTester : MonoBehaviour
{
    private GodLookCamera godLookCamera;               // 镜头引用
    private MUPhoneInput phoneInput = null;
    
    void Start()
    {
        Transform trans = Camera.main.transform;
        if (trans != null)
        {
            if (godLookCamera == null)
            {
                godLookCamera = trans.gameObject.MUGetComponent<GodLookCamera>();
            }
            if (phoneInput == null)
            {
                phoneInput = trans.gameObject.MUGetComponent<MUPhoneInput>();
            }

            EnterToGodLook();
        }
    }

    public void EnterToGodLook()
    {
        // Does nothing unless both components were found.
        if (phoneInput && godLookCamera)
        {
            godLookCamera.ToFreeMode(new Vector2(0.0f, 200.0f), 1.0f);

            GodLookParms parms = new GodLookParms();
            // Focus limits are set after entering free mode: X runs from -15 to 40 and Y from 135
            // to 190.
            parms.m_focusXLimitMin = -15;
            parms.m_focusXLimitMax = 40;
            parms.m_focusYLimitMin = 135;
            parms.m_focusYLimitMax = 190;

            godLookCamera.SetParms(parms);
        }
    }
}
