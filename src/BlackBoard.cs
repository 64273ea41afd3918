/*
 * Stores named values in four separate dictionaries, one per type, so the same key can hold an int
 * and a bool at once without clashing. Each type has the same set of calls. Add inserts only new
 * keys, Have tests whether a key is present, and Set inserts or overwrites. Get returns the type's
 * default (0, false, 0f or null) and logs an error when the key is missing. Clear empties all four
 * stores together.
 */
using UnityEngine;
using System.Collections.Generic;


public class BlackBoard
{
    // key:string, value : bool
    private Dictionary<string, bool> m_dictBool = new Dictionary<string, bool>();

    // key:string, value : int
    private Dictionary<string, int> m_dictInt = new Dictionary<string, int>();

    // key:string, value : float
    private Dictionary<string, float> m_dictFloat = new Dictionary<string, float>();

    // key:string, value:string
    private Dictionary<string, string> m_dictString = new Dictionary<string, string>();

    public BlackBoard()
    {

    }

    /// <summary>
    /// Logs every entry as "key = value", going through bool, int, float and then string entries;
    /// within each dictionary the order is the dictionary's enumeration order.
    /// </summary>
    public void PrintAllValue()
    {
        foreach (KeyValuePair<string,bool> pair in m_dictBool)
        {
            Logger.Log(string.Format("{0} = {1}", pair.Key, pair.Value.ToString()));
        }

        foreach (KeyValuePair<string, int> pair in m_dictInt)
        {
            Logger.Log(string.Format("{0} = {1}", pair.Key, pair.Value.ToString()));
        }

        foreach (KeyValuePair<string, float> pair in m_dictFloat)
        {
            Logger.Log(string.Format("{0} = {1}", pair.Key, pair.Value.ToString()));
        }

        foreach (KeyValuePair<string, string> pair in m_dictString)
        {
            Logger.Log(string.Format("{0} = {1}", pair.Key, pair.Value.ToString()));
        }
    }

    #region int
    /// <summary>
    /// Returns false and keeps the stored value if the key already exists, and unlike AddBoolValue
    /// logs nothing; use SetIntValue to overwrite.
    /// </summary>
    public bool AddIntValue(string strName, int iValue)
    {
        if(m_dictInt.ContainsKey(strName))
        {
            return false;
        }
        m_dictInt[strName] = iValue;
        return true;
    }

    public bool HaveIntValue(string strName)
    {
        return m_dictInt.ContainsKey(strName); 
    }

    /// <summary>
    /// TryGetValue leaves iValue at 0 on a miss, so a missing key logs and returns 0. Callers
    /// cannot tell that apart from a stored 0 without HaveIntValue.
    /// </summary>
    public int GetIntValue(string strName)
    {
        int iValue = 0;
        if(!m_dictInt.TryGetValue(strName, out iValue))
        {
            Logger.LogError("No Value:" + strName);
        }
        return iValue;
    }

    public void SetIntValue(string strName, int iValue)
    {
        m_dictInt[strName] = iValue;
    }

    /// <summary>
    /// Uses the dictionary indexer, so a missing key throws KeyNotFoundException rather than
    /// starting from 0; add the key first. Under C#'s default unchecked arithmetic, incrementing
    /// int.MaxValue wraps to int.MinValue.
    /// </summary>
    public void IncIntValue(string strName)
    {
        ++m_dictInt[strName];
    }

    /// <summary>
    /// Same precondition as IncIntValue: the key must already exist, or the indexer throws.
    /// </summary>
    public void DecIntValue(string strName)
    {
        --m_dictInt[strName];
    }
    #endregion


    #region bool
    /// <summary>
    /// The only Add method that logs an error on a duplicate key; it still returns false and keeps
    /// the old value.
    /// </summary>
    public bool AddBoolValue(string strName, bool bValue)
    {
        if (m_dictBool.ContainsKey(strName))
        {
            Logger.LogError("BlackBoard already have value:" + strName);
            return false;
        }
        m_dictBool[strName] = bValue;
        return true;
    }

    public bool HaveBoolValue(string strName)
    {
        return m_dictBool.ContainsKey(strName);
    }

    public bool GetBoolValue(string strName)
    {
        bool bValue = false;
        if(!m_dictBool.TryGetValue(strName, out bValue))
        {
            Logger.LogError("Failed to find bool value:" + strName);
        }
        return bValue;
    }

    public void SetBoolValue(string strName, bool bValue)
    {
        m_dictBool[strName] = bValue;
    }
    #endregion

    #region float
    public bool AddFloatValue(string strName, float fValue)
    {
        if (m_dictFloat.ContainsKey(strName))
        {
            return false;
        }
        m_dictFloat[strName] = fValue;
        return true;
    }

    public bool HaveFloatValue(string strName)
    {
        return m_dictFloat.ContainsKey(strName);
    }

    public float GetFloatValue(string strName)
    {
        float fValue = 0f;
        if(!m_dictFloat.TryGetValue(strName, out fValue))
        {
            Logger.LogError("Failed to find value:" + strName);
        }
        return fValue;
    }

    public void SetFloatValue(string strName, float fValue)
    {
        m_dictFloat[strName] = fValue;
    }
    #endregion

    #region string
    public bool AddStringValue(string strName, string strValue)
    {
        if (m_dictString.ContainsKey(strName))
        {
            return false;
        }
        m_dictString[strName] = strValue;
        return true;
    }

    public bool HaveStringValue(string strName)
    {
        return m_dictString.ContainsKey(strName);
    }

    public string GetStringValue(string strName)
    {
        // A missing key yields null, the same as a key that was stored with a null value.
        string strValue = null;
        if(!m_dictString.TryGetValue(strName, out strValue))
        {
            Logger.LogError("No value:" + strName);
        }
        return strValue;
    }

    public void SetStringValue(string strName, string strValue)
    {
        m_dictString[strName] = strValue;
    }
    #endregion


    public void Clear()
    {
        m_dictBool.Clear();
        m_dictFloat.Clear();
        m_dictInt.Clear();
        m_dictString.Clear();
    }

};
