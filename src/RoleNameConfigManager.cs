/*
 * Reads the name table once into a list and builds random character names. It picks a first name
 * and a last name from independently chosen rows and joins them with a dot. Because rows are drawn
 * separately, first and last names may sit on different rows, and an empty cell is simply drawn
 * again. Instance() loads the file on first use. GC_Collect empties the list, forces a garbage
 * collection and drops the singleton, so the next Instance() call reads the file again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RoleNameConfigManager
{
    private const string CSV_PATH = "Name_mobile";

    static private RoleNameConfigManager _Instance;

    private List<RoleNameConfig> _datas;

    static public RoleNameConfigManager Instance()
    {
        if (_Instance == null)
        {
            _Instance = new RoleNameConfigManager();
            _Instance.InitCSVCofig();
        }
        return _Instance;
    }

    private void InitCSVCofig()
    {
        if (_datas == null)
        {
            _datas = new List<RoleNameConfig>();
        }

        SingleContent[] configs = CSVHelper.ReadConfigFromCSV(CSV_PATH, true);
        
        foreach (SingleContent sc in configs)
        {
            RoleNameConfig config = AnalyzeConfig(sc);

            if (config != null)
            {
                _datas.Add(config);
            }
        }
    }

    private RoleNameConfig AnalyzeConfig(SingleContent sc)
    {
        RoleNameConfig config = new RoleNameConfig();

        if (!string.IsNullOrEmpty(sc["FemaleFirstName"]))
        {
            config.FemaleName = sc["FemaleFirstName"];
        }
        if (!string.IsNullOrEmpty(sc["MaleFirstName"]))
        {
            config.MaleName = sc["MaleFirstName"];
        }
        if (!string.IsNullOrEmpty(sc["LastName"]))
        {
            config.LastName = sc["LastName"];
        }

        return config;
    }

    /// <summary>
    /// Loops until both parts are non-empty; with no female first name, or no last name, in the
    /// rows it never ends. An empty list throws because Range(0, 0) returns 0.
    /// </summary>
    public string GetFemaleNameByRandom()
    {
        if (_datas == null)
        {
            return string.Empty;
        }

        string firstName = string.Empty;
        string lastName = string.Empty;

        // Once a part is non-empty it is kept, and only the missing part is drawn again on later
        // passes. For example, if the first pass draws female name X and an empty last name, the
        // next pass keeps X and draws last name Y, giving X.Y.
        while (true)
        {
            if (string.IsNullOrEmpty(firstName))
            {
                // The int overload of Range excludes its upper bound, so every index drawn is
                // below Count.
                firstName = _datas[UnityEngine.Random.Range(0, _datas.Count)].FemaleName;
            }

            if (string.IsNullOrEmpty(lastName))
            {
                lastName = _datas[UnityEngine.Random.Range(0, _datas.Count)].LastName;
            }

            if (!string.IsNullOrEmpty(firstName) && !string.IsNullOrEmpty(lastName))
            {
                break;
            }
        }

        return firstName + "." + lastName;
    }

    /// <summary>
    /// Uses the same draw-and-retry scheme as the female version but draws from MaleName. It
    /// likewise never ends when no row has a male first name or no row has a last name.
    /// </summary>
    public string GetMaleNameByRandom()
    {
        if (_datas == null)
        {
            return string.Empty;
        }

        string firstName = string.Empty;
        string lastName = string.Empty;

        while (true)
        {
            if (string.IsNullOrEmpty(firstName))
            {
                firstName = _datas[UnityEngine.Random.Range(0, _datas.Count)].MaleName;
            }

            if (string.IsNullOrEmpty(lastName))
            {
                lastName = _datas[UnityEngine.Random.Range(0, _datas.Count)].LastName;
            }

            if (!string.IsNullOrEmpty(firstName) && !string.IsNullOrEmpty(lastName))
            {
                break;
            }
        }

        return firstName + "." + lastName;
    }

    /// <summary>
    /// Acts only when the list exists. Afterwards this instance holds an empty list, so a caller
    /// still holding it hits the empty-list case in the name getters.
    /// </summary>
    public void GC_Collect()
    {
        if (_datas != null)
        {
            _datas.Clear();
            GC.Collect();
            _Instance = null;
        }
    }
}
