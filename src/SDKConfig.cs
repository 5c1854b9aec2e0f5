/*
 * Loads the SDKConfig text asset from Resources and maps its JSON onto SDKConfigData. The
 * GetSelected methods of SDKConfigData turn each list of SDKUnit entries into a dictionary keyed
 * by the matching SDK-type enum. SDKFactory turns such a name into a class name by appending
 * "Manager", finds that class among the loaded assemblies and adds it as a component to a new
 * GameObject. SDKAdditionData holds the remote flags and ad chances, and keeps the purchase and
 * review flags in PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// 读取Resources里的SDK配置(SDKConfig.json)，没有配置时返回null
/// </summary>
public class SDKConfigReader
{
    public static SDKConfigData ReadConfigData()
    {
        TextAsset config = Resources.Load<TextAsset>("SDKConfig");
        if (config == null)
        {
            return null;
        }
        // LitJson fills public fields by name, so the JSON keys must match field names such as
        // iap, videoAds or itemsDataList.
        return JsonMapper.ToObject<SDKConfigData>(config.text);
    }
}

/// <summary>
/// 配置里选中的一个SDK，sdkInfo交给它的Initial
/// </summary>
public class SDKUnit
{
    public string sdkType;
    public string sdkInfo;
}

/// <summary>
/// SDK配置：每类选中的SDK和内购物品列表
/// </summary>
public class SDKConfigData
{
    public List<SDKUnit> iap;
    public List<SDKUnit> review;
    public List<SDKUnit> share;
    public List<SDKUnit> bannerAds;
    public List<SDKUnit> interAds;
    public List<SDKUnit> videoAds;
    public List<SDKUnit> analystic;
    public List<SDKUnit> feedback;
    public List<SDKUnit> gameCenter;

    /// <summary>
    /// Unlike the SDK lists, which stay null when the JSON lacks them, this list starts empty.
    /// </summary>
    public List<ItemUnit> itemsDataList = new List<ItemUnit>();

    public Dictionary<IAPSDKType, SDKUnit> GetSelectedIap() { return GetSelected<IAPSDKType>(iap); }

    public Dictionary<ReviewSDKType, SDKUnit> GetSelectRate() { return GetSelected<ReviewSDKType>(review); }

    public Dictionary<ShareSDKType, SDKUnit> GetSelectShare() { return GetSelected<ShareSDKType>(share); }

    public Dictionary<BannerAdsSDKType, SDKUnit> GetSelectedBannerAds() { return GetSelected<BannerAdsSDKType>(bannerAds); }

    public Dictionary<InterAdsSDKType, SDKUnit> GetSelectedInterAds() { return GetSelected<InterAdsSDKType>(interAds); }

    public Dictionary<VideoAdsSDKType, SDKUnit> GetSelectedVideoAds() { return GetSelected<VideoAdsSDKType>(videoAds); }

    public Dictionary<AnalysticSDKType, SDKUnit> GetSelectedAnalystic() { return GetSelected<AnalysticSDKType>(analystic); }

    public Dictionary<FeedbackSDKType, SDKUnit> GetSelectedFeedback() { return GetSelected<FeedbackSDKType>(feedback); }

    public Dictionary<GameCenterSDKType, SDKUnit> GetSelectedGameCenter() { return GetSelected<GameCenterSDKType>(gameCenter); }

    // 名字不在枚举里的SDK不算选中；一个都没选时返回null
    Dictionary<T, SDKUnit> GetSelected<T>(List<SDKUnit> units) where T : struct
    {
        if (units == null || units.Count == 0)
        {
            return null;
        }

        Dictionary<T, SDKUnit> dic = new Dictionary<T, SDKUnit>();
        foreach (SDKUnit unit in units)
        {
            T type;
            // Enum.TryParse compares names case-sensitively, so sdkType "AdmobVideo" gives
            // VideoAdsSDKType.AdmobVideo, but "admobvideo" is skipped.
            if (Enum.TryParse(unit.sdkType, out type))
            {
                // Dictionary.Add throws if two units parse to the same member, so each SDK name
                // may appear only once per list.
                dic.Add(type, unit);
            }
        }
        return dic.Count == 0 ? null : dic;
    }
}

/// <summary>
/// 内购物品
/// </summary>
public class ItemUnit
{
    public string itemID;
    public string displayName;
    public int currencyNumber;

    public ItemUnit Clone()
    {
        // MemberwiseClone copies the three fields into a new object, so changing the clone's
        // currencyNumber leaves the original unchanged.
        return (ItemUnit)MemberwiseClone();
    }
}

/// <summary>
/// 远程参数得到的附加数据，已内购/已评价存在PlayerPrefs里
/// </summary>
public class SDKAdditionData
{
    public bool verifyMode;
    public bool showBanner;
    public int interCount;

    public Dictionary<InterAdsSDKType, int> interChance = new Dictionary<InterAdsSDKType, int>();
    public Dictionary<VideoAdsSDKType, int> videoChance = new Dictionary<VideoAdsSDKType, int>();

    public static bool AlreadyPurchase
    {
        // Stored as 1 for true and 0 for false; a key that was never set reads as false.
        get { return PlayerPrefs.GetInt("AlreadyPurchase", 0) == 1; }
        set { PlayerPrefs.SetInt("AlreadyPurchase", value ? 1 : 0); }
    }

    public static bool AlreadyReview
    {
        get { return PlayerPrefs.GetInt("AlreadyReview", 0) == 1; }
        set { PlayerPrefs.SetInt("AlreadyReview", value ? 1 : 0); }
    }
}

/// <summary>
/// 按SDK名字找到实现它的类，挂到新的GameObject上
/// </summary>
public class SDKFactory
{
    public static string GetSDKClassName(string sdkName)
    {
        // For example, "AdmobBanner" becomes "AdmobBannerManager", the class name
        // CreateUnityInstance then searches for.
        return sdkName + "Manager";
    }

    public static T CreateUnityInstance<T>(string className, bool dontDestroy) where T : class
    {
        Type type = null;
        foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            // Assembly.GetType needs a namespace-qualified name, so a bare name finds only a class
            // declared outside any namespace.
            type = assembly.GetType(className);
            if (type != null)
            {
                break;
            }
        }
        if (type == null)
        {
            // When no assembly has the class, this returns null before any GameObject is created.
            return null;
        }

        GameObject go = new GameObject(className);
        // The "as T" cast gives null when the found type does not implement T, but the GameObject
        // and its component are still created.
        T instance = go.AddComponent(type) as T;
        if (dontDestroy)
        {
            UnityEngine.Object.DontDestroyOnLoad(go);
        }
        return instance;
    }
}
