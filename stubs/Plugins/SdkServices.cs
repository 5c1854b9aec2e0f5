// Stand-ins for the services behind the SDK hub (SDKBinding): the ad networks (banner, interstitial,
// rewarded video), the hub's store, store review, the share sheet, analytics, feedback and game center.
// They are NOT those SDKs: nothing here reaches a network. Each class is the one SDKFactory finds by name
// for an SDK the config (Resources/SDKConfig.json) chooses; it keeps and logs what it was asked.
// The store answers UNPAID; only a test's own call (DGIAPManager.Paid = true) makes it pay.
using System;
using System.Collections.Generic;
using UnityEngine;

public class DGIAPManager : MonoBehaviour, IPurchasingManager
{
    public static bool Paid = false;

    public List<ItemUnit> items;
    public List<string> purchased = new List<string>();

    public void Initial(string sdkInfo, List<ItemUnit> items) { this.items = items; }

    public void PurchaseItem(string itemID, Action<bool> callback)
    {
        purchased.Add(itemID);
        Debug.Log("DGIAP purchase " + itemID + " paid: " + Paid);
        // The callback runs before PurchaseItem returns; a real store answers only later.
        if (callback != null) callback(Paid);
    }

    public void RestorePurchase(Action<bool> callback)
    {
        Debug.Log("DGIAP restore paid: " + Paid);
        if (callback != null) callback(Paid);
    }
}

public class DGReviewManager : MonoBehaviour, IReviewManager
{
    public int reviewCount;

    public void Initial(string sdkInfo) { }

    public void Review(Action<bool> callback)
    {
        reviewCount++;
        Debug.Log("Review requested");
        if (callback != null) callback(true);
    }
}

public class ShareManager : MonoBehaviour, IShareManager
{
    public List<ShareContentType> shared = new List<ShareContentType>();

    public void Initial(string sdkInfo) { }

    public void Share(Action<bool> callback, ShareContentType contentType)
    {
        shared.Add(contentType);
        Debug.Log("Share " + contentType);
        if (callback != null) callback(true);
    }
}

public class AdmobBannerManager : MonoBehaviour, IBannerAdsManager
{
    public bool showing;
    Action<BannerEventType, bool> listener;

    public void Initial(string sdkInfo) { }

    public void AddListener(Action<BannerEventType, bool> listener)
    {
        this.listener = listener;
        Raise(BannerEventType.OnBannerLoaded);
    }

    public void ShowBanner() { showing = true; Raise(BannerEventType.OnBannerShow); }

    public void HideBanner() { showing = false; Raise(BannerEventType.OnBannerHide); }

    /// <summary>
    /// Always true, even before any load, whereas real ad networks report false until an ad has
    /// loaded.
    /// </summary>
    public bool BannerIsAvaliable() { return true; }

    public bool BannerIsShowing() { return showing; }

    void Raise(BannerEventType eventType)
    {
        Debug.Log("Banner " + eventType);
        if (listener != null) listener(eventType, true);
    }
}

public class AdmobInterManager : MonoBehaviour, IInterAdsManager
{
    public int playCount;
    Action<InterEventType, bool> listener;

    public void Initial(string sdkInfo) { }

    public void AddListener(Action<InterEventType, bool> listener)
    {
        this.listener = listener;
        Raise(InterEventType.OnInterLoaded);
    }

    public void PlayInter(Action<bool> callback)
    {
        playCount++;
        // Play, close and the callback all happen inside this call, with success; a real
        // interstitial closes only when the user dismisses it.
        Raise(InterEventType.OnInterPlay);
        Raise(InterEventType.OnInterClose);
        if (callback != null) callback(true);
    }

    public bool InterIsAvaliable() { return true; }

    void Raise(InterEventType eventType)
    {
        Debug.Log("Inter " + eventType);
        if (listener != null) listener(eventType, true);
    }
}

public class AdmobVideoManager : MonoBehaviour, IVideoAdsManager
{
    public int playCount;
    Action<VideoEventType, bool> listener;

    public void Initial(string sdkInfo) { }

    public void AddListener(Action<VideoEventType, bool> listener)
    {
        this.listener = listener;
        Raise(VideoEventType.OnVideoLoaded);
    }

    public void PlayVideo(Action<bool> callback)
    {
        playCount++;
        Raise(VideoEventType.OnVideoPlay);
        Raise(VideoEventType.OnVideoClose);
        if (callback != null) callback(true);
    }

    public bool VideoIsAvaliable() { return true; }

    void Raise(VideoEventType eventType)
    {
        Debug.Log("Video " + eventType);
        if (listener != null) listener(eventType, true);
    }
}

public class UmengManager : MonoBehaviour, IAnalysticManager
{
    public List<string> events = new List<string>();

    public void Initial(string sdkInfo) { }

    void Log(string e) { events.Add(e); Debug.Log("Analytics " + e); }

    public void Payment(double cash, int currency, int channel) { Log("Payment " + cash + " " + currency + " " + channel); }
    public void Payment(double cash, string productID, int amount, double price, int channel) { Log("Payment " + cash + " " + productID + " " + amount + " " + price + " " + channel); }
    public void BuyItem(string itemName, int number, double price) { Log("BuyItem " + itemName + " " + number + " " + price); }
    public void UseItem(string itemName, int number, double price) { Log("UseItem " + itemName + " " + number + " " + price); }
    public void BonusCount(int currency, int source) { Log("BonusCount " + currency + " " + source); }
    public void PlayerLevel(int level) { Log("PlayerLevel " + level); }
    public void StartLevel(string levelName) { Log("StartLevel " + levelName); }
    public void FinishLevel(string levelName) { Log("FinishLevel " + levelName); }
    public void FailLevel(string levelName) { Log("FailLevel " + levelName); }
    public void OpenPage(string pageName) { Log("OpenPage " + pageName); }
    public void EventCount(string eventID) { Log("EventCount " + eventID); }
    public void EventCount(string eventID, string label) { Log("EventCount " + eventID + " " + label); }
}

public class AliFeedbackManager : MonoBehaviour, IFeedbackManager
{
    public int shownCount;

    public void Initial(string sdkInfo) { }

    public void ShowFeedback() { shownCount++; Debug.Log("Feedback shown"); }
}

public class GameCenterManager : MonoBehaviour, IGameCenterManager
{
    public int boardShownCount;
    public long lastScore;

    public void Initial(string sdkInfo) { }

    public void ShowLeaderBoard() { boardShownCount++; Debug.Log("Leaderboard shown"); }

    public void SubmitScores(long scores) { lastScore = scores; Debug.Log("Score submitted " + scores); }
}
