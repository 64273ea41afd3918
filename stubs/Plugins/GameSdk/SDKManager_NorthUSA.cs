// SDK stand-in: SDKManager_NorthUSA, the North American publisher's sign-in, payment and analytics
// SDK. Not the SDK: no publisher service is reached; the events it would report are written to the
// log.
using UnityEngine;

public class SDKManager_NorthUSA
{
    static SDKManager_NorthUSA ms_instance;

    public static SDKManager_NorthUSA Instance
    {
        get
        {
            if (ms_instance == null)
            {
                ms_instance = new SDKManager_NorthUSA();
            }
            return ms_instance;
        }
    }

    /// <summary>
    /// Reports a purchase in the mall (the JSON of its crystal, amount, item and server).
    /// </summary>
    public void LogEvent_Consume(string json)
    {
        Debug.Log("[SDK NorthUSA] consume " + json);
    }

    /// <summary>
    /// Reports the player's new level.
    /// </summary>
    public void LogEvent_Level(int level)
    {
        Debug.Log("[SDK NorthUSA] level " + level);
    }

    /// <summary>
    /// Finishes the store purchase of the product once the server credited it.
    /// </summary>
    public void PayOver(uint productCode)
    {
        Debug.Log("[SDK NorthUSA] pay over " + productCode);
    }
}
