/*
 * Declares the names by which config entries pick an SDK, the events and parameters passed back,
 * and one interface for each kind of manager. Each SDK-type member name plus "Manager" is the
 * class SDKFactory creates, so adding an SDK means adding a member here and a class with that
 * exact name. Each interface has an Initial method that takes the SDKUnit's sdkInfo string; the
 * purchasing one also takes the item list. The ad interfaces report progress through AddListener
 * callbacks.
 */
using System;
using System.Collections.Generic;

#region SDK类型

/// <summary>
/// Member names must equal the sdkType strings in the config exactly, because Enum.TryParse
/// compares them case-sensitively.
/// </summary>
public enum IAPSDKType { DGIAP }

public enum ReviewSDKType { DGReview }

public enum ShareSDKType { Share }

public enum BannerAdsSDKType { AdmobBanner }

public enum InterAdsSDKType { AdmobInter }

public enum VideoAdsSDKType { AdmobVideo }

public enum AnalysticSDKType { Umeng }

public enum FeedbackSDKType { AliFeedback }

public enum GameCenterSDKType { GameCenter }

#endregion

#region 事件和参数

public enum BannerEventType { OnBannerLoaded, OnBannerShow, OnBannerHide }

public enum InterEventType { OnInterLoaded, OnInterPlay, OnInterClose }

public enum VideoEventType { OnVideoLoaded, OnVideoPlay, OnVideoClose }

public enum ShareContentType { LocalImage }

// 顺序与配置里的物品列表一致
public enum ItemName { Item1, Item2, Item3 }

/// <summary>
/// Has one member for each field of SDKAdditionData: verifyMode, showBanner and interCount.
/// </summary>
public enum DGParamsType { VerifyMode, ShowBanner, InterCount }

#endregion

#region 接口

public interface IPurchasingManager
{
    void Initial(string sdkInfo, List<ItemUnit> items);
    void PurchaseItem(string itemID, Action<bool> callback);
    void RestorePurchase(Action<bool> callback);
}

public interface IReviewManager
{
    void Initial(string sdkInfo);
    void Review(Action<bool> callback);
}

public interface IShareManager
{
    void Initial(string sdkInfo);
    void Share(Action<bool> callback, ShareContentType contentType);
}

public interface IBannerAdsManager
{
    void Initial(string sdkInfo);
    void AddListener(Action<BannerEventType, bool> listener);
    void ShowBanner();
    void HideBanner();
    bool BannerIsAvaliable();
    bool BannerIsShowing();
}

public interface IInterAdsManager
{
    void Initial(string sdkInfo);
    void AddListener(Action<InterEventType, bool> listener);
    void PlayInter(Action<bool> callback);
    bool InterIsAvaliable();
}

public interface IVideoAdsManager
{
    void Initial(string sdkInfo);
    void AddListener(Action<VideoEventType, bool> listener);
    void PlayVideo(Action<bool> callback);
    bool VideoIsAvaliable();
}

public interface IAnalysticManager
{
    void Initial(string sdkInfo);
    void Payment(double cash, int currency, int channel);
    void Payment(double cash, string productID, int amount, double price, int channel);
    void BuyItem(string itemName, int number, double price);
    void UseItem(string itemName, int number, double price);
    void BonusCount(int currency, int source);
    void PlayerLevel(int level);
    void StartLevel(string levelName);
    void FinishLevel(string levelName);
    void FailLevel(string levelName);
    void OpenPage(string pageName);
    void EventCount(string eventID);
    void EventCount(string eventID, string label);
}

public interface IFeedbackManager
{
    void Initial(string sdkInfo);
    void ShowFeedback();
}

public interface IGameCenterManager
{
    void Initial(string sdkInfo);
    void ShowLeaderBoard();
    void SubmitScores(long scores);
}

#endregion
