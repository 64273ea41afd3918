/*
 * Holds the device battery level as a percentage and makes the first started instance reachable
 * through Instance(), which returns null until that Start has run.
 */
using UnityEngine;

public class AndroidDevState : MonoBehaviour
{
    private static AndroidDevState ms_Instance = null;
    public static AndroidDevState Instance()
    {
        return ms_Instance;
    }

    public int CurrBatteryLevel { get; set; }

    void Start()
    {
        CurrBatteryLevel = 0;

        // Only the first instance to start is registered; later ones log an error, stay
        // unregistered, and keep their own level at 0.
        if (ms_Instance != null)
        {
            Logger.LogError("Mutiple Start.", GetType());
            return;
        }

        ms_Instance = this;
    }

    public void setBattery(string level)
    {
        // int.Parse throws on empty or non-numeric text; parsed values are clamped, e.g. "130"
        // becomes 100 and "-5" becomes 0.
        CurrBatteryLevel = int.Parse(level);

        if (CurrBatteryLevel > 100)
            CurrBatteryLevel = 100;

        if (CurrBatteryLevel < 0)
            CurrBatteryLevel = 0;
    }
    
}
