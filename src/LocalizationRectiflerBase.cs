/*
 * Base MonoBehaviour that applies per-language adjustments held in a data array, which subclasses
 * provide by overriding mDatas and Rectify. On Start, unless the shared current language is
 * Chinese, it applies the first entry whose type matches that language or All. The entries can be
 * serialized to an '&'-joined JSON string and read back. On reading, decoded entries replace local
 * ones of the same type, and unmatched decoded entries are appended.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using React;

public class LocalizationRectiflerBase : MonoBehaviour
{
    /// <summary>
    /// Shared by all instances; it must be set before their Start runs to take effect.
    /// </summary>
    public static E_LocalizationType CurLocaliztionType = E_LocalizationType.English;

    virtual protected void Rectify(LocalizationRectiflerData data) { }
    /// <summary>
    /// The base returns null and ignores sets, so without an override nothing is rectified and
    /// serialization yields an empty string.
    /// </summary>
    virtual protected LocalizationRectiflerData[] mDatas { get { return null; } set { } }

    void Start()
    {
        if (CurLocaliztionType != E_LocalizationType.Chinese)
        {
            HandleRectify();
        }
    }

    //解算
    void HandleRectify()
    {
        if (mDatas == null)
            return;

        for (int i = 0; i < mDatas.Length; i++)
        {
            if (mDatas[i].mType == CurLocaliztionType || mDatas[i].mType == E_LocalizationType.All)
            {
                Rectify(mDatas[i]);
                // Only the first match is applied, so array order decides between a
                // language-specific entry and an All entry.
                break;
            }
        }
    }

    public virtual string ParseDatasToJson()
    {
        if (mDatas == null)
            return string.Empty;

        string currentJson = string.Empty;
        if (mDatas.Length > 0)
        {
            for (int i = 0; i < mDatas.Length; i++)
            {
                // Uses the same filter as HandleRectify, but every matching entry is included, not
                // just the first.
                if (mDatas[i].mType == CurLocaliztionType || mDatas[i].mType == E_LocalizationType.All)
                {
                    if (currentJson.Length > 0)
                    {
                        currentJson += "&";
                    }
                    currentJson += JsonSerializer.Encode(mDatas[i]);
                }
            }
        }
        return currentJson;
    }

    public string[] ParseToJsons(string _json)
    {
        if (!_json.Contains("&"))
        {
            return new string[]{_json};
        }
        // Relies on each entry's JSON containing no '&' of its own.
        string[] rtnStrs = _json.Split('&');
        if (rtnStrs == null)
        {
            Logger.Log("解析文本失败：" + _json, null);
            return null;
        }
        return rtnStrs;
    }

    public T[] JsonToDatas<T>(string _json) where T : LocalizationRectiflerData
    {
        Debug.Log("JsonToDatas : " + _json);

        string[] rtnStrs = ParseToJsons(_json);
       if (rtnStrs != null)
       {
            List<T> datasList = new List<T>();
            //先加载表
            for (int i = 0; i < rtnStrs.Length; i++)
            {
                T data = JsonSerializer.Decode(rtnStrs[i], typeof(T)) as T;
                if (data != null)
                {
                    datasList.Add(data);
                }
                else
                {
                    Debug.LogError("错误：" + rtnStrs[i]);
                }
            }
            // Merge example: local types [English, All] and decoded [English', French'] give
            // [English', All, French'].
            List<T> desDatasList = new List<T>();
            //缺了就加上
            if (mDatas != null)
            {
                for (int i = 0; i < mDatas.Length; i++)
                {
                    if (mDatas[i] != null)
                    {
                        T TMPData = datasList.Find((T x) => { return x.mType == mDatas[i].mType; });
                        if (TMPData == null)
                        {   //是否选择表里的配置
                            // The cast requires local entries to be of type T and throws
                            // InvalidCastException otherwise.
                            desDatasList.Add((T)mDatas[i]);
                        }
                        else
                        {
                            desDatasList.Add(TMPData);
                            // Removing the used entry leaves only unmatched decoded entries for
                            // the append step below and keeps a later local entry of the same type
                            // from reusing it.
                            datasList.Remove(TMPData);
                        }
                    }
                }

            }

            //剩下的都加进去
            if (datasList.Count > 0)
            {
                for (int i = 0; i < datasList.Count; i++)
                {
                    desDatasList.Add(datasList[i]);
                }
            }
            return desDatasList.ToArray();
        }
       return null;
    }
}
