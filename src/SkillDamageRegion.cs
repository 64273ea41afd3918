/*
 * Hit regions for skill damage: each shape stores a centre and forward direction and answers
 * whether a defender's hurt circle (HurtPoint, HurtRadius) overlaps it in the horizontal plane.
 * Fans test round bodies by distance and angle, and square bodies by splitting the fan into rays
 * every 15° and checking them against the body's axis-aligned square with a 3×3 area grid.
 * Rectangles project the target onto their right and forward axes. A defender with HurtRadius 0 is
 * never hit by either shape.
 */
using UnityEngine;

public abstract class SkillDamageRegion
{
    public Vector3 m_Center;
    public Vector3 m_Forward;

    // 判定
    public abstract bool IsIn(Actor a);
}

// 扇形
public class SkillDamageRegionFan : SkillDamageRegion
{
    public float m_fRadius;
    public float m_fAngle;

    public SkillDamageRegionFan(Vector3 center, Vector3 forward, float fRadius, float fAngle)
    {
        this.m_Center = center;
        this.m_Forward = forward;
        this.m_fRadius = fRadius;
        this.m_fAngle = fAngle;
    }

    /// <summary>
    /// Shared by all fans and rebuilt on each square-body check; the 25 slots hold the start point
    /// plus up to 24 steps, i.e. m_fAngle below 375°.
    /// </summary>
    static Vector3[] ms_arrEnd = new Vector3[25];

    public override bool IsIn(Actor defender)
    {
        if (defender.HurtRadius == 0f)
        {
            return false;
        }
        if (!defender.ActorCfg.SquareBody)
        {
            Vector3 vTargetDir = defender.HurtPoint - m_Center;
            vTargetDir.y = 0f;
            // Adding the body's radius tests two circles for overlap, e.g. radius 5 and body
            // radius 1 accept centres up to 6 apart.
            float fCheckRadius = m_fRadius + defender.HurtRadius;
            if (vTargetDir.sqrMagnitude > fCheckRadius * fCheckRadius)
            {
                return false;
            }
            // 360° and above skips the angle test.
            if (m_fAngle >= 360f)
            {
                return true;
            }
            vTargetDir.Normalize();
            // Compares the hurt point's direction with half the fan angle, taking m_Forward as
            // unit length; for a 90° fan a target 30° off forward passes since 45 ≥ 30.
            float fRotAngle = Mathf.Acos(Vector3.Dot(m_Forward, vTargetDir));
            // Acos returns NaN when rounding pushes the dot product just outside [-1, 1]; that
            // case is treated as inside.
            if (float.IsNaN(fRotAngle))
            {
                return true;
            }
            return m_fAngle * 0.5f >= fRotAngle * 180 / 3.1416f;
        }

        // Uses one step per 15°, e.g. 90° gives 6 steps 15° apart and 7 edge points; angles under
        // 15° use a single step.
        int iArrLen = Mathf.Max(1, Mathf.FloorToInt(m_fAngle / 15f));
        float fAngle = m_fAngle / iArrLen;

        // Starts at the left edge and rotates rightward through iArrLen steps, so the far edge
        // point is produced too.
        Quaternion rot = Quaternion.AngleAxis(-m_fAngle * 0.5f, Vector3.up);
        Vector3 v = rot * m_Forward * m_fRadius;
        ms_arrEnd[0] = m_Center + v;
        rot = Quaternion.AngleAxis(fAngle, Vector3.up);
        for (int i = 1; i <= iArrLen; ++i)
        {
            v = rot * v;
            ms_arrEnd[i] = m_Center + v;
        }
        float fMinX = defender.HurtPoint.x - defender.HurtRadius;
        float fMaxX = defender.HurtPoint.x + defender.HurtRadius;
        float fMinZ = defender.HurtPoint.z - defender.HurtRadius;
        float fMaxZ = defender.HurtPoint.z + defender.HurtRadius;
        // The square spans HurtRadius either side of HurtPoint in x and z; the fan's centre and
        // its iArrLen + 1 edge points are tested against it.
        return _FanSquareIntection2D(m_Center, iArrLen + 1, fMinX, fMaxX, fMinZ, fMaxZ);
    }

