/*
 * Loads every row of the Tower_mobile table once into a dictionary of floor settings keyed by
 * floor ID, then serves lookups from it. Instance creates the single shared object and runs _Init,
 * which builds one TowerFloorConfig per row: reward amounts, a five-slot PVE reward list, three
 * monster waves, colour tuning values and multiplier costs. _ParseIntArray turns a list-valued
 * cell into an int array for the waves. Dict and GetFloorConfig both read that same dictionary.
 */
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// 数据源为Tower_mobile
/// </summary>
public class TowerConfig
{
    #region Private Variables
    private const string CONFIG_NAME = "Tower_mobile";

    static TowerConfig ms_Instance;

    /// <summary>
    /// Filled only by _Init. A second row with an ID already present makes Dictionary.Add throw, so
    /// floor IDs must be unique in the table.
    /// </summary>
    Dictionary<int, TowerFloorConfig>  m_Dict = new Dictionary<int, TowerFloorConfig>();
    #endregion

    #region Public Methods
    /// <summary>
    /// Public and empty, so an object made directly holds an empty dictionary. Only Instance loads
    /// the table.
    /// </summary>
    public TowerConfig()
    {

    }

    /// <summary>
    /// The first call creates the object and reads the CSV. Later calls return that same object
    /// without rereading the file.
    /// </summary>
    public static TowerConfig Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new TowerConfig();
            ms_Instance._Init();
        }
        return ms_Instance;
    }

    private void _Init()
    {
        SingleContent[] contentArray = CSVHelper.ReadConfigFromCSV(CONFIG_NAME, true);
        foreach (SingleContent content in contentArray)
        {
            TowerFloorConfig cfg = new TowerFloorConfig();
            // ID is required. An empty or non-numeric cell throws and stops the whole load.
            cfg.ID = int.Parse(content["ID"]);
            if(!string.IsNullOrEmpty(content["PVPRewardCoinPerHour"]))
            {
                // Coin and experience amounts are read as floats and cast to int, which drops the
                // fraction toward zero: "12.9" gives 12 and "-1.5" gives -1. A blank cell leaves
                // the field as the new config had it.
                cfg.PVPRewardCoinPerHour = (int)float.Parse(content["PVPRewardCoinPerHour"], CultureInfo.InvariantCulture);
            }
            if(!string.IsNullOrEmpty(content["OneButtonRewardCoinBaseNum"]))
            {
                cfg.DailyRewardCoinBase = (int)float.Parse(content["OneButtonRewardCoinBaseNum"], CultureInfo.InvariantCulture);
            }
            if(!string.IsNullOrEmpty(content["FloorRewardEXP"]))
            {
                cfg.FloowRewardExp = (int)float.Parse(content["FloorRewardEXP"], CultureInfo.InvariantCulture);
            }
            if (!string.IsNullOrEmpty(content["FloorRewardCoin"]))
            {
                cfg.FloowRewardCoin = (int)float.Parse(content["FloorRewardCoin"], CultureInfo.InvariantCulture);
            }
            if(!string.IsNullOrEmpty(content["PVERewardItem1"]))
            {
                // Item IDs and counts go through int.Parse, unlike the coin fields above, so a
                // value such as "3.0" throws here.
                cfg.PVERewardItem1 = int.Parse(content["PVERewardItem1"]);
            }
            if(!string.IsNullOrEmpty(content["PVEItemNum1"]))
            {
                cfg.PVERewardNum1 = int.Parse(content["PVEItemNum1"]);
            }
            if(!string.IsNullOrEmpty(content["PVERewardItem2"]))
            {
                cfg.PVERewardItem2 = int.Parse(content["PVERewardItem2"]);
            }
            if(!string.IsNullOrEmpty(content["PVEItemNum2"]))
            {
                cfg.PVERewardNum2 = int.Parse(content["PVEItemNum2"]);
            }
            if(!string.IsNullOrEmpty(content["PVERewardItem3"]))
            {
                cfg.PVERewardItem3 = int.Parse(content["PVERewardItem3"]);
            }
            if (!string.IsNullOrEmpty(content["PVEItemNum3"]))
            {
                cfg.PVERewardNum3 = int.Parse(content["PVEItemNum3"]);
            }
            // Slots 0 to 2 copy the three PVE items, and slots 3 and 4 add the coin and experience
            // IDs. PVERewardNums below is parallel to this array, so index i of one array names
            // the item whose amount is index i of the other.
            cfg.PVERewardItems = new int[5];
            cfg.PVERewardItems[0] = cfg.PVERewardItem1;
            cfg.PVERewardItems[1] = cfg.PVERewardItem2;
            cfg.PVERewardItems[2] = cfg.PVERewardItem3;
            cfg.PVERewardItems[3] = (int)UIItem.COINID;
            cfg.PVERewardItems[4] = (int)UIItem.EXPID;
            cfg.PVERewardNums = new int[5];
            cfg.PVERewardNums[0] = cfg.PVERewardNum1;
            cfg.PVERewardNums[1] = cfg.PVERewardNum2;
            cfg.PVERewardNums[2] = cfg.PVERewardNum3;
            cfg.PVERewardNums[3] = cfg.FloowRewardCoin;
            cfg.PVERewardNums[4] = cfg.FloowRewardExp;
            // Required like ID, along with the four cost columns at the end of the row.
            cfg.PVPRewardItem = int.Parse(content["PVPRewardItem"]);
            // Each wave object is created even when its cells are blank. Only its ID and count
            // arrays may stay unassigned.
            cfg.MonsterWaves[0] = new MonsterWaveConfig();
            if(!string.IsNullOrEmpty(content["MonsterIDWave1"]))
            {
                // The ID list and the count list of a wave are parsed separately, and nothing here
                // checks that their lengths match.
                cfg.MonsterWaves[0].arrMonsterID = _ParseIntArray(content, "MonsterIDWave1");
            }
            if (!string.IsNullOrEmpty(content["MonsterNumWave1"]))
            {
                cfg.MonsterWaves[0].arrMonsterNum = _ParseIntArray(content, "MonsterNumWave1");
            }
            cfg.MonsterWaves[1] = new MonsterWaveConfig();
            if (!string.IsNullOrEmpty(content["MonsterIDWave2"]))
            {
                cfg.MonsterWaves[1].arrMonsterID = _ParseIntArray(content, "MonsterIDWave2");
            }
            if (!string.IsNullOrEmpty(content["MonsterNumWave2"]))
            {
                cfg.MonsterWaves[1].arrMonsterNum = _ParseIntArray(content, "MonsterNumWave2");
            }
            cfg.MonsterWaves[2] = new MonsterWaveConfig();
            if (!string.IsNullOrEmpty(content["MonsterIDWave3"]))
            {
                cfg.MonsterWaves[2].arrMonsterID = _ParseIntArray(content, "MonsterIDWave3");
            }
            if (!string.IsNullOrEmpty(content["MonsterNumWave3"]))
            {
                cfg.MonsterWaves[2].arrMonsterNum = _ParseIntArray(content, "MonsterNumWave3");
            }
            if (!string.IsNullOrEmpty(content["ColorOffset"]))
            {
                // The list needs at least four numbers for x, y, z and w. Fewer throws an index
                // error, and any extra numbers are ignored.
                float[] arrColorOffset = CSVHelper.ArrayDataConvertToFloat(CSVHelper.ConvertToArrayData(content["ColorOffset"]));
                cfg.ColorOffset = new UnityEngine.Vector4(arrColorOffset[0], arrColorOffset[1], arrColorOffset[2], arrColorOffset[3]);
            }
            if (!string.IsNullOrEmpty(content["FinalColorScale"]))
            {
                cfg.FinalColorScale = float.Parse(content["FinalColorScale"], CultureInfo.InvariantCulture);
            }
            if (!string.IsNullOrEmpty(content["ObjectColorOffset"]))
            {
                cfg.ObjColorOffset = new Dictionary<string, ObjectColorOffset>();
                string[] arrColorOffset = CSVHelper.ConvertToArrayData(content["ObjectColorOffset"]);                
                foreach(string strColorOffset in arrColorOffset)
                {
                    // Each entry is split again into a name, three colour values and a scale. For
                    // example, parts Rock, 0.1, 0.2, 0.3, 1.5 give key "Rock (Instance)", offset
                    // (0.1, 0.2, 0.3, 1) and FinalScale 1.5.
                    string[] squareBracket = CSVHelper.ConvertToArrayData(strColorOffset);
                    if (squareBracket.Length == 5)
				    {
                        ObjectColorOffset coOffset = new ObjectColorOffset();
                        coOffset.ColorOffset = new UnityEngine.Vector4(float.Parse(squareBracket[1], CultureInfo.InvariantCulture), float.Parse(squareBracket[2], CultureInfo.InvariantCulture), float.Parse(squareBracket[3], CultureInfo.InvariantCulture), 1.0f);
                        coOffset.FinalScale = float.Parse(squareBracket[4], CultureInfo.InvariantCulture);
                        // Lookups in ObjColorOffset must use names that carry the " (Instance)"
                        // suffix. Repeating a name within one row makes Add throw.
                        cfg.ObjColorOffset.Add(squareBracket[0] + " (Instance)", coOffset);
				    }
				    else
				    {
                        // An entry without exactly five parts is logged and skipped, and the rest
                        // of the list is still read.
                        Logger.LogWarning("Failed to parse ObjectColorOffset:" + strColorOffset, null);
				    }
                }
            }
            cfg.PVE2xCost = int.Parse(content["OneButton_Double"]);
            cfg.PVE3xCost = int.Parse(content["OneButton_Triple"]);
            cfg.PVP2xCost = int.Parse(content["OccTower_Double"]);
            cfg.PVP3xCost = int.Parse(content["OccTower_Triple"]);
            // Reached only after every required column has parsed, so a failing row is never added
            // half-built.
            m_Dict.Add(cfg.ID, cfg);
        }
    }

    /// <summary>
    /// Returns null for an empty cell. Otherwise CSVHelper splits the cell into parts and converts
    /// each part to int.
    /// </summary>
    private int[] _ParseIntArray(SingleContent sc, string strField)
    {
        if (string.IsNullOrEmpty(sc[strField]))
        {
            return null;
        }
        string[] strMonsterId = CSVHelper.ConvertToArrayData(sc[strField]);
        return CSVHelper.ArrayDataConvertToInt(strMonsterId);
    }
				
    /// <summary>
    /// Exposes the live dictionary itself, so any change a caller makes is seen by every other user
    /// of Instance.
    /// </summary>
    public Dictionary<int, TowerFloorConfig> Dict
    {
        get
        {
            return m_Dict;
        }
    }

    /// <summary>
    /// 根据楼层ID获取楼层配置信息
    /// </summary>
    /// <param name="iFloorID"></param>
    /// <returns></returns>
    public TowerFloorConfig GetFloorConfig(int iFloorID)
    {
        // An ID missing from the table gives null, not an exception.
        if (m_Dict.ContainsKey(iFloorID))
        {
            return m_Dict[iFloorID];
        }
        return null;
    }
    #endregion
}
