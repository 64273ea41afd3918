/*
 * Plain data for one hit: the attacker, hit state, skill direction, vector, duration, speed and
 * two flags.
 */
using UnityEngine;

public class HitParam
{
    public Actor attacker;
    public EHitState eHitState;
    public ESkillDirection eSkillDirection;
    public Vector3 direction;
    public float fHitDuration;
    public float fHitSpeed;
    public bool bSycn;
    public bool bFromSkill;
}
