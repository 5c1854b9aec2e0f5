/*
 * Loads parameters once in Awake from the DGParams text asset, storing the string form of each
 * top-level JSON value by key. Lookups return the caller's default when a key is missing or, for
 * integers, when the value does not parse.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// 远程参数。这里没有参数服务器，参数取自Resources里的DGParams.json；服务器时间取本机时间
/// </summary>
public class DGParamManager : Singleton<DGParamManager>
{
    private Dictionary<string, string> paramsDic = new Dictionary<string, string>();

    void Awake()
    {
        TextAsset paramsFile = Resources.Load<TextAsset>("DGParams");
        // Without the asset the dictionary stays empty, so every lookup returns its default.
        if (paramsFile == null)
        {
            return;
        }

        JsonData data = JsonMapper.ToObject(paramsFile.text);
        foreach (string key in data.Keys)
        {
            paramsDic[key] = data[key].ToString();
        }
    }

    public string GetParam(DGParamsType pType, string defaultVal)
    {
        string val;
        if (paramsDic.TryGetValue(pType.ToString(), out val))
        {
            return val;
        }
        return defaultVal;
    }

    /// <summary>
    /// Looks the value up under the enum member's name.
    /// </summary>
    public int GetParam_Int(DGParamsType pType, int defaultVal)
    {
        return GetParam_Int(pType.ToString(), defaultVal);
    }

    public int GetParam_Int(string key, int defaultVal)
    {
        string val;
        int result;
        if (paramsDic.TryGetValue(key, out val) && int.TryParse(val, out result))
        {
            return result;
        }
        return defaultVal;
    }

    public void getServerTime(Action<bool, string> callback)
    {
        // Calls back synchronously with success and the local time formatted yyyy-MM-dd HH:mm:ss.
        callback.Invoke(true, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
    }
}
