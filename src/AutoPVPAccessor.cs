/*
 * Holds the scene references for the automatic PVP intro: each side's root, name, portrait and hit
 * portrait with scale and rotation tweens, plus the VS objects, fade panel and rock curve.
 */
using UnityEngine;

public class AutoPVPAccessor : UIAccessorBase
{
    public Transform m_leftplayerRoot;
    public Transform m_rightplayerRoot;
    public Transform m_vsRoot;
    public Transform m_vsFVX;
    public UIPanel m_alphaPanel;
    public Transform m_whiteFading;
    public UILabel m_leftName;
    public UILabel m_rightName;
    public UISprite m_leftIcon;
    public UISprite m_rightIcon;
    public UISprite m_leftHitIcon;
    public UISprite m_rightHitIcon;
    public TweenRotation m_leftTR;
    public TweenRotation m_rightTR;
    public TweenScale m_leftplayerHit;
    public TweenScale m_rightplayerHit;
    public AnimationCurve m_rockCurve = new AnimationCurve();
}
