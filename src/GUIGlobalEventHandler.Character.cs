/*
 * Relays UI-triggered notifications to listeners that subscribed to this object's events, so the
 * caller never needs a reference to the code that reacts. Each public method tests its matching
 * event for null and, if any handler is attached, invokes it with the caller's arguments
 * unchanged. With no handler attached the call silently does nothing. Handlers of a multicast
 * event run synchronously on the calling thread in subscription order, and an exception thrown by
 * one skips the rest and reaches the caller. Only the events hold state, so calls need no order,
 * but a raise made before a listener attaches is lost, not queued.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GUIGlobalEventHandler
{
    /// <summary>
    /// Passes all three values through untouched; any range checking of illustinIndex or
    /// opSkillindex is left entirely to the handlers.
    /// </summary>
    public void HandleSerTransOpRst(int illustinIndex, ETransOpType opType, int opSkillindex)
    {
        if (HandleOnTransOpRst != null)
        {
            HandleOnTransOpRst(illustinIndex, opType, opSkillindex);
        }
    }

    public delegate void HandleOnTransOpRstHandler(int illustinIndex, ETransOpType opType, int opSkillindex);

    /// <summary>
    /// Adding with += never replaces earlier handlers, and the event keeps each subscriber's target
    /// reachable until it is removed with -=; a listener that forgets to unsubscribe keeps being
    /// called.
    /// </summary>
    public event HandleOnTransOpRstHandler HandleOnTransOpRst;

    /// <summary>
    /// Has the same visible/count shape as DailyMissionTowerTip in the other part of this class,
    /// but it is a separate event, so a listener attached to one never sees the other.
    /// </summary>
    public void DailyMissionFightTip(bool visible, int count)
    {
        if (OnDailyMissionFightTip != null)
        {
            OnDailyMissionFightTip(visible, count);
        }
    }

    public delegate void DailyMissionFightTipHandler(bool visible, int count);

    public event DailyMissionFightTipHandler OnDailyMissionFightTip;

    public void OpenAstrologyMenu()
    {
        if (OnOpenAstrologyMenu != null)
        {
            OnOpenAstrologyMenu();
        }
    }

    public delegate void OpenAstrologyMenuHandler();

    public event OpenAstrologyMenuHandler OnOpenAstrologyMenu;

    public void OpenRoleTitleUI()
    {
        if (OnOpenRoleTitleUI != null)
        {
            OnOpenRoleTitleUI();
        }
    }

    public delegate void OpenRoleTitleUIHandler();

    public event OpenRoleTitleUIHandler OnOpenRoleTitleUI;

    public void PullbackPet()
    {
        if (OnPullbackPet != null)
        {
            OnPullbackPet();
        }
    }

    public delegate void PullbackPetHandler();

    public event PullbackPetHandler OnPullbackPet;

    /// <summary>
    /// Raises OnRoleTitleUIActiveDelegate, whose name differs from this method's; subscribers must
    /// attach to that exact event. Both true and false for isActive go through the same event.
    /// </summary>
    public void RoleTitleUIActive(int titleId, bool isActive)
    {
        if (OnRoleTitleUIActiveDelegate != null)
        {
            OnRoleTitleUIActiveDelegate(titleId, isActive);
        }
    }

    public delegate void RoleTitleUIActiveDelegate(int titleId, bool isActive);

    public event RoleTitleUIActiveDelegate OnRoleTitleUIActiveDelegate;

    public void RoleTitleUIClose()
    {
        if (OnRoleTitleUICloseDelegate != null)
        {
            OnRoleTitleUICloseDelegate();
        }
    }

    public delegate void RoleTitleUICloseDelegate();

    public event RoleTitleUICloseDelegate OnRoleTitleUICloseDelegate;

    public void WingPreviewClose()
    {
        if (OnWingPreviewCloseDelegate != null)
        {
            OnWingPreviewCloseDelegate();
        }
    }

    public delegate void WingPreviewCloseDelegate();

    public event WingPreviewCloseDelegate OnWingPreviewCloseDelegate;

    public void OpenArtifactUI()
    {
        if (OnopenArtifactUI != null)
        {
            OnopenArtifactUI();
        }
    }

    public delegate void openArtifactUIHandler();

    public event openArtifactUIHandler OnopenArtifactUI;

    public void OpenTransSystemUI()
    {
        if (OnopenTransSystemUI != null)
        {
            OnopenTransSystemUI();
        }
    }

    public delegate void openTransSystemUIHandler();

    public event openTransSystemUIHandler OnopenTransSystemUI;

    public void AllSystemPowerReq()
    {
        if (OnAllSystemPowerReq != null)
        {
            OnAllSystemPowerReq();
        }
    }

    public delegate void AllSystemPowerReqHandler();
    public event AllSystemPowerReqHandler OnAllSystemPowerReq;

    public void GetFightReward(uint missionId)
    {
        if (OnGetFightReward != null)
        {
            OnGetFightReward(missionId);
        }
    }

    public delegate void GetFightRewardHandler(uint missionId);
    public event GetFightRewardHandler OnGetFightReward;

    /// <summary>
    /// arg1 is handed on without interpretation; what true or false selects is decided only by the
    /// subscriber.
    /// </summary>
    public void LastOrNextPetDataReq(DragonData curSelectedData, bool arg1)
    {
        if (OnLastOrNextPetDataReq != null)
        {
            OnLastOrNextPetDataReq(curSelectedData, arg1);
        }
    }

    public delegate void LastOrNextPetDataReqHandler(DragonData curSelectedData, bool arg1);
    public event LastOrNextPetDataReqHandler OnLastOrNextPetDataReq;

    /// <summary>
    /// Every attached handler receives the same curSelectedData argument, in subscription order.
    /// </summary>
    public void PetEvolutionRequest(DragonData curSelectedData)
    {
        if (OnPetEvolutionRequest != null)
        {
            OnPetEvolutionRequest(curSelectedData);
        }
    }

    public delegate void PetEvolutionRequestHandler(DragonData curSelectedData);
    public event PetEvolutionRequestHandler OnPetEvolutionRequest;

    public void PetShowEvolutionSort(DragonData curSelectedData)
    {
        if (OnPetShowEvolutionSort != null)
        {
            OnPetShowEvolutionSort(curSelectedData);
        }
    }

    public delegate void PetShowEvolutionSortHandler(DragonData curSelectedData);
    public event PetShowEvolutionSortHandler OnPetShowEvolutionSort;

    /// <summary>
    /// The E_DragonSoulType value is forwarded as given, with no check that it is a defined member,
    /// because a C# enum variable can hold any value of its underlying type.
    /// </summary>
    public void RequestExtractDragonSoulChip(E_DragonSoulType unkown)
    {
        if (OnRequestExtractDragonSoulChip != null)
        {
            OnRequestExtractDragonSoulChip(unkown);
        }
    }

    public delegate void RequestExtractDragonSoulChipHandler(E_DragonSoulType unkown);
    public event RequestExtractDragonSoulChipHandler OnRequestExtractDragonSoulChip;

    public void RequestQuickRobPetSoul(E_DragonSoulType unkown)
    {
        if (OnRequestQuickRobPetSoul != null)
        {
            OnRequestQuickRobPetSoul(unkown);
        }
    }

    public delegate void RequestQuickRobPetSoulHandler(E_DragonSoulType unkown);
    public event RequestQuickRobPetSoulHandler OnRequestQuickRobPetSoul;

    /// <summary>
    /// Carries no payload; subscribers must read whatever state they need from elsewhere.
    /// </summary>
    public void RequestRefreshDragonSoulChip()
    {
        if (OnRequestRefreshDragonSoulChip != null)
        {
            OnRequestRefreshDragonSoulChip();
        }
    }

    public delegate void RequestRefreshDragonSoulChipHandler();
    public event RequestRefreshDragonSoulChipHandler OnRequestRefreshDragonSoulChip;

    public void RequestSynthesisDragonSoul(E_DragonSoulType unkown)
    {
        if (OnRequestSynthesisDragonSoul != null)
        {
            OnRequestSynthesisDragonSoul(unkown);
        }
    }

    public delegate void RequestSynthesisDragonSoulHandler(E_DragonSoulType unkown);
    public event RequestSynthesisDragonSoulHandler OnRequestSynthesisDragonSoul;

    /// <summary>
    /// Returns void like every raise here, so the caller gets no result and cannot tell whether any
    /// handler ran.
    /// </summary>
    public void RequestUnLockDragon(DragonData petData)
    {
        if (OnRequestUnLockDragon != null)
        {
            OnRequestUnLockDragon(petData);
        }
    }

    public delegate void RequestUnLockDragonHandler(DragonData petData);
    public event RequestUnLockDragonHandler OnRequestUnLockDragon;

    public void RequestUnlockDragonSoulChip(E_DragonSoulType unkown)
    {
        if (OnRequestUnlockDragonSoulChip != null)
        {
            OnRequestUnlockDragonSoulChip(unkown);
        }
    }

    public delegate void RequestUnlockDragonSoulChipHandler(E_DragonSoulType unkown);
    public event RequestUnlockDragonSoulChipHandler OnRequestUnlockDragonSoulChip;
}
