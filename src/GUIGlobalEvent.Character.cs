/*
 * Forwards pet, dragon-soul, fight-power, title, wing-preview and variant-button notifications to
 * whichever objects have subscribed to the shared GUIGlobalEvent. Each notification has three
 * parts: a delegate type that fixes its signature, an event field that holds the subscribers, and
 * a public method that checks for subscribers and then invokes them with its arguments unchanged.
 * Senders and listeners never reference each other; both only touch this object. A notification
 * raised while nobody is subscribed is dropped, so listeners must subscribe before the matching
 * method is called. Nothing is queued, converted or validated here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GUIGlobalEvent
{
    /// <summary>
    /// Arrays are handed over by reference, so every subscriber receives the same powerPercents
    /// instance; a subscriber that writes into it changes what later subscribers and the caller
    /// see.
    /// </summary>
    public void AllSystemPowerPercentsRes(float[] powerPercents, int totalMaxPower)
    {
        // The event field is null until the first handler is added and again after the last one is
        // removed; calling with no subscribers therefore does nothing.
        if (OnAllSystemPowerPercentsRes != null)
        {
            // Subscribers run one after another in the order they were added, on the caller's
            // thread; an exception from one stops the rest and propagates back to the caller.
            OnAllSystemPowerPercentsRes(powerPercents, totalMaxPower);
        }
    }

    public delegate void AllSystemPowerPercentsResHandler(float[] powerPercents, int totalMaxPower);

    /// <summary>
    /// Because this is an event, code outside the class can only add or remove handlers; raising it
    /// has to go through AllSystemPowerPercentsRes.
    /// </summary>
    public event AllSystemPowerPercentsResHandler OnAllSystemPowerPercentsRes;

    public void ClickPetUIBtn(PetUI.EButtonType type)
    {
        if (OnClickPetUIBtn != null)
        {
            OnClickPetUIBtn(type);
        }
    }

    public delegate void ClickPetUIBtnHandler(PetUI.EButtonType type);

    public event ClickPetUIBtnHandler OnClickPetUIBtn;

    public void DailyMissionReachFightNum(List<ReachFightNumConfig> data)
    {
        if (OnDailyMissionReachFightNumDelegate != null)
        {
            OnDailyMissionReachFightNumDelegate(data);
        }
    }

    public delegate void DailyMissionReachFightNumDelegate(List<ReachFightNumConfig> data);

    public event DailyMissionReachFightNumDelegate OnDailyMissionReachFightNumDelegate;

    public void InitPetRevengeList(List<PetRevengeData> lstData)
    {
        if (OnInitPetRevengeList != null)
        {
            OnInitPetRevengeList(lstData);
        }
    }

    public delegate void InitPetRevengeListHandler(List<PetRevengeData> lstData);

    public event InitPetRevengeListHandler OnInitPetRevengeList;

    public void LastOrNextPetDataRst(DragonData data)
    {
        if (OnLastOrNextPetDataRst != null)
        {
            OnLastOrNextPetDataRst(data);
        }
    }

    public delegate void LastOrNextPetDataRstHandler(DragonData data);

    public event LastOrNextPetDataRstHandler OnLastOrNextPetDataRst;

    public void PetCanActiveTipOrEvolution(bool visible)
    {
        if (OnPetCanActiveTipOrEvolution != null)
        {
            OnPetCanActiveTipOrEvolution(visible);
        }
    }

    public delegate void PetCanActiveTipOrEvolutionHandler(bool visible);

    public event PetCanActiveTipOrEvolutionHandler OnPetCanActiveTipOrEvolution;

    /// <summary>
    /// rst and soulType are forwarded as given; this method does not check soulType against any
    /// range.
    /// </summary>
    public void PetCompositeRst(bool rst, int soulType)
    {
        if (OnPetCompositeRst != null)
        {
            OnPetCompositeRst(rst, soulType);
        }
    }

    public delegate void PetCompositeRstHandler(bool rst, int soulType);

    public event PetCompositeRstHandler OnPetCompositeRst;

    public void PetDisplayModel(RoleUI.DisplayType type, int roleID, GameObject go)
    {
        if (OnPetDisplayModel != null)
        {
            OnPetDisplayModel(type, roleID, go);
        }
    }

    public delegate void PetDisplayModelHandler(RoleUI.DisplayType type, int roleID, GameObject go);

    public event PetDisplayModelHandler OnPetDisplayModel;

    public void PetEvolutionRst(DragonData data)
    {
        if (OnPetEvolutionRst != null)
        {
            OnPetEvolutionRst(data);
        }
    }

    public delegate void PetEvolutionRstHandler(DragonData data);

    public event PetEvolutionRstHandler OnPetEvolutionRst;

    public void PetPieceTip(bool visible)
    {
        if (OnPetPieceTipDelegate != null)
        {
            OnPetPieceTipDelegate(visible);
        }
    }

    public delegate void PetPieceTipDelegate(bool visible);

    public event PetPieceTipDelegate OnPetPieceTipDelegate;

    public void PetUpgradeTip(bool visible)
    {
        if (OnPetUpgradeTipDelegate != null)
        {
            OnPetUpgradeTipDelegate(visible);
        }
    }

    public delegate void PetUpgradeTipDelegate(bool visible);

    public event PetUpgradeTipDelegate OnPetUpgradeTipDelegate;

    /// <summary>
    /// A null counts array is passed straight to subscribers, which then have to handle it
    /// themselves.
    /// </summary>
    public void RefreshDragonSoul(int[] counts)
    {
        if (OnRefreshDragonSoul != null)
        {
            OnRefreshDragonSoul(counts);
        }
    }

    public delegate void RefreshDragonSoulHandler(int[] counts);

    public event RefreshDragonSoulHandler OnRefreshDragonSoul;

    /// <summary>
    /// All six parameters share the type int[], so passing them in the wrong order still compiles;
    /// the delegate signature is the only record of which position is which.
    /// </summary>
    public void RefreshDragonSoulChips(int[] lowChip, int[] lowCostChip, int[] middleChip, int[] middleCostChip, int[] highChip, int[] highCostChip)
    {
        if (OnRefreshDragonSoulChips != null)
        {
            OnRefreshDragonSoulChips(lowChip, lowCostChip, middleChip, middleCostChip, highChip, highCostChip);
        }
    }

    public delegate void RefreshDragonSoulChipsHandler(int[] lowChip, int[] lowCostChip, int[] middleChip, int[] middleCostChip, int[] highChip, int[] highCostChip);

    public event RefreshDragonSoulChipsHandler OnRefreshDragonSoulChips;

    public void RefreshPetBattleSlot(PetEquipItem[] petItemList)
    {
        if (OnRefreshPetBattleSlot != null)
        {
            OnRefreshPetBattleSlot(petItemList);
        }
    }

    public delegate void RefreshPetBattleSlotHandler(PetEquipItem[] petItemList);

    public event RefreshPetBattleSlotHandler OnRefreshPetBattleSlot;

    public void SetNextRewardTitle(int rankMin, int rankMax)
    {
        if (OnSetNextRewardTitle != null)
        {
            OnSetNextRewardTitle(rankMin, rankMax);
        }
    }

    public delegate void SetNextRewardTitleHandler(int rankMin, int rankMax);

    public event SetNextRewardTitleHandler OnSetNextRewardTitle;

    public void SetPetWinDatas(E_DragonSoulType chipType, int chipCount, string indexSprite)
    {
        if (OnSetPetWinDatas != null)
        {
            OnSetPetWinDatas(chipType, chipCount, indexSprite);
        }
    }

    public delegate void SetPetWinDatasHandler(E_DragonSoulType chipType, int chipCount, string indexSprite);

    public event SetPetWinDatasHandler OnSetPetWinDatas;

    /// <summary>
    /// The method name and the event name differ here; subscribers attach to OnUITransOpRst, and
    /// this method is the one that raises it.
    /// </summary>
    public void SerTransOpRst(int monsterindex, ETransOpType opType)
    {
        if (OnUITransOpRst != null)
        {
            OnUITransOpRst(monsterindex, opType);
        }
    }

    public delegate void UITransOpRstHandler(int monsterindex, ETransOpType opType);

    public event UITransOpRstHandler OnUITransOpRst;

    public void UnLockDragonRst(DragonData data)
    {
        if (OnUnLockDragonRst != null)
        {
            OnUnLockDragonRst(data);
        }
    }

    public delegate void UnLockDragonRstHandler(DragonData data);

    public event UnLockDragonRstHandler OnUnLockDragonRst;

    /// <summary>
    /// REFINED is an ordinary parameter despite its upper-case name; its value reaches subscribers
    /// unchanged.
    /// </summary>
    public void FightEvaluationOpenSystem(E_FIGHTEVALUATION_TYPE REFINED)
    {
        if (OnFightEvaluationOpenSystem != null)
        {
            OnFightEvaluationOpenSystem(REFINED);
        }
    }

    public delegate void FightEvaluationOpenSystemHandler(E_FIGHTEVALUATION_TYPE REFINED);
    public event FightEvaluationOpenSystemHandler OnFightEvaluationOpenSystem;

    /// <summary>
    /// The two name/score pairs are positional; swapping unionName with unionName2, or score with
    /// score2, compiles and reaches subscribers unnoticed.
    /// </summary>
    public void RefershFightResultData(bool bWin, string unionName, int score, string unionName2, int score2)
    {
        if (OnRefershFightResultData != null)
        {
            OnRefershFightResultData(bWin, unionName, score, unionName2, score2);
        }
    }

    public delegate void RefershFightResultDataHandler(bool bWin, string unionName, int score, string unionName2, int score2);
    public event RefershFightResultDataHandler OnRefershFightResultData;

    public void RefreshFightForce(int serverPower)
    {
        if (OnRefreshFightForce != null)
        {
            OnRefreshFightForce(serverPower);
        }
    }

    public delegate void RefreshFightForceHandler(int serverPower);
    public event RefreshFightForceHandler OnRefreshFightForce;

    public void SetBattlePetHeadInfoState(bool arg0)
    {
        if (OnSetBattlePetHeadInfoState != null)
        {
            OnSetBattlePetHeadInfoState(arg0);
        }
    }

    public delegate void SetBattlePetHeadInfoStateHandler(bool arg0);
    public event SetBattlePetHeadInfoStateHandler OnSetBattlePetHeadInfoState;

    /// <summary>
    /// Carries no data, so it only signals that something changed; subscribers receive nothing else
    /// from this call.
    /// </summary>
    public void SetRoleTitleIdChange()
    {
        if (OnSetRoleTitleIdChange != null)
        {
            OnSetRoleTitleIdChange();
        }
    }

    public delegate void SetRoleTitleIdChangeHandler();
    public event SetRoleTitleIdChangeHandler OnSetRoleTitleIdChange;

    public void SetWingPreviewCoolDown(double cooldown)
    {
        if (OnSetWingPreviewCoolDown != null)
        {
            OnSetWingPreviewCoolDown(cooldown);
        }
    }

    public delegate void SetWingPreviewCoolDownHandler(double cooldown);
    public event SetWingPreviewCoolDownHandler OnSetWingPreviewCoolDown;

    /// <summary>
    /// des and val travel as separate arrays, and nothing here checks that they have the same
    /// length.
    /// </summary>
    public void SetWingPreviewPropertyDes(string title, string[] des, float[] val)
    {
        if (OnSetWingPreviewPropertyDes != null)
        {
            OnSetWingPreviewPropertyDes(title, des, val);
        }
    }

    public delegate void SetWingPreviewPropertyDesHandler(string title, string[] des, float[] val);
    public event SetWingPreviewPropertyDesHandler OnSetWingPreviewPropertyDes;

    /// <summary>
    /// The lower-case method name raises OnSetVariantBtnCD; look for that event name when tracing
    /// subscribers.
    /// </summary>
    public void setVariantBtnCD(int arg0, int arg1)
    {
        if (OnSetVariantBtnCD != null)
        {
            OnSetVariantBtnCD(arg0, arg1);
        }
    }

    public delegate void SetVariantBtnCDHandler(int arg0, int arg1);
    public event SetVariantBtnCDHandler OnSetVariantBtnCD;
}
