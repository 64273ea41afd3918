/*
 * Holds references to the smash-glass overlay's blood effect, curve animation and stretch.
 */
using UnityEngine;

public class SmashGlassAccessor : UIAccessorBase
{
    public Transform m_bloodVFX;
    public NcCurveAnimation m_NCA;
    public UIStretch m_NcStretch;
}
