/*
 * Loads tabular config files as arrays of SingleContent rows, and converts cell strings into
 * numbers, vectors and brace-delimited lists. ReadConfigFromCSV first tries CSV text cached by
 * AssetBundleHelper. When there is none, it falls back to ReadConfigFromCSVOld, which reads a
 * TextAsset from Resources under ConfigPath. Both paths treat the first line as headers, can skip
 * the next line as notes, and turn each remaining row into a SingleContent that maps header to
 * cell text. The ArrayDataConvertTo helpers take a string[], such as the output of
 * ConvertToArrayData splitting a cell like {a;b;{1;2}}, and throw on the first element that fails
 * to parse.
 */
using UnityEngine;
using System;
using System.IO;
using LumenWorks.Framework.IO.Csv;
using System.Collections.Generic;

public static class CSVHelper
{
    /// <summary>
    /// Folder inside a Resources directory that ReadConfigFromCSVOld puts before the file name.
    /// Resources.Load takes the path without extension, so "Config/" + "Item" loads Config/Item.
    /// </summary>
    public static string ConfigPath = "Config/";
    /// <summary>
    /// Computed once, in the static initializer, when CSVHelper is first accessed.
    /// </summary>
    public static string NewConfigPath = Application.persistentDataPath + "/configs/";

    /// <summary>
    /// When true, ReadConfigFromCSV skips the download cache and always reads from Resources.
    /// </summary>
    public static bool LOCAL_MARK = false;
    /// <summary>
    /// Returns one SingleContent per data row. When _hasSecondNotes is true, the first record after
    /// the header line is discarded as notes.
    /// </summary>
    public static SingleContent[] ReadConfigFromCSV(string _fileName, bool _hasSecondNotes = true)
    {
        // Takes the Resources path whenever the local flag is set, there is no downloader
        // instance, or its CSVDict is null.
        if (LOCAL_MARK || AssetBundleDownloader.Instance() == null || (AssetBundleDownloader.Instance() != null && AssetBundleDownloader.Instance().CSVDict == null))
        {
            return ReadConfigFromCSVOld(_fileName, _hasSecondNotes);
        }
        else
        {
            // The cache key is lower-cased and gets ".csv" appended, so "Hero" looks up
            // "hero.csv", while the Resources fallback keeps the original name.
            string csvContent = AssetBundleHelper.getCsvCache(_fileName.ToLower()+".csv");
            if (csvContent == null)
            {
                return ReadConfigFromCSVOld(_fileName, _hasSecondNotes);
            }
            else
            {
                using (StringReader sr = new StringReader(csvContent))
                {
                    using (CsvReader reader = new CsvReader(sr, true))
                    {
                        List<SingleContent> singleContentList = new List<SingleContent>();
                        bool bReadFirst = false;

                        // With hasHeaders set, the LumenWorks reader reads the header record when
                        // FieldCount is first used. A file with no fields yields an empty array.
                        int cachedFieldCount = reader.FieldCount;
                        if (cachedFieldCount > 0)
                        {
                            string[] headers = reader.GetFieldHeaders();
                            while (reader.ReadNextRecord())
                            {
                                // bReadFirst makes the skip happen only once, for the first record
                                // after the headers.
                                if (!bReadFirst && _hasSecondNotes)
                                {
                                    bReadFirst = true;
                                    continue;
                                }
                                var data = new string[cachedFieldCount];
                                // Cells are copied by column index up to the header count, so
                                // data[i] pairs with headers[i] in InitData.
                                for (int i = 0; i < cachedFieldCount; i++)
                                {
                                    data[i] = reader[i];
                                }
                                SingleContent singleContent = new SingleContent();
                                singleContent.InitData(headers, data);

                                singleContentList.Add(singleContent);
                            }
                        }
                        // The cache entry is removed after a successful parse. A later call for
                        // the same file asks getCsvCache again and falls back to Resources if it
                        // returns null.
                        AssetBundleHelper.removeCsvCache(_fileName.ToLower() + ".csv");
                        return singleContentList.ToArray();
                    }
                }
            }
        }


    }
    /// <summary>
    /// Throws if no TextAsset exists at ConfigPath + _fileName. Otherwise it parses exactly as the
    /// cached path does.
    /// </summary>
    public static SingleContent[] ReadConfigFromCSVOld(string _fileName, bool _hasSecondNotes = true)
    {
        TextAsset configTextAsset = Resources.Load(ConfigPath + _fileName) as TextAsset;

        if (configTextAsset == null)
        {
            throw new Exception("CSV Resources.Load : " + _fileName + "not found!!");
        }
        using (StringReader sr = new StringReader(configTextAsset.text))
        {
            using (CsvReader reader = new CsvReader(sr, true))
            {
                List<SingleContent> singleContentList = new List<SingleContent>();
                bool bReadFirst = false;

                int cachedFieldCount = reader.FieldCount;
                if (cachedFieldCount > 0)
                {
                    string[] headers = reader.GetFieldHeaders();
                    while (reader.ReadNextRecord())
                    {
                        if (!bReadFirst && _hasSecondNotes)
                        {
                            bReadFirst = true;
                            continue;
                        }
                        var data = new string[cachedFieldCount];
                        for (int i = 0; i < cachedFieldCount; i++)
                        {
                            data[i] = reader[i];
                        }
                        SingleContent singleContent = new SingleContent();
                        singleContent.InitData(headers, data);

                        singleContentList.Add(singleContent);
                    }
                }

                return singleContentList.ToArray();
            }
        }
    }

