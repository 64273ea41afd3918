/// <summary>
/// The fight evaluation: how much of the player's power each growth system gives, read from the
/// player's property layers (the equipment, refining, guardian, supplication and pet layers; a system
/// with no layer of its own gives none), against the best power the player has reached, and the share of
/// players the player beats (asked of the server). A system is open unless it has nothing yet (the pet
/// system without a fighting pet).
/// </summary>
public class FightEvaluationManager
{
    /// <summary>
    /// The systems' slots: a system sits at its E_FIGHTEVALUATION_TYPE value (slot 0 is unused).
    /// </summary>
    public const int SYSTEMLENGTH = (int)E_FIGHTEVALUATION_TYPE.ARTIFACT + 1;

    static FightEvaluationManager ms_instance;

    int m_totalMaxPower;

    FightEvaluationManager()
    {
        GUIGlobalEventHandler.Instance().OnAllSystemPowerReq += HandleOnAllSystemPowerReq;
        GlobalEvent.Instance().OnFightingDefeatRateRst += HandleOnFightingDefeatRateRst;
    }

    public static FightEvaluationManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new FightEvaluationManager();
        }
        return ms_instance;
    }

    public bool[] SystemIsOpen
    {
        get
        {
            bool[] open = new bool[SYSTEMLENGTH];
            for (int i = 1; i < SYSTEMLENGTH; i++)
            {
                open[i] = true;
            }
            open[(int)E_FIGHTEVALUATION_TYPE.PET] = PetManager.Instance().ActivePet != null;
            return open;
        }
    }

    /// <summary>
    /// The player's power now, by the property layers the evaluation counts.
    /// </summary>
    static float LayerPower(E_PROPERTY_ITEM_TYPE layer)
    {
        return PowerCalculator.CalculateFightEvaluationPower(MyPlayerInfo.Instance().Property.getPropertyItem(layer), layer == E_PROPERTY_ITEM_TYPE.PET_ADD);
    }

    /// <summary>
    /// Keeps the best power the player has reached.
    /// </summary>
    public void CalculateTotalMaxPower()
    {
        int power = (int)LayerPower(E_PROPERTY_ITEM_TYPE.STATIC);
        if (power > m_totalMaxPower)
        {
            m_totalMaxPower = power;
        }
    }

    /// <summary>
    /// The main screen is back: the best power is worked out again.
    /// </summary>
    public void ResetMainUIPercent()
    {
        CalculateTotalMaxPower();
    }

    void HandleOnAllSystemPowerReq()
    {
        CalculateTotalMaxPower();
        float[] percents = new float[SYSTEMLENGTH];
        if (m_totalMaxPower > 0)
        {
            percents[(int)E_FIGHTEVALUATION_TYPE.EQUIP] = LayerPower(E_PROPERTY_ITEM_TYPE.EQUIP) / m_totalMaxPower;
            percents[(int)E_FIGHTEVALUATION_TYPE.REFINED] = LayerPower(E_PROPERTY_ITEM_TYPE.REFINED) / m_totalMaxPower;
            percents[(int)E_FIGHTEVALUATION_TYPE.GUARDIAN] = LayerPower(E_PROPERTY_ITEM_TYPE.GUARDIAN) / m_totalMaxPower;
            percents[(int)E_FIGHTEVALUATION_TYPE.SUPPLICATION] = LayerPower(E_PROPERTY_ITEM_TYPE.SUPPLICATION) / m_totalMaxPower;
            percents[(int)E_FIGHTEVALUATION_TYPE.PET] = LayerPower(E_PROPERTY_ITEM_TYPE.PET_ADD) / m_totalMaxPower;
        }
        GUIGlobalEvent.Instance().AllSystemPowerPercentsRes(percents, m_totalMaxPower);
        NetworkProxy.SendMsg(new CGMobileFightingDefeatRateReq(), true, false);
    }

    /// <summary>
    /// The share of players whose power the player's beats, in percent.
    /// </summary>
    void HandleOnFightingDefeatRateRst(GCMobileFightingDefeatRateRst gc_res)
    {
        GUIGlobalEvent.Instance().FightingDefeatRes((int)gc_res.defeatRate);
    }
}
