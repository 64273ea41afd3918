// FXMaker stand-in: NcCurveAnimation, an effect's curve animation. Effects stay blank; it holds its
// duration.
using UnityEngine;

public class NcCurveAnimation : MonoBehaviour
{
    public float m_fDurationTime;
}