    /// <summary>
    /// All-or-nothing: the first element that is not an integer throws with its index, and no
    /// partial array is returned. A null array throws at _data.Length.
    /// </summary>
    public static int[] ArrayDataConvertToInt(string[] _data)
    {
        int length = _data.Length;
        int parsedInt;
        int[] dataAfterConvert = new int[length];
        for (int i = 0; i < length; i++)
        {
            if (int.TryParse(_data[i], out parsedInt))
            {
                dataAfterConvert[i] = parsedInt;
            }
            else
            {
                throw new Exception(string.Format("Index of {0} can't convert to integer, and data is {1}", i, _data[i]));
            }
        }
        return dataAfterConvert;
    }
    /// <summary>
    /// Every element is parsed as int and then unboxed to T. The cast therefore succeeds only when
    /// T is int or an enum whose underlying type is int; other value types throw
    /// InvalidCastException.
    /// </summary>
    public static T[] ArrayDataConvertToType<T>(string[] _data) where T : struct,IConvertible
    {
        int length = _data.Length;
        int parsedInt;
        T[] dataAfterConvert = new T[length];
        for (int i = 0; i < length; i++)
        {
            if (int.TryParse(_data[i], out parsedInt))
            {
                dataAfterConvert[i] = (T)(object)parsedInt;
            }
            else
            {
                throw new Exception(string.Format("Index of {0} can't convert to integer, and data is {1}", i, _data[i]));
            }
        }
        return dataAfterConvert;
    }
    /// <summary>
    /// Because AllowThousands is included, "1,234.5" parses as 1234.5. The Vector2 and Vector3
    /// helpers rely on this method.
    /// </summary>
    public static float[] ArrayDataConvertToFloat(string[] _data)
    {
        int length = _data.Length;
        float parsedfloat;
        float[] dataAfterConvert = new float[length];
        for (int i = 0; i < length; i++)
        {
            // Parsed with the invariant culture, so the decimal separator is always '.' whatever
            // the device locale.
            if (float.TryParse(_data[i], System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out parsedfloat))
            {
                dataAfterConvert[i] = parsedfloat;
            }
            else
            {
                throw new Exception(string.Format("Index of {0} can't convert to float, and data is {1}", i, _data[i]));
            }
        }
        return dataAfterConvert;
    }
    /// <summary>
    /// This overload parses with the current culture, unlike ArrayDataConvertToFloat.
    /// </summary>
    public static double[] ArrayDataConvertToDouble(string[] _data)
    {
        int length = _data.Length;
        double parsedDouble;
        double[] dataAfterConvert = new double[length];
        for (int i = 0; i < length; i++)
        {
            if (double.TryParse(_data[i], out parsedDouble))
            {
                dataAfterConvert[i] = parsedDouble;
            }
            else
            {
                throw new Exception(string.Format("Index of {0} can't convert to double , and data is {1}", i, _data[i]));
            }
        }
        return dataAfterConvert;
    }

