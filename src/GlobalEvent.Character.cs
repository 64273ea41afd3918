/*
 * Relays results and notices about role titles, skill pages, wings, astrology, guardians,
 * artifacts and pet souls to any number of listeners. Each public method forwards its arguments
 * unchanged to a matching event and skips the call when nothing is subscribed, so the sender needs
 * no knowledge of who listens. Listeners attach with += and detach with -=. Handlers run
 * synchronously on the raising thread, in the order they subscribed, and all of them finish before
 * the raising method returns. No state is kept besides the subscriber lists, so a value raised
 * before a listener attaches is lost to that listener.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GlobalEvent
{
    /// <summary>
    /// The null test lets this be called with no listeners, because an event with no subscribers is
    /// null and invoking it would throw NullReferenceException. If one handler throws, the handlers
    /// after it do not run and the exception propagates to whoever called this method.
    /// </summary>
    public void SetRoleTitleInvalidNoti(int titleId)
    {
        if (OnGCTitleInvalidNotiDelegate != null)
        {
            OnGCTitleInvalidNotiDelegate(titleId);
        }
    }

    /// <summary>
    /// Declaration order inside a class does not matter in C#, so the delegate type may follow the
    /// method that uses it. Code outside the class names it as
    /// GlobalEvent.GCTitleInvalidNotiDelegate.
    /// </summary>
    public delegate void GCTitleInvalidNotiDelegate(int titleId);

    /// <summary>
    /// Outside GlobalEvent this event can only be subscribed to or unsubscribed from. Only code in
    /// the class can invoke it, which is why each event here has a public raise method.
    /// </summary>
    public event GCTitleInvalidNotiDelegate OnGCTitleInvalidNotiDelegate;

    /// <summary>
    /// errorCode is passed through uninterpreted. Any meaning of its values, including which one
    /// marks success, is left to the subscribers.
    /// </summary>
    public void SetRoleTitleActiveRst(int titleId, int errorCode)
    {
        if (OnRoleTitleActiveRstDelegate != null)
        {
            OnRoleTitleActiveRstDelegate(titleId, errorCode);
        }
    }

    public delegate void RoleTitleActiveRstDelegate(int titleId, int errorCode);

    public event RoleTitleActiveRstDelegate OnRoleTitleActiveRstDelegate;

    /// <summary>
    /// The argument reaches handlers exactly as given. Parameter names are not part of delegate
    /// compatibility, so subscribers may name it anything as long as they take one int.
    /// </summary>
    public void SetRoleTitleListEnd(int selelctTitleId)
    {
        if (OnRoleTitleListEndDelegate != null)
        {
            OnRoleTitleListEndDelegate(selelctTitleId);
        }
    }

    public delegate void RoleTitleListEndDelegate(int selelctTitleId);

    public event RoleTitleListEndDelegate OnRoleTitleListEndDelegate;

    /// <summary>
    /// Nothing here copies, validates or null-checks data, so a null argument is delivered to every
    /// subscriber as null.
    /// </summary>
    public void SetRoleTitleListIng(GCMobileRoleTitleListRst data)
    {
        if (OnRoleTitleListIngDelegate != null)
        {
            OnRoleTitleListIngDelegate(data);
        }
    }

    public delegate void RoleTitleListIngDelegate(GCMobileRoleTitleListRst data);

    public event RoleTitleListIngDelegate OnRoleTitleListIngDelegate;

    /// <summary>
    /// A handler added while this runs is not called until the next raise, because invocation uses
    /// the subscriber list as it stood when the event was read.
    /// </summary>
    public void SetRoleTitleNewNoti(int titleId)
    {
        if (OnRoleTitleNewNotiDelegate != null)
        {
            OnRoleTitleNewNotiDelegate(titleId);
        }
    }

    public delegate void RoleTitleNewNotiDelegate(int titleId);

    public event RoleTitleNewNotiDelegate OnRoleTitleNewNotiDelegate;

    /// <summary>
    /// The method name SerTransOpRst differs from its event OnTransOpRst. Search for both names
    /// when tracing who raises and who handles this result.
    /// </summary>
    public void SerTransOpRst(GCTransOpRst msg)
    {
        if (OnTransOpRst != null)
        {
            OnTransOpRst(msg);
        }
    }

    public delegate void TransOpRstHandler(GCTransOpRst msg);

    public event TransOpRstHandler OnTransOpRst;

    /// <summary>
    /// The events from here on are named by prefixing On to the raise method's name, unlike the
    /// Set… methods above, whose events end in Delegate.
    /// </summary>
    public void ActiveSkillPageRst(uint result)
    {
        if (OnActiveSkillPageRst != null)
        {
            OnActiveSkillPageRst(result);
        }
    }

    public delegate void ActiveSkillPageRstHandler(uint result);
    public event ActiveSkillPageRstHandler OnActiveSkillPageRst;

    /// <summary>
    /// rst, wingData and wingCountDown arrive in one call, so a handler sees all three values
    /// together and never sees a partial update.
    /// </summary>
    public void ActiveWingRst(uint rst, WingData wingData, uint wingCountDown)
    {
        if (OnActiveWingRst != null)
        {
            OnActiveWingRst(rst, wingData, wingCountDown);
        }
    }

    public delegate void ActiveWingRstHandler(uint rst, WingData wingData, uint wingCountDown);
    public event ActiveWingRstHandler OnActiveWingRst;

    /// <summary>
    /// All five parameters are uint. Two swapped arguments at a call site would still compile and
    /// reach handlers unnoticed, so callers must keep this exact order.
    /// </summary>
    public void AddAstrologyFloor(uint result, uint curGetAstrology, uint fromFloor, uint toFloor, uint curDecNum)
    {
        if (OnAddAstrologyFloor != null)
        {
            OnAddAstrologyFloor(result, curGetAstrology, fromFloor, toFloor, curDecNum);
        }
    }

    public delegate void AddAstrologyFloorHandler(uint result, uint curGetAstrology, uint fromFloor, uint toFloor, uint curDecNum);
    public event AddAstrologyFloorHandler OnAddAstrologyFloor;

    /// <summary>
    /// The order here is (result, curDecNum, curFloor, curGetAstrology), not the order used by
    /// AddAstrologyFloor. A handler cannot be shared between the two events, and values must be
    /// matched by position.
    /// </summary>
    public void AddAstrologyFloorVIPRes(uint result, uint curDecNum, uint curFloor, uint curGetAstrology)
    {
        if (OnAddAstrologyFloorVIPRes != null)
        {
            OnAddAstrologyFloorVIPRes(result, curDecNum, curFloor, curGetAstrology);
        }
    }

    public delegate void AddAstrologyFloorVIPResHandler(uint result, uint curDecNum, uint curFloor, uint curGetAstrology);
    public event AddAstrologyFloorVIPResHandler OnAddAstrologyFloorVIPRes;

    public void AddAstrologyFragment(uint arg0)
    {
        if (OnAddAstrologyFragment != null)
        {
            OnAddAstrologyFragment(arg0);
        }
    }

    public delegate void AddAstrologyFragmentHandler(uint arg0);
    public event AddAstrologyFragmentHandler OnAddAstrologyFragment;

    public void DecMyAstrology(uint result, uint decNum)
    {
        if (OnDecMyAstrology != null)
        {
            OnDecMyAstrology(result, decNum);
        }
    }

    public delegate void DecMyAstrologyHandler(uint result, uint decNum);
    public event DecMyAstrologyHandler OnDecMyAstrology;

    /// <summary>
    /// Both arrays are reference types, so every handler receives the same instances the caller
    /// passed. An element changed by one handler is what later handlers and the caller see, and a
    /// null array is passed on as null.
    /// </summary>
    public void EnterAstrologySys(uint result, uint[] cacheAstrologyList, uint[] getAstrologyList, uint curFloor, uint curGetAstrology, uint decNum, uint toSixFloorFirst)
    {
        if (OnEnterAstrologySys != null)
        {
            OnEnterAstrologySys(result, cacheAstrologyList, getAstrologyList, curFloor, curGetAstrology, decNum, toSixFloorFirst);
        }
    }

    public delegate void EnterAstrologySysHandler(uint result, uint[] cacheAstrologyList, uint[] getAstrologyList, uint curFloor, uint curGetAstrology, uint decNum, uint toSixFloorFirst);
    public event EnterAstrologySysHandler OnEnterAstrologySys;

    public void EnterMyGuardAstrology(uint result, uint alreadyEquipAstrologyGridNum, uint decNum, uint equipAstrologyLimitGridNum)
    {
        if (OnEnterMyGuardAstrology != null)
        {
            OnEnterMyGuardAstrology(result, alreadyEquipAstrologyGridNum, decNum, equipAstrologyLimitGridNum);
        }
    }

    public delegate void EnterMyGuardAstrologyHandler(uint result, uint alreadyEquipAstrologyGridNum, uint decNum, uint equipAstrologyLimitGridNum);
    public event EnterMyGuardAstrologyHandler OnEnterMyGuardAstrology;

    public void GetAstrologyCurFloor(uint result, uint astrologyID, uint gridNumInCache, uint curFloor)
    {
        if (OnGetAstrologyCurFloor != null)
        {
            OnGetAstrologyCurFloor(result, astrologyID, gridNumInCache, curFloor);
        }
    }

    public delegate void GetAstrologyCurFloorHandler(uint result, uint astrologyID, uint gridNumInCache, uint curFloor);
    public event GetAstrologyCurFloorHandler OnGetAstrologyCurFloor;

    /// <summary>
    /// isOn is delivered together with rst. A handler that only wants the state still has to take
    /// both parameters to match the delegate.
    /// </summary>
    public void GuardianGuardianAutoResumeOnOffRst(uint rst, bool isOn)
    {
        if (OnGuardianGuardianAutoResumeOnOffRst != null)
        {
            OnGuardianGuardianAutoResumeOnOffRst(rst, isOn);
        }
    }

    public delegate void GuardianGuardianAutoResumeOnOffRstHandler(uint rst, bool isOn);
    public event GuardianGuardianAutoResumeOnOffRstHandler OnGuardianGuardianAutoResumeOnOffRst;

    /// <summary>
    /// The two uint parameters around guardianType can be swapped without a compile error, because
    /// the bool isAutoResume is the only typed separator in the list.
    /// </summary>
    public void GuardianResumeRst(uint rst, uint newLeftTime, uint guardianType, bool isAutoResume, uint specialGuardians)
    {
        if (OnGuardianResumeRst != null)
        {
            OnGuardianResumeRst(rst, newLeftTime, guardianType, isAutoResume, specialGuardians);
        }
    }

    public delegate void GuardianResumeRstHandler(uint rst, uint newLeftTime, uint guardianType, bool isAutoResume, uint specialGuardians);
    public event GuardianResumeRstHandler OnGuardianResumeRst;

    public void GuardianSelectRst(uint rst, uint selectGuardianType)
    {
        if (OnGuardianSelectRst != null)
        {
            OnGuardianSelectRst(rst, selectGuardianType);
        }
    }

    public delegate void GuardianSelectRstHandler(uint rst, uint selectGuardianType);
    public event GuardianSelectRstHandler OnGuardianSelectRst;

    public void MobileArtifactSignetCompoundRst(bool isSuccess)
    {
        if (OnMobileArtifactSignetCompoundRst != null)
        {
            OnMobileArtifactSignetCompoundRst(isSuccess);
        }
    }

    public delegate void MobileArtifactSignetCompoundRstHandler(bool isSuccess);
    public event MobileArtifactSignetCompoundRstHandler OnMobileArtifactSignetCompoundRst;

    public void MobileArtifactUpRst(uint newArtifactID)
    {
        if (OnMobileArtifactUpRst != null)
        {
            OnMobileArtifactUpRst(newArtifactID);
        }
    }

    public delegate void MobileArtifactUpRstHandler(uint newArtifactID);
    public event MobileArtifactUpRstHandler OnMobileArtifactUpRst;

    public void MobileGetArtifactInfoRst(RoleArtifactStruct artifactInfo)
    {
        if (OnMobileGetArtifactInfoRst != null)
        {
            OnMobileGetArtifactInfoRst(artifactInfo);
        }
    }

    public delegate void MobileGetArtifactInfoRstHandler(RoleArtifactStruct artifactInfo);
    public event MobileGetArtifactInfoRstHandler OnMobileGetArtifactInfoRst;

    public void PeSoultQuickRobRst(GCPetSoulQuickPlunderRst rst)
    {
        if (OnPeSoultQuickRobRst != null)
        {
            OnPeSoultQuickRobRst(rst);
        }
    }

    public delegate void PeSoultQuickRobRstHandler(GCPetSoulQuickPlunderRst rst);
    public event PeSoultQuickRobRstHandler OnPeSoultQuickRobRst;

    public void PetBaseRst(uint operateType, uint petIndex, uint fightingIndex, uint rst, uint newEvolutionLevel)
    {
        if (OnPetBaseRst != null)
        {
            OnPetBaseRst(operateType, petIndex, fightingIndex, rst, newEvolutionLevel);
        }
    }

    public delegate void PetBaseRstHandler(uint operateType, uint petIndex, uint fightingIndex, uint rst, uint newEvolutionLevel);
    public event PetBaseRstHandler OnPetBaseRst;

    /// <summary>
    /// Each call carries one page and nothing here accumulates pages. A listener wanting the whole
    /// list must collect pages itself until one arrives with isLastPage true.
    /// </summary>
    public void PetRevengeList(uint pageIndex, PetRevengeInfo[] revengeList, bool isLastPage)
    {
        if (OnPetRevengeList != null)
        {
            OnPetRevengeList(pageIndex, revengeList, isLastPage);
        }
    }

    public delegate void PetRevengeListHandler(uint pageIndex, PetRevengeInfo[] revengeList, bool isLastPage);
    public event PetRevengeListHandler OnPetRevengeList;

    /// <summary>
    /// arg1 is the only signed value in this signature, so a handler must take an int in that
    /// position even though the other counts are uint.
    /// </summary>
    public void PetRevengeRst(uint revengeSucc, int arg1, uint soulFragmentId, uint soulFragmentNum)
    {
        if (OnPetRevengeRst != null)
        {
            OnPetRevengeRst(revengeSucc, arg1, soulFragmentId, soulFragmentNum);
        }
    }

    public delegate void PetRevengeRstHandler(uint revengeSucc, int arg1, uint soulFragmentId, uint soulFragmentNum);
    public event PetRevengeRstHandler OnPetRevengeRst;

    /// <summary>
    /// All three values are forwarded together on each call. This class keeps no previous values,
    /// so a handler that wants to compute a change must store the old ones itself.
    /// </summary>
    public void PetSoulChangeNtf(uint soul, uint soulFragment, uint soulType)
    {
        if (OnPetSoulChangeNtf != null)
        {
            OnPetSoulChangeNtf(soul, soulFragment, soulType);
        }
    }

    public delegate void PetSoulChangeNtfHandler(uint soul, uint soulFragment, uint soulType);
    public event PetSoulChangeNtfHandler OnPetSoulChangeNtf;

    public void PetSoulCompositeRst(uint rst, uint soulType)
    {
        if (OnPetSoulCompositeRst != null)
        {
            OnPetSoulCompositeRst(rst, soulType);
        }
    }

    public delegate void PetSoulCompositeRstHandler(uint rst, uint soulType);
    public event PetSoulCompositeRstHandler OnPetSoulCompositeRst;

    /// <summary>
    /// leftDrawCount is forwarded as received. Any clamping or zero-count handling happens in
    /// subscribers, if anywhere.
    /// </summary>
    public void PetSoulDrawRst(uint rst, uint soulType, uint leftDrawCount)
    {
        if (OnPetSoulDrawRst != null)
        {
            OnPetSoulDrawRst(rst, soulType, leftDrawCount);
        }
    }

    public delegate void PetSoulDrawRstHandler(uint rst, uint soulType, uint leftDrawCount);
    public event PetSoulDrawRstHandler OnPetSoulDrawRst;

    public void PetSoulStartRst(uint rst, uint soulType)
    {
        if (OnPetSoulStartRst != null)
        {
            OnPetSoulStartRst(rst, soulType);
        }
    }

    public delegate void PetSoulStartRstHandler(uint rst, uint soulType);
    public event PetSoulStartRstHandler OnPetSoulStartRst;

    /// <summary>
    /// The raise method, delegate type and event for each result are declared next to each other.
    /// Keep all three in step when changing a signature, because subscribers compile against the
    /// delegate type.
    /// </summary>
    public void ShowOnOffWingRst(uint rst, bool isOn)
    {
        if (OnShowOnOffWingRst != null)
        {
            OnShowOnOffWingRst(rst, isOn);
        }
    }

    public delegate void ShowOnOffWingRstHandler(uint rst, bool isOn);
    public event ShowOnOffWingRstHandler OnShowOnOffWingRst;

    /// <summary>
    /// The raise method returns only after every subscribed handler has finished. Slow handlers
    /// therefore delay the caller, including any code that follows the raise.
    /// </summary>
    public void UpgradeMyAstrology(uint result, uint curDecNum)
    {
        if (OnUpgradeMyAstrology != null)
        {
            OnUpgradeMyAstrology(result, curDecNum);
        }
    }

    public delegate void UpgradeMyAstrologyHandler(uint result, uint curDecNum);
    public event UpgradeMyAstrologyHandler OnUpgradeMyAstrology;
}
