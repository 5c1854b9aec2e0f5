// The share button and the SDK hub as SDKDemo shows it, with the hub's own rules.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SdkTests : GameTest
{
    /// <summary>
    /// Launches the game and advances 3.5 s of game time, so the hub's remote parameters (which
    /// arrive 3 s after Awake) are loaded before the demo object is returned.
    /// </summary>
    static SDKDemo Demo()
    {
        Launch();
        Host.Run(3.5f);
        return Object.FindObjectOfType<SDKDemo>();
    }

    /// <summary>
    /// Returns the first live object of type T in the scene; the tests use it to read the call
    /// counters that each SDK manager keeps.
    /// </summary>
    static T Service<T>() where T : Object => Object.FindObjectOfType<T>();

    [Fact]
    public void ShareButtonReachesTheShareSheetThroughTheHub()
    {
        Launch();
        UI.shareGame();
        Assert.Equal(new[] { ShareContentType.LocalImage }, Service<ShareManager>().shared);
    }

    [Fact]
    public void DemoAdsShowAndHideTheBannerAndPlayAnInterstitialAndAVideo()
    {
        SDKDemo demo = Demo();
        var banner = new List<BannerEventType>();
        // Subscribing before calling Ads captures the show and the hide events in the order they
        // fire; the success flag is ignored.
        SDKBinding.Instance.onBannerEvent += (e, ok) => banner.Add(e);
        demo.Ads();
        Assert.Equal(new[] { BannerEventType.OnBannerShow, BannerEventType.OnBannerHide }, banner);
        Assert.False(SDKBinding.Instance.BannerIsShowing());
        Assert.Equal(1, Service<AdmobInterManager>().playCount);
        Assert.Equal(1, Service<AdmobVideoManager>().playCount);
    }

    [Fact]
    public void DemoPurchaseAndRestoreAnswerUnpaidUnlessTheStoreIsSetPaid()
    {
        SDKDemo demo = Demo();
        bool? restored = null;
        // While the DG store is unpaid, the purchase is still recorded by item name, but
        // AlreadyPurchase stays false and the restore callback receives false.
        demo.PurchaseItem();
        SDKBinding.Instance.RestorePurchase(IAPSDKType.DGIAP, ok => restored = ok);
        Assert.Equal(new[] { "item1" }, Service<DGIAPManager>().purchased);
        Assert.False(SDKBinding.Instance.AlreadyPurchase());
        Assert.False(restored);

        // Paid is a static flag on the manager, so once it is set, both the next purchase and the
        // restore succeed and 1 is stored under the AlreadyPurchase key.
        DGIAPManager.Paid = true;
        demo.PurchaseItem();
        SDKBinding.Instance.RestorePurchase(IAPSDKType.DGIAP, ok => restored = ok);
        Assert.Equal(1, PlayerPrefs.GetInt("AlreadyPurchase"));
        Assert.True(restored);
    }

    [Fact]
    public void DemoReviewsOnceAndReachesFeedbackGameCenterAndAnalytics()
    {
        SDKDemo demo = Demo();
        demo.Review();
        // The second call exercises the once-only rule: reviewCount stays at 1 and the hub reports
        // that a review already happened.
        demo.Review();
        Assert.Equal(1, Service<DGReviewManager>().reviewCount);
        Assert.True(SDKBinding.Instance.AlreadyReview());

        demo.ShowFeedback();
        demo.ShowLeaderBoard();
        Assert.True(SDKBinding.Instance.SubmitScores(GameCenterSDKType.GameCenter, 42));
        Assert.Equal(1, Service<AliFeedbackManager>().shownCount);
        Assert.Equal(1, Service<GameCenterManager>().boardShownCount);
        Assert.Equal(42, Service<GameCenterManager>().lastScore);

        demo.Analystic();
        List<string> events = Service<UmengManager>().events;
        // Ten entries are expected; each one reads as the call's name followed by its arguments
        // separated by spaces, as the checked strings show.
        Assert.Equal(10, events.Count);
        Assert.Contains("BuyItem item name 1 0.99", events);
        Assert.Contains("StartLevel level name", events);
        Assert.Contains("EventCount event id", events);
        Assert.Contains("BonusCount 100 0", events);
    }

    [Fact]
    public void RemoteParametersComeFromTheParamsFileElseTheDefaultAndServerTimeAnswers()
    {
        SDKDemo demo = Demo();
        demo.DGParams();
        // The default passed in is "1" but "0" comes back, so the value in the params file wins
        // over the default; likewise InterCount reads 3 instead of 9, and an unknown name falls
        // back to its default of 7.
        Assert.Equal("0", SDKBinding.Instance.GetParam(DGParamsType.VerifyMode, "1"));
        Assert.False(SDKBinding.Instance.additionData.verifyMode);
        Assert.True(SDKBinding.Instance.additionData.showBanner);
        Assert.Equal(3, SDKBinding.Instance.GetParam_Int(DGParamsType.InterCount, 9));
        Assert.Equal(7, Singleton<DGParamManager>.Instance.GetParam_Int("NoSuchParam", 7));

        string time = null;
        // The time string is read right after the call, so the callback must have run by then; a
        // failure stores "failed", which does not parse as a date.
        SDKBinding.Instance.GetServerTime((ok, t) => time = ok ? t : "failed");
        Assert.True(System.DateTime.TryParse(time, out _));
    }

    [Fact]
    public void HubPicksAdsByWeightAndReportsFalseBeforeItsParamsForAnUnknownTypeOrItemOrAnEmptyHub()
    {
        Launch();
        SDKBinding hub = SDKBinding.Instance;
        // The remote params (and the ad weights) arrive 3 s after Awake: until then no ad plays.
        Assert.False(hub.PlayInter(null) || hub.PlayVideo(null) || hub.ShowBanner(BannerAdsSDKType.AdmobBanner));
        Host.Run(3.5f);
        // With both Admob weights set to 0, no interstitial or video source is picked and both
        // calls return false.
        hub.additionData.interChance[InterAdsSDKType.AdmobInter] = 0;
        hub.additionData.videoChance[VideoAdsSDKType.AdmobVideo] = 0;
        Assert.False(hub.PlayInter(null));
        Assert.False(hub.PlayVideo(null));
        // A weight of 5 makes the interstitial playable; the video count staying at 0 shows that
        // only the interstitial path ran.
        hub.additionData.interChance[InterAdsSDKType.AdmobInter] = 5;
        Assert.True(hub.PlayInter(null));
        Assert.Equal(1, Service<AdmobInterManager>().playCount);
        Assert.Equal(0, Service<AdmobVideoManager>().playCount);
        // Turning showBanner off blocks the banner even for a valid banner type.
        hub.additionData.showBanner = false;
        Assert.False(hub.ShowBanner(BannerAdsSDKType.AdmobBanner));

        bool? paid = null;
        // paid starts as null and Assert.False fails on null, so an unknown IAP type must still
        // invoke the callback with false rather than skip it.
        hub.PurchaseItem((IAPSDKType)9, ItemName.Item1, ok => paid = ok);
        Assert.False(paid);
        paid = null;
        hub.PurchaseItem(IAPSDKType.DGIAP, (ItemName)9, ok => paid = ok); // no such item in the config
        Assert.False(paid);
        Assert.False(hub.Review((ReviewSDKType)9, null));
        Assert.False(hub.Share((ShareSDKType)9, ShareContentType.LocalImage, null));
        Assert.False(hub.Analystic_EventCount((AnalysticSDKType)9, "e"));
        Assert.False(hub.ShowLeaderBoard((GameCenterSDKType)9));

        // A second hub (as a reloaded scene makes) set up nothing: every kind is empty until it goes.
        SDKBinding empty = new GameObject("SDKBinding").AddComponent<SDKBinding>();
        paid = null;
        // The new hub has not run a frame yet, so it answers every request with false.
        empty.PurchaseItem(IAPSDKType.DGIAP, ItemName.Item1, ok => paid = ok);
        Assert.False(paid);
        Assert.False(empty.PlayInter(null) || empty.ShowBanner(BannerAdsSDKType.AdmobBanner) || empty.ShowFeedback(FeedbackSDKType.AliFeedback));
        // After one frame, the second hub has destroyed itself; Unity's overloaded == makes a
        // destroyed component compare equal to null.
        Host.Frame();
        Assert.True(empty == null);
        // The count is still 1, which shows the empty hub's PlayInter never reached the Admob
        // manager.
        Assert.Equal(1, Service<AdmobInterManager>().playCount);
    }
}
