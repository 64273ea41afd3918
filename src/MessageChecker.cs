/*
 * Singleton that keeps, per level type, a map of short keys to bool flags, which ResetChecker sets
 * to false.
 */
using UnityEngine;
using System.Collections.Generic;

public class MessageChecker : TSingleton<MessageChecker>
{
    Dictionary<ELevelType, Dictionary<short, bool>> m_dictChecker = new Dictionary<ELevelType, Dictionary<short, bool>>();

    public MessageChecker()
    {
        _Init();
    }

    void _Init()
    {
    }

    void ResetChecker(ELevelType eType)
    {
        if (m_dictChecker.ContainsKey(eType))
        {
            Dictionary<short, bool> DictCmd = m_dictChecker[eType];
            // Keys are copied to a list so the loop does not enumerate the dictionary it is
            // modifying.
            foreach (var item in new List<short>(DictCmd.Keys))
            {
                DictCmd[item] = false;
            }
        }
    }
}