    /// <summary>
    /// A hit is the centre lying in the square or any ray from the centre to an edge point being
    /// judged to cross it from its end area.
    /// </summary>
    private bool _FanSquareIntection2D(Vector3 start, int iEndLen, float fMinX, float fMaxX, float fMinZ, float fMaxZ)
    {
        int iStartArea = _GetPointArea(start, fMinX, fMaxX, fMinZ, fMaxZ);
        if (iStartArea == 4)
        {
            return true;
        }
        for (int i = 0; i < iEndLen; ++i)
        {
            int iEndArea = _GetPointArea(ms_arrEnd[i], fMinX, fMaxX, fMinZ, fMaxZ);
            if (_JudgeIntectionByCenterArea(iStartArea, iEndArea))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Numbers the 3×3 grid around the square row by row from high z: 0 1 2 above, 3 4 5 level, 6 7
    /// 8 below, with x rising left to right; 4 is the square itself and its edges count as inside.
    /// </summary>
    private int _GetPointArea(Vector3 point, float fMinX, float fMaxX, float fMinZ, float fMaxZ)
    {
        if (point.x < fMinX)
        {
            if (point.z > fMaxZ)
            {
                return 0;
            }
            else if (point.z <= fMaxZ && point.z >= fMinZ)
            {
                return 3;
            }
            else
            {
                return 6;
            }
        }
        else if (point.x >= fMinX && point.x <= fMaxX)
        {
            if (point.z > fMaxZ)
            {
                return 1;
            }
            else if (point.z <= fMaxZ && point.z >= fMinZ)
            {
                return 4;
            }
            else
            {
                return 7;
            }

        }
        else
        {
            if (point.z > fMaxZ)
            {
                return 2;
            }
            else if (point.z <= fMaxZ && point.z >= fMinZ)
            {
                return 5;
            }
            else
            {
                return 8;
            }
        }
    }

    /// <summary>
    /// Decides from the pair of areas alone, without computing where the segment crosses; e.g. from
    /// 1 (above) an end in 3, 5, 6, 7 or 8 counts as a hit, while 0 or 2 on the same row does not.
    /// </summary>
    bool _JudgeIntectionByCenterArea(int iStartArea, int iEndArea)
    {
        if (iEndArea == 4 || iStartArea == 4)
        {
            return true;
        }
        if (iStartArea == 0)
        {
            return iEndArea == 5 || iEndArea == 8 || iEndArea == 7;
        }
        else if (iStartArea == 2)
        {
            return iEndArea == 3 || iEndArea == 6 || iEndArea == 7;
        }
        else if (iStartArea == 6)
        {
            return iEndArea == 1 || iEndArea == 2 || iEndArea == 5;
        }
        else if (iStartArea == 8)
        {
            return iEndArea == 0 || iEndArea == 1 || iEndArea == 3;
        }
        else if (iStartArea == 1)
        {
            return iEndArea == 3 || iEndArea == 6 || iEndArea == 7 || iEndArea == 8 || iEndArea == 5;
        }
        else if( iStartArea == 3)
        {
            return iEndArea == 1 || iEndArea == 2 || iEndArea == 5 || iEndArea == 7 || iEndArea == 8;
        }
        else if( iStartArea == 5)
        {
            return iEndArea == 1 || iEndArea == 0 || iEndArea == 3 || iEndArea == 6 || iEndArea == 7;
        }
        else if(iStartArea == 7)
        {
            return iEndArea == 3 || iEndArea == 0 || iEndArea == 1 || iEndArea == 2 || iEndArea == 5;
        }
        else if(iStartArea == 4)
        {
            return true;
        }
        return false;
    }
}

// 矩形
public class SkillDamageRegionRect : SkillDamageRegion
{
    public Vector3 m_Right;
    public float m_fWidth;      // 宽
    public float m_fLength;     // 长

    public SkillDamageRegionRect(Vector3 center, Vector3 forward, Vector3 right, float fWidth, float fLength)
    {
        this.m_Center = center;
        this.m_Forward = forward;
        this.m_Right = right;
        // Right is flattened to the ground and normalised so the width test measures horizontal
        // distance; m_Forward is used as given.
        this.m_Right.y = 0f;
        this.m_Right.Normalize();
        this.m_fWidth = fWidth;
        this.m_fLength = fLength;
    }

    public override bool IsIn(Actor defender)
    {
        if (defender.HurtRadius == 0f)
        {
            return false;
        }
        // m_fWidth is compared with the absolute sideways distance, so it acts as a half-width on
        // each side; both extents grow by the body's radius, e.g. width 2 and radius 0.5 accept up
        // to 2.5 either side.
        float fWidth = m_fWidth + defender.HurtRadius;
        float fLength = m_fLength + defender.HurtRadius;
        Vector3 targetDir = defender.HurtPoint - m_Center;
        targetDir.y = 0f;
        float fDotRight = Mathf.Abs(Vector3.Dot(targetDir, m_Right));
        if (fDotRight > fWidth)
        {
            return false;
        }
        float fDotForward = Vector3.Dot(targetDir, m_Forward);
        // The rectangle runs forward from the centre, as a fan does, so a body wholly behind the
        // centre is out as well as one past the far end.
        if (fDotForward > fLength || fDotForward < -defender.HurtRadius)
        {
            return false;
        }
        return true;
    }

   
}
