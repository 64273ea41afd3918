using System.Collections.Generic;

/// <summary>
/// How much each property adds to the power of one kind of actor (PowerCalculator): Factors is
/// indexed by E_PROPERTY. The table is loaded on the first lookup.
/// </summary>
public class PowerCalculationConfig
{
    private const string CSV_PATH = "powerCalculation_mobile";

    private static Dictionary<EActorType, PowerCalculationConfig> ms_Dict;

    public float[] Factors;

    /// <summary>
    /// Null for a kind of actor that has no power.
    /// </summary>
    public static PowerCalculationConfig GetPowerCalculationCfg(EActorType eType)
    {
        if (ms_Dict == null)
        {
            ms_Dict = new Dictionary<EActorType, PowerCalculationConfig>();
            foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
            {
                PowerCalculationConfig cfg = new PowerCalculationConfig();
                cfg.Factors = CSVHelper.ArrayDataConvertToFloat(CSVHelper.ConvertToArrayData(sc["Factors"]));
                ms_Dict[(EActorType)int.Parse(sc["ActorType"])] = cfg;
            }
        }

        PowerCalculationConfig result;
        ms_Dict.TryGetValue(eType, out result);
        return result;
    }
}