    /// <summary>
    /// Unlike the other converters, a null array returns null. Negative text such as "-1" fails the
    /// parse and throws.
    /// </summary>
    public static uint[] ArrayDataConvertToUint(string[] _data)
    {
        if (_data == null)
            return null;
        int length = _data.Length;
        uint parsedUint;
        uint[] dataAfterConvert = new uint[length];
        for (int i = 0; i < length; i++)
        {
            if (uint.TryParse(_data[i], out parsedUint))
            {
                dataAfterConvert[i] = parsedUint;
            }
            else
            {
                throw new Exception(string.Format("Index of {0} can't convert to integer, and data is {1}", i, _data[i]));
            }
        }
        return dataAfterConvert;
    }
    /// <summary>
    /// A wrong length is only logged. With fewer than 3 elements the indexing below throws
    /// IndexOutOfRangeException; extra elements are ignored.
    /// </summary>
    public static Vector3 ArrayDataConvertToVector3(string[] _data)
    {
        int length = _data.Length;
        if (length != 3)
        {
            Logger.LogException(new Exception("Length is error in ArrayDataConvertToVector3"));
        }
        float[] dataAfterConvert = ArrayDataConvertToFloat(_data);
        return new Vector3(dataAfterConvert[0], dataAfterConvert[1], dataAfterConvert[2]);
    }
    /// <summary>
    /// Same rule as the Vector3 version: the length is logged, not enforced, and fewer than 2
    /// elements throw on indexing.
    /// </summary>
    public static Vector2 ArrayDataConvertToVector2(string[] _data)
    {
        int length = _data.Length;
        if (length != 2)
        {
            Logger.LogException(new Exception("Length is error in ArrayDataConvertToVector2!"));
        }
        float[] dataAfterConvert = ArrayDataConvertToFloat(_data);
        return new Vector2(dataAfterConvert[0], dataAfterConvert[1]);
    }
    /// <summary>
    /// 把Array数据转换为string[]
    /// </summary>
    /// <param name="_data"> 数据格式属于Array格式: {a;b;c;{1;{},{},{}};{};{}} </param>
    /// <returns>返回string[]，利用Indexes（半角分号）分割的数据匹配</returns>
    public static string[] ConvertToArrayData(string _data)
    {
        // Null or empty input, and text lacking either brace, both return null rather than an
        // empty array. Only the empty case logs a warning.
        if (string.IsNullOrEmpty(_data))
        {
            Logger.LogWarning("CSV Array Data is null!");
            return null;
        }
        if (!IsArrayData(_data))
        {
            return null;
        }
        if (_data[0] != '{')
            throw new Exception("Array Data Format Error!" + _data.ToString());
        int arrayDataLength = _data.Length;
        if (_data[arrayDataLength - 1] != '}')
            throw new Exception("Array Data Format Error!" + _data.ToString());
        // Braces are compared only as totals, not by nesting order.
        if (GetLeftCount(_data) != GetRightCount(_data))
        {
            throw new Exception("The '{''s count is not match the '}''s count.Please check Array Data :  " + _data.ToString());
        }
        //去掉两侧的大括号
        _data = _data.Substring(1, arrayDataLength - 2);
        arrayDataLength = _data.Length;




        // length is the last index of the stripped text, so "{}" becomes "" with length -1, and
        // the loop returns an empty array.
        int length = arrayDataLength - 1;
        int currentLeftIndex = 0;
        int currentSemicolonIndex = 0;
        int isInContentIndex;
        int divideIndex = 0;
        List<string> resultList = new List<string>();

        // Each pass emits plain items up to the next '{', then either one whole braced item or the
        // brace-free tail. For "{a;b;{1;2};c}" the result is "a", "b", "{1;2}", "c".
        while (currentLeftIndex <= length)
        {
            if (divideIndex > currentLeftIndex)
            {
                break;
            }
            isInContentIndex = 0;
            currentLeftIndex = _data.IndexOf('{', currentLeftIndex);
            currentSemicolonIndex = _data.IndexOf(';', divideIndex);
            // A separator at the very start, as in "{;a}", is rejected.
            if (currentSemicolonIndex == 0)
            {
                throw new Exception("Fomat error at Index : " + currentSemicolonIndex.ToString());
            }
            // Consumes plain items whose ';' comes before the next '{'.
            while (currentSemicolonIndex < currentLeftIndex && currentSemicolonIndex != -1 && currentLeftIndex != -1)
            {
                if (divideIndex > currentSemicolonIndex)
                {
                    throw new Exception("Fomat error at Index : " + currentSemicolonIndex.ToString());
                }
                // An empty item before a brace is dropped: "a;;{1}" yields "a" and "{1}".
                if (divideIndex == currentSemicolonIndex)
                {
                    divideIndex++;
                    currentSemicolonIndex = _data.IndexOf(';', divideIndex);
                }
                else
                {
                    resultList.Add(_data.Substring(divideIndex, currentSemicolonIndex - divideIndex));
                    divideIndex = currentSemicolonIndex + 1;
                    currentSemicolonIndex = _data.IndexOf(';', divideIndex);
                    currentLeftIndex = _data.IndexOf('{', currentLeftIndex);
                }
            }
            // No braces remain, so the rest is split on ';'. Empty items are kept here: "a;;b"
            // yields "a", "", "b".
            if (_data.IndexOf('{', divideIndex) == -1)
            {
                currentSemicolonIndex = _data.IndexOf(';', divideIndex);
                while (currentSemicolonIndex != -1)
                {
                    resultList.Add(_data.Substring(divideIndex, currentSemicolonIndex - divideIndex));

                    currentLeftIndex = currentSemicolonIndex + 1;
                    divideIndex = currentLeftIndex;
                    currentSemicolonIndex = _data.IndexOf(';', divideIndex);
                }

                resultList.Add(_data.Substring(divideIndex));
                currentLeftIndex = length + 1;
                divideIndex = currentLeftIndex;
                continue;
            }
            // From here on, the item at divideIndex is expected to start with '{'. The scan counts
            // depth from 1 until the matching '}' is found.
            isInContentIndex++;

            int tempLeftIndex;
            int tempRightIndex;
            int start = divideIndex + 1;
            int end = start;
            while (isInContentIndex != 0)
            {
                tempLeftIndex = _data.IndexOf('{', start);
                tempRightIndex = _data.IndexOf('}', end);
                if (tempLeftIndex == -1 && tempRightIndex == -1)
                {
                    throw new Exception("Fomat error at Index : " + _data);
                }
                // A '}' that comes before the next '{' (or with no '{' left) closes a level and
                // moves end past it. Otherwise a deeper '{' opens a level.
                if (tempLeftIndex > tempRightIndex || tempLeftIndex == -1)
                {
                    isInContentIndex--;
                    end = tempRightIndex + 1;
                }
                else
                {
                    isInContentIndex++;
                    start = tempLeftIndex + 1;
                }
            }


            // end is just past the matching '}', so end + 1 also skips the ';' that follows. The
            // substring keeps the braces, so "{1;2}" is emitted whole.
            currentLeftIndex = end + 1;
            resultList.Add(_data.Substring(divideIndex, currentLeftIndex - divideIndex - 1));
            divideIndex = currentLeftIndex;

        }

        return resultList.ToArray();
    }
    /// <summary>
    /// Counts '{' by repeated IndexOf, starting each search one past the previous hit.
    /// GetRightCount does the same for '}'.
    /// </summary>
    private static int GetLeftCount(string _data)
    {
        int count = 0;
        for (int i = _data.IndexOf('{', 0); i != -1; i = _data.IndexOf('{', i + 1))
        {
            count++;
        }
        return count;
    }
    private static int GetRightCount(string _data)
    {
        int count = 0;
        for (int i = _data.IndexOf('}', 0); i != -1; i = _data.IndexOf('}', i + 1))
        {
            count++;
        }
        return count;
    }
    /// <summary>
    /// True when both braces occur anywhere, whatever their order.
    /// </summary>
    public static bool IsArrayData(string _data)
    {
        if (_data.Contains("{") && _data.Contains("}"))
            return true;
        else
            return false;
    }
}

/// <summary>
/// One CSV row, stored as a header-to-cell dictionary.
/// </summary>
public class SingleContent
{
    private Dictionary<string, string> m_data = new Dictionary<string, string>();

    public SingleContent() { }
    /// <summary>
    /// Returns the live dictionary, so changes made through it affect this row.
    /// </summary>
    public Dictionary<string, string> DictData { get { return m_data; } }
    /// <summary>
    /// A repeated key overwrites the earlier column's value. _value must be at least as long as
    /// _keys, or indexing throws.
    /// </summary>
    public void InitData(string[] _keys, string[] _value)
    {
        for (int i = 0; i < _keys.Length; i++)
        {
            m_data[_keys[i]] = LocalizationHelper.ConvertChineseSymbolToEnglishSymbol(_value[i]);
        }
    }
    /// <summary>
    /// Returns null for an unknown header instead of throwing.
    /// </summary>
    public string this[string _key]
    {
        get
        {
            string value;
            if (m_data.TryGetValue(_key, out value))
                return value;
            return null;
        }
    }
}
