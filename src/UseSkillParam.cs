/*
 * Carries a skill request: the slot, an optional target, a section and a sync flag. iSkillID
 * starts at -1 and bExtra at false.
 */
using UnityEngine;

public class UseSkillParam
{
    public int iSlotID;
    public int iSection;
    public Actor target;
    public bool bSync;
    public int iSkillID;
    public bool bExtra;

    public UseSkillParam(int iSlot,Actor target = null,int iSection = 0,bool bSync = false)
    {
        this.iSlotID = iSlot;
        this.iSection = iSection;
        this.target = target;
        this.bSync = bSync;
        iSkillID = -1;
        bExtra = false;
    }
}
