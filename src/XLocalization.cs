/*
 * Get returns the key unchanged while language starts with "Chinese". Otherwise it loads the
 * Localization JSON from Resources into a static table on first use and returns the matching
 * entry, or the key itself when the entry is missing.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// 多语言。键就是脚本里的中文文本；中文直接返回键，其他语言取 Resources/Localization 表中的英文，
/// 表中没有的键原样返回。
/// </summary>
public class XLocalization
{
    public static string language = "Chinese";
    private static Dictionary<string, string> table;

    public static string Get(string key)
    {
        //Unity 的系统语言还有 ChineseSimplified / ChineseTraditional
        if (language.StartsWith("Chinese"))
        {
            return key;
        }
        if (table == null)
        {
            table = JsonMapper.ToObject<Dictionary<string, string>>(Resources.Load<TextAsset>("Localization").text);
        }
        return table.TryGetValue(key, out string value) ? value : key;
    }
}
