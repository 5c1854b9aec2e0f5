/*
 * Provides one persistent Unity object through which the game reaches purchase, review, share,
 * banner, interstitial and video ads, analytics, feedback and leaderboard services. On the first
 * Awake it reads a config and creates one manager per selected SDK type through SDKFactory. Each
 * manager is stored in a dictionary keyed by its enum. Every public call then looks up the
 * requested type and forwards to that manager, returning false or calling back false when none is
 * registered. Three seconds after startup it fills additionData from remote parameters, which the
 * ad methods need for the banner switch and for the weighted random choice of interstitial or
 * video provider. Ad manager events come back through the three handlers to the public Action
 * fields.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class SDKBinding : Singleton<SDKBinding>
{

    #region 广告回掉

    /// <summary>
    /// Raised from BannerEventHandler before the local hooks run, with the event type and flag that
    /// any banner manager reports; null until some caller subscribes with +=.
    /// </summary>
    public Action<BannerEventType, bool> onBannerEvent;

    /// <summary>
    /// Same pattern as onBannerEvent, raised by InterEventHandler for every registered interstitial
    /// manager.
    /// </summary>
    public Action<InterEventType, bool> onInterEvent;

    /// <summary>
    /// Raised by VideoEventHandler for every registered video manager, so subscribers see events
    /// from all video providers without being told which one sent them.
    /// </summary>
    public Action<VideoEventType, bool> onVideoEvent;

    #endregion

    /// <summary>
    /// Built once by InitAdditionData from remote parameters; holds the banner switch and the
    /// per-provider weights that PlayVideo and PlayInter draw from.
    /// </summary>
    public SDKAdditionData additionData;

    /// <summary>
    /// Registered purchasing managers keyed by SDK type, filled only by InitSDKByConfig; a type
    /// missing here makes PurchaseItem and RestorePurchase call back false.
    /// </summary>
    private Dictionary<IAPSDKType, IPurchasingManager> iapSDKDic = new Dictionary<IAPSDKType, IPurchasingManager>();

    private Dictionary<ReviewSDKType, IReviewManager> rateSDKDic = new Dictionary<ReviewSDKType, IReviewManager>();

    private Dictionary<ShareSDKType, IShareManager> shareSDKDic = new Dictionary<ShareSDKType, IShareManager>();

    /// <summary>
    /// Banner managers; ShowBanner and HideBanner address one by type, while BannerIsAvaliable and
    /// BannerIsShowing scan all of them.
    /// </summary>
    private Dictionary<BannerAdsSDKType, IBannerAdsManager> bannerAdsSDKDic = new Dictionary<BannerAdsSDKType, IBannerAdsManager>();

    /// <summary>
    /// Interstitial managers; PlayInter takes no type and picks among the ready ones using
    /// additionData.interChance.
    /// </summary>
    private Dictionary<InterAdsSDKType, IInterAdsManager> interAdsSDKDic = new Dictionary<InterAdsSDKType, IInterAdsManager>();

    private Dictionary<VideoAdsSDKType, IVideoAdsManager> videoAdsSDKDic = new Dictionary<VideoAdsSDKType, IVideoAdsManager>();

    /// <summary>
    /// Analytics managers; each Analystic_ method forwards only to the one named by its sdkType
    /// argument, not to all of them.
    /// </summary>
    private Dictionary<AnalysticSDKType, IAnalysticManager> analysticSDKDic = new Dictionary<AnalysticSDKType, IAnalysticManager>();

    private Dictionary<FeedbackSDKType, IFeedbackManager> feedbackSDKDic = new Dictionary<FeedbackSDKType, IFeedbackManager>();

    private Dictionary<GameCenterSDKType, IGameCenterManager> gameCenterSDKDic = new Dictionary<GameCenterSDKType, IGameCenterManager>();

    /// <summary>
    /// GetItemInfo indexes this list by the integer value of ItemName, so entry n answers ItemName
    /// value n.
    /// </summary>
    private List<ItemUnit> itemsDataList = new List<ItemUnit>();

    /// <summary>
    /// Static, so it outlives this object and blocks a second Initial even when a later scene
    /// brings another SDKBinding.
    /// </summary>
    private static bool alreadyInitial = false;
    /// <summary>
    /// The first instance to wake does all setup and stores itself in _Instance; any later copy
    /// skips setup and is destroyed when Instance does not resolve to it, so only one set of SDK
    /// managers is created.
    /// </summary>
    void Awake()
    {
        if (!alreadyInitial)
        {
            // Kept across scene loads so the managers and the pending delayed call survive a scene
            // change.
            DontDestroyOnLoad(this.gameObject);
            Initial();
            // Remote parameters are read three seconds later, presumably so DGParamManager, added
            // during Initial, has time to load them. Until then additionData stays null, and
            // PlayVideo, PlayInter and ShowBanner return false if called in that window.
            Invoke("DelayInitial", 3f);
            alreadyInitial = true;
            // Set before the three-second call fires, which matters because InitAdditionData reads
            // its parameters through Instance.
            _Instance = this;
        }

        if (Instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    void Start()
    {

    }

    /// <summary>
    /// A null config stops everything here: the helper objects are not added and every SDK
    /// dictionary stays empty, so later feature calls return false or call back false.
    /// </summary>
    void Initial()
    {
        SDKConfigData configData = SDKConfigReader.ReadConfigData();
        if (configData == null)
        {
            return;
        }

        // Kept for GetItemInfo; the same list is also handed to each purchasing manager's Initial.
        itemsDataList = configData.itemsDataList;

        // Helpers are added before any SDK manager is created, so their objects already exist when
        // each manager's Initial runs.
        InitCommonScripts();

        InitSDKByConfig(configData);
    }



    /// <summary>
    /// Target of the Invoke in Awake, which names it by string; renaming it without changing that
    /// string stops the delayed setup.
    /// </summary>
    void DelayInitial()
    {
        InitAdditionData();
    }


    void InitCommonScripts()
    {
        AddScriptsToScene<UFThreadLoom>(true);
        AddScriptsToScene<DGParamManager>(true);
    }

    /// <summary>
    /// Creates a new GameObject named after the type's full name and attaches T; there is no check
    /// for an existing one, so each call adds another object.
    /// </summary>
    void AddScriptsToScene<T>(bool dontDestroy)
    {
        GameObject go = new GameObject(typeof(T).ToString());
        go.AddComponent(typeof(T));
        if (dontDestroy)
        {
            DontDestroyOnLoad(go);
        }
    }

    /// <summary>
    /// Reads each remote parameter with a default used when DGParamManager has no value: verify
    /// mode and banners default to 1, interCount to 3. Any value other than 1 turns a flag off, so
    /// 0 and 2 both mean false.
    /// </summary>
    void InitAdditionData()
    {
        additionData = new SDKAdditionData();
        additionData.verifyMode = Instance.GetParam_Int(DGParamsType.VerifyMode, 1) == 1;
        additionData.showBanner = Instance.GetParam_Int(DGParamsType.ShowBanner, 1) == 1;
        additionData.interCount = Instance.GetParam_Int(DGParamsType.InterCount, 3);

        // Every enum member gets a weight, using the member's name as the parameter key with
        // default 1. Providers with no remote value therefore share the draw equally: two such
        // providers that are both ready are each picked half the time.
        foreach (InterAdsSDKType enumType in Enum.GetValues(typeof(InterAdsSDKType)))
        {
            int chance = Singleton<DGParamManager>.Instance.GetParam_Int(enumType.ToString(), 1);
            additionData.interChance.Add(enumType, chance);
        }

        // Video weights are built the same way and read by PlayVideo.
        foreach (VideoAdsSDKType enumType in Enum.GetValues(typeof(VideoAdsSDKType)))
        {
            int chance = Singleton<DGParamManager>.Instance.GetParam_Int(enumType.ToString(), 1);
            additionData.videoChance.Add(enumType, chance);
        }

    }

    /// <summary>
    /// Each block follows the same steps: map the enum name to a class name through SDKFactory,
    /// create the instance, skip it if creation returned null, call Initial with that entry's
    /// sdkInfo, and only then store it. A type whose creation fails is absent from its dictionary,
    /// and calls for it behave as if it had not been configured.
    /// </summary>
    void InitSDKByConfig(SDKConfigData configData)
    {
        if (configData == null)
        {
            return;
        }

        // IAP
        if (configData.GetSelectedIap() != null)
        {
            foreach (var iap in configData.GetSelectedIap())
            {
                string className = SDKFactory.GetSDKClassName(iap.Key.ToString());
                IPurchasingManager obj = SDKFactory.CreateUnityInstance<IPurchasingManager>(className, true);
                if (obj == null)
                {
                    continue;
                }
                // Purchasing managers alone also receive the item list along with their sdkInfo.
                obj.Initial(iap.Value.sdkInfo, configData.itemsDataList);
                iapSDKDic.Add(iap.Key, obj);
            }
        }
        // Review
        if (configData.GetSelectRate() != null)
        {
            foreach (var rate in configData.GetSelectRate())
            {
                string className = SDKFactory.GetSDKClassName(rate.Key.ToString());
                IReviewManager obj = SDKFactory.CreateUnityInstance<IReviewManager>(className, true);
                if (obj == null)
                {
                    continue;
                }
                obj.Initial(rate.Value.sdkInfo);
                rateSDKDic.Add(rate.Key, obj);
            }
        }
        // Share
        if (configData.GetSelectShare() != null)
        {
            foreach (var share in configData.GetSelectShare())
            {
                string className = SDKFactory.GetSDKClassName(share.Key.ToString());
                IShareManager obj = SDKFactory.CreateUnityInstance<IShareManager>(className, true);
                if (obj == null)
                {
                    continue;
                }
                obj.Initial(share.Value.sdkInfo);
                shareSDKDic.Add(share.Key, obj);
            }
        }

        // BannerAds
        if (configData.GetSelectedBannerAds() != null)
        {
            foreach (var bannerAds in configData.GetSelectedBannerAds())
            {
                string className = SDKFactory.GetSDKClassName(bannerAds.Key.ToString());
                IBannerAdsManager obj = SDKFactory.CreateUnityInstance<IBannerAdsManager>(className, true);
                if (obj == null)
                {
                    continue;
                }
                obj.Initial(bannerAds.Value.sdkInfo);
                // The shared handler is attached before the manager is stored, so any event it
                // raises reaches BannerEventHandler and from there onBannerEvent.
                obj.AddListener(BannerEventHandler);
                bannerAdsSDKDic.Add(bannerAds.Key, obj);
            }
        }

        // InterAds
        if (configData.GetSelectedInterAds() != null)
        {
            foreach (var interAds in configData.GetSelectedInterAds())
            {
                string className = SDKFactory.GetSDKClassName(interAds.Key.ToString());
                IInterAdsManager obj = SDKFactory.CreateUnityInstance<IInterAdsManager>(className, true);
                if (obj == null)
                {
                    continue;
                }
                obj.Initial(interAds.Value.sdkInfo);
                // Interstitial events route through InterEventHandler to onInterEvent.
                obj.AddListener(InterEventHandler);
                interAdsSDKDic.Add(interAds.Key, obj);
            }
        }

        // VideoAds
        if (configData.GetSelectedVideoAds() != null)
        {
            foreach (var videoAds in configData.GetSelectedVideoAds())
            {
                string className = SDKFactory.GetSDKClassName(videoAds.Key.ToString());
                IVideoAdsManager obj = SDKFactory.CreateUnityInstance<IVideoAdsManager>(className, true);
                if (obj == null)
                {
                    continue;
                }
                obj.Initial(videoAds.Value.sdkInfo);
                // Video events route through VideoEventHandler to onVideoEvent.
                obj.AddListener(VideoEventHandler);
                videoAdsSDKDic.Add(videoAds.Key, obj);
            }
        }

        // Analystic
        if (configData.GetSelectedAnalystic() != null)
        {
            foreach (var analystic in configData.GetSelectedAnalystic())
            {
                string className = SDKFactory.GetSDKClassName(analystic.Key.ToString());
                IAnalysticManager obj = SDKFactory.CreateUnityInstance<IAnalysticManager>(className, true);
                if (obj == null)
                {
                    continue;
                }
                obj.Initial(analystic.Value.sdkInfo);
                analysticSDKDic.Add(analystic.Key, obj);
            }
        }


        // Feedback
        if (configData.GetSelectedFeedback() != null)
        {
            foreach (var feedback in configData.GetSelectedFeedback())
            {
                string className = SDKFactory.GetSDKClassName(feedback.Key.ToString());
                IFeedbackManager obj = SDKFactory.CreateUnityInstance<IFeedbackManager>(className, true);
                if (obj == null)
                {
                    continue;
                }
                obj.Initial(feedback.Value.sdkInfo);
                feedbackSDKDic.Add(feedback.Key, obj);
            }
        }

        // GameCenter
        if (configData.GetSelectedGameCenter() != null)
        {
            foreach (var gameCenter in configData.GetSelectedGameCenter())
            {
                string className = SDKFactory.GetSDKClassName(gameCenter.Key.ToString());
                IGameCenterManager obj = SDKFactory.CreateUnityInstance<IGameCenterManager>(className, true);
                if (obj == null)
                {
                    continue;
                }
                obj.Initial(gameCenter.Value.sdkInfo);
                gameCenterSDKDic.Add(gameCenter.Key, obj);
            }
        }

    }


    #region DGParams

    /// <summary>
    /// 获取服务器时间
    /// </summary>
    /// <param name="callback"></param>
    public void GetServerTime(Action<bool, string> callback)
    {
        // Passes the callback straight to DGParamManager; the bool and string it receives come
        // from there.
        Singleton<DGParamManager>.Instance.getServerTime(callback);
    }

    /// <summary>
    /// 获取参数
    /// </summary>
    /// <param name="pType"></param>
    /// <param name="defaultVal"></param>
    /// <returns></returns>
    public string GetParam(DGParamsType pType, string defaultVal = "")
    {
        return Singleton<DGParamManager>.Instance.GetParam(pType, defaultVal);
    }


    /// <summary>
    /// 获取参数Int值
    /// </summary>
    /// <param name="pType"></param>
    /// <param name="defaultVal"></param>
    /// <returns></returns>
    public int GetParam_Int(DGParamsType pType, int defaultVal = -1)
    {
        // The default here is -1, while InitAdditionData passes its own defaults explicitly.
        return Singleton<DGParamManager>.Instance.GetParam_Int(pType, defaultVal);
    }

    #endregion

    #region 内购相关



    /// <summary>
    /// 内购物品
    /// </summary>
    public void PurchaseItem(IAPSDKType sdkType, ItemName itemName, Action<bool> callback)
    {
        // Each failure path in this method calls the callback with false right away, so callback
        // has to be non-null.
        if (iapSDKDic == null || iapSDKDic.Count == 0)
        {
            callback.Invoke(false);
            return;
        }

        IPurchasingManager iap = null;
        if (iapSDKDic.TryGetValue(sdkType, out iap))
        {
            // The item is looked up only after the SDK type is found; an ItemName outside the
            // configured list yields null and a false callback without calling the manager.
            ItemUnit itemData = GetItemInfo(itemName);

            if (itemData != null)
            {
                iap.PurchaseItem(itemData.itemID, (bool success) =>
                {
                    // The caller's callback runs before AlreadyPurchase is set, so calling
                    // AlreadyPurchase() inside it on a first purchase still returns false.
                    callback.Invoke(success);
                    if (success)
                    {
                        SDKAdditionData.AlreadyPurchase = true;
                    }
                });
            }
            else
            {
                callback.Invoke(false);
            }

        }
        else
        {
            callback.Invoke(false);
            return;
        }

    }

    /// <summary>
    /// 回复购买项
    /// </summary>
    public void RestorePurchase(IAPSDKType sdkType, Action<bool> callback)
    {
        if (iapSDKDic == null || iapSDKDic.Count == 0)
        {
            callback.Invoke(false);
            return;
        }

        IPurchasingManager iap = null;
        // Unlike PurchaseItem, the manager's result goes straight to the caller and
        // AlreadyPurchase is not set on a successful restore.
        if (iapSDKDic.TryGetValue(sdkType, out iap))
        {
            iap.RestorePurchase(callback);
        }
        else
        {
            callback.Invoke(false);
            return;
        }
    }


    /// <summary>
    /// Checks the enum's integer value against the list bounds: with three items, values 0 to 2
    /// return Clone() of that entry, while 3 or a negative value returns null.
    /// </summary>
    public ItemUnit GetItemInfo(ItemName itemName)
    {
        if ((int)itemName < 0 || (int)itemName > itemsDataList.Count - 1)
        {
            return null;
        }

        return itemsDataList[(int)itemName].Clone();
    }

    #endregion

    #region 评价

    /// <summary>
    /// 进行评价
    /// </summary>
    public bool Review(ReviewSDKType sdkType, Action<bool> callback)
    {
        // Returns false without calling the callback when no manager exists for the type; the
        // callback is only handed on when true is returned, unlike PurchaseItem, which reports
        // failure through the callback.
        if (rateSDKDic == null || rateSDKDic.Count == 0)
        {
            return false;
        }

        IReviewManager review = null;
        if (rateSDKDic.TryGetValue(sdkType, out review))
        {
            review.Review((success) =>
            {
                // Same order as in PurchaseItem: on the first success AlreadyReview is still false
                // inside the callback.
                callback.Invoke(success);
                if (success)
                {
                    SDKAdditionData.AlreadyReview = true;
                }
            });
            return true;
        }

        return false;
    }

    #endregion

    #region 分享

    public bool Share(ShareSDKType sdkType, ShareContentType contentType, Action<bool> callback)
    {
        // Like Review, failure is reported only by the false return; the callback and contentType
        // go to the manager untouched.
        Debug.Log("分享：");
        if (shareSDKDic == null || shareSDKDic.Count == 0)
        {
            return false;
        }
        Debug.Log("可以分享");

        IShareManager share = null;
        if (shareSDKDic.TryGetValue(sdkType, out share))
        {
            Debug.Log("开始分享");
            share.Share(callback, contentType);
            return true;
        }
        return false;
    }

    #endregion



    #region 广告

    /// <summary>
    /// 播放视频
    /// </summary>
    public bool PlayVideo(Action<bool> callback)
    {
        // Needs additionData as well as at least one manager, because the weights come from it.
        if (videoAdsSDKDic == null || videoAdsSDKDic.Count == 0 || additionData == null)
        {
            return false;
        }

        int totalWeight = 0;
        Dictionary<IVideoAdsManager, int> canPlayVideoDic = new Dictionary<IVideoAdsManager, int>();

        // Only providers that report an ad ready take part; a ready provider with no weight entry
        // is added with weight 0 and so can never be picked.
        foreach (var videoAds in videoAdsSDKDic)
        {
            if (videoAds.Value.VideoIsAvaliable())
            {
                int weight = 0;
                if (additionData.videoChance.ContainsKey(videoAds.Key))
                {
                    weight = additionData.videoChance[videoAds.Key];
                }
                canPlayVideoDic.Add(videoAds.Value, weight);
                totalWeight += weight;

            }
        }

        // If every ready provider has weight 0, nothing plays and false is returned even though
        // VideoIsAvaliable would return true.
        if (canPlayVideoDic.Count == 0 || totalWeight <= 0)
        {
            return false;
        }

        IVideoAdsManager targetVideoManager = null;
        // Random.Range with int arguments excludes its upper bound, so the roll runs from 1 to
        // totalWeight inclusive. Subtracting weights in enumeration order picks the first provider
        // that brings the roll to 0 or below: with weights 2 and 3, rolls 1 and 2 pick the first
        // and rolls 3 to 5 pick the second, a 2 in 5 chance for the first.
        int randomVal = UnityEngine.Random.Range(1, totalWeight + 1);
        foreach (var videoManager in canPlayVideoDic)
        {
            randomVal -= videoManager.Value;
            if (randomVal <= 0)
            {
                targetVideoManager = videoManager.Key;
                break;
            }
        }

        if (targetVideoManager != null)
        {
            // A true return means only that a provider was asked to play; the outcome arrives
            // through callback.
            targetVideoManager.PlayVideo(callback);
            return true;
        }

        return false;
    }


    /// <summary>
    /// 播放插屏
    /// </summary>
    public bool PlayInter(Action<bool> callback)
    {
        // Same weighted draw as PlayVideo, using interChance instead of videoChance.
        if (interAdsSDKDic == null || interAdsSDKDic.Count == 0 || additionData == null)
        {
            return false;
        }


        int totalWeight = 0;
        Dictionary<IInterAdsManager, int> canPlayInterDic = new Dictionary<IInterAdsManager, int>();

        foreach (var interAds in interAdsSDKDic)
        {
            if (interAds.Value.InterIsAvaliable())
            {

                int weight = 0;
                if (additionData.interChance.ContainsKey(interAds.Key))
                {
                    weight = additionData.interChance[interAds.Key];
                }
                canPlayInterDic.Add(interAds.Value, weight);
                totalWeight += weight;

            }
        }

        if (canPlayInterDic.Count == 0 || totalWeight <= 0)
        {
            return false;
        }

        IInterAdsManager targetInterManager = null;
        int randomVal = UnityEngine.Random.Range(1, totalWeight + 1);
        foreach (var interManager in canPlayInterDic)
        {
            randomVal -= interManager.Value;
            if (randomVal <= 0)
            {
                targetInterManager = interManager.Key;
                break;
            }
        }

        if (targetInterManager != null)
        {
            targetInterManager.PlayInter(callback);
            return true;
        }

        return false;
    }

    /// <summary>
    /// 显示Banner
    /// </summary>
    public bool ShowBanner(BannerAdsSDKType sdkType)
    {
        // Unlike the interstitial and video methods, the caller names the provider here. The
        // remote showBanner switch can refuse it, and a manager that reports no banner ready also
        // gives false.
        if (bannerAdsSDKDic == null || bannerAdsSDKDic.Count == 0 || additionData == null)
        {
            return false;
        }

        if (!additionData.showBanner)
        {
            return false;
        }


        IBannerAdsManager iBannerManager = null;
        if (bannerAdsSDKDic.TryGetValue(sdkType, out iBannerManager) && iBannerManager.BannerIsAvaliable())
        {
            iBannerManager.ShowBanner();
            return true;
        }

        return false;
    }

    /// <summary>
    /// 隐藏Banner
    /// </summary>
    public void HideBanner(BannerAdsSDKType sdkType)
    {
        // Does not consult additionData, so hiding works before the delayed setup and even when
        // the remote switch turned banners off.
        if (bannerAdsSDKDic == null || bannerAdsSDKDic.Count == 0)
        {
            return;
        }

        IBannerAdsManager iBannerManager = null;
        if (bannerAdsSDKDic.TryGetValue(sdkType, out iBannerManager))
        {
            iBannerManager.HideBanner();
        }
    }




    #endregion



    #region GameCenter

    /// <summary>
    /// 显示排行榜
    /// </summary>
    public bool ShowLeaderBoard(GameCenterSDKType sdkType)
    {
        // Returns true once the call is forwarded; whether the board actually appears is not
        // reported back.
        if (gameCenterSDKDic == null || gameCenterSDKDic.Count == 0)
        {
            return false;
        }

        IGameCenterManager iGameCenter = null;
        if (gameCenterSDKDic.TryGetValue(sdkType, out iGameCenter))
        {
            iGameCenter.ShowLeaderBoard();
            return true;
        }
        return false;
    }


    /// <summary>
    /// 提交得分
    /// </summary>
    public bool SubmitScores(GameCenterSDKType sdkType, long scores)
    {
        // Same lookup pattern; the score goes on unchanged, and true only means a manager was
        // found.
        if (gameCenterSDKDic == null || gameCenterSDKDic.Count == 0)
        {
            return false;
        }

        IGameCenterManager iGameCenter = null;
        if (gameCenterSDKDic.TryGetValue(sdkType, out iGameCenter))
        {
            iGameCenter.SubmitScores(scores);
            return true;
        }

        return false;

    }


    #endregion

    #region Feedback

    /// <summary>
    /// 显示反馈
    /// </summary>
    public bool ShowFeedback(FeedbackSDKType sdkType)
    {
        // True only means a feedback manager for the type was found and asked to show.
        if (feedbackSDKDic == null || feedbackSDKDic.Count == 0)
        {
            return false;
        }

        IFeedbackManager iFeedback = null;
        if (feedbackSDKDic.TryGetValue(sdkType, out iFeedback))
        {
            iFeedback.ShowFeedback();
            return true;
        }

        return false;

    }

    #endregion

    #region Analystic

    /// <summary>
    /// 记录付款
    /// </summary>
    /// <param name="cash">付款法币数量</param>
    /// <param name="currency">付款虚拟币数量</param>
    /// <param name="channel">付款渠道(0:未填写 1:苹果官方 2:支付宝 3:微信 4:paypal 5:银联 6:google 7:其它)</param>
    /// <returns></returns>
    public bool Analystic_Payment(AnalysticSDKType sdkType, double cash, int currency, int channel)
    {
        // Every analytics method below follows this shape: false when no manager is registered for
        // sdkType, otherwise the arguments go on unchanged and true is returned.
        if (analysticSDKDic == null || analysticSDKDic.Count == 0)
        {
            return false;
        }

        IAnalysticManager analystic = null;
        if (analysticSDKDic.TryGetValue(sdkType, out analystic))
        {
            analystic.Payment(cash, currency, channel);
            return true;
        }

        return false;
    }

    /// <summary>
    /// 记录付款(带产品ID)
    /// </summary>
    /// <param name="cash"></param>
    /// <param name="productID"></param>
    /// <param name="amount"></param>
    /// <param name="price"></param>
    /// <param name="channel"></param>
    public bool Analystic_Payment(AnalysticSDKType sdkType, double cash, string productID, int amount, double price, int channel)
    {
        // Forwards all five values to the manager's matching Payment overload.
        if (analysticSDKDic == null || analysticSDKDic.Count == 0)
        {
            return false;
        }

        IAnalysticManager analystic = null;
        if (analysticSDKDic.TryGetValue(sdkType, out analystic))
        {
            analystic.Payment(cash, productID, amount, price, channel);
            return true;
        }

        return false;
    }

    /// <summary>
    /// 记录购买物品
    /// </summary>
    /// <param name="itemName">物品名</param>
    /// <param name="number">物品数量</param>
    /// <param name="price">物品单价(虚拟币价值)</param>
    public bool Analystic_BuyItem(AnalysticSDKType sdkType, string itemName, int number, double price)
    {
        if (analysticSDKDic == null || analysticSDKDic.Count == 0)
        {
            return false;
        }

        IAnalysticManager analystic = null;
        if (analysticSDKDic.TryGetValue(sdkType, out analystic))
        {
            analystic.BuyItem(itemName, number, price);
            return true;
        }

        return false;
    }

    /// <summary>
    /// 记录使用物品
    /// </summary>
    /// <param name="itemName">物品名</param>
    /// <param name="number">物品数量</param>
    /// <param name="price">物品单价(虚拟币价值)</param>
    public bool Analystic_UseItem(AnalysticSDKType sdkType, string itemName, int number, double price)
    {
        if (analysticSDKDic == null || analysticSDKDic.Count == 0)
        {
            return false;
        }

        IAnalysticManager analystic = null;
        if (analysticSDKDic.TryGetValue(sdkType, out analystic))
        {
            analystic.UseItem(itemName, number, price);
            return true;
        }

        return false;
    }

    /// <summary>
    /// 获取虚拟币
    /// </summary>
    /// <param name="currency"></param>
    /// <param name="source">
    /// 1 << 1 = 用户充值
    /// 1 << 2 = 活动赠送
    /// 1 << 3 = 系统赠送
    /// 1 << 4 = GM赠送
    /// 1 << 5 = 运营赠送
    /// 1 << 6 = 渠道赠送
    /// 1 << 10 = 其它来源
    /// </param>
    public bool Analystic_BonusCount(AnalysticSDKType sdkType, int currency, int source)
    {
        // source is passed through as given; nothing here checks it against the listed bit values.
        if (analysticSDKDic == null || analysticSDKDic.Count == 0)
        {
            return false;
        }

        IAnalysticManager analystic = null;
        if (analysticSDKDic.TryGetValue(sdkType, out analystic))
        {
            analystic.BonusCount(currency, source);
            return true;
        }

        return false;
    }

    /// <summary>
    /// 更新玩家等级
    /// </summary>
    /// <param name="level"></param>
    public bool Analystic_PlayerLevel(AnalysticSDKType sdkType, int level)
    {
        if (analysticSDKDic == null || analysticSDKDic.Count == 0)
        {
            return false;
        }

        IAnalysticManager analystic = null;
        if (analysticSDKDic.TryGetValue(sdkType, out analystic))
        {
            analystic.PlayerLevel(level);
            return true;
        }

        return false;
    }

    /// <summary>
    /// 记录关卡开始
    /// </summary>
    /// <param name="levelName"></param>
    public bool Analystic_StartLevel(AnalysticSDKType sdkType, string levelName)
    {
        if (analysticSDKDic == null || analysticSDKDic.Count == 0)
        {
            return false;
        }

        IAnalysticManager analystic = null;
        if (analysticSDKDic.TryGetValue(sdkType, out analystic))
        {
            analystic.StartLevel(levelName);
            return true;
        }

        return false;
    }

    /// <summary>
    /// 记录关卡成功
    /// </summary>
    /// <param name="levelName"></param>
    public bool Analystic_FinishLevel(AnalysticSDKType sdkType, string levelName)
    {
        if (analysticSDKDic == null || analysticSDKDic.Count == 0)
        {
            return false;
        }

        IAnalysticManager analystic = null;
        if (analysticSDKDic.TryGetValue(sdkType, out analystic))
        {
            analystic.FinishLevel(levelName);
            return true;
        }

        return false;
    }

    /// <summary>
    /// 记录关卡失败
    /// </summary>
    /// <param name="levelName"></param>
    public bool Analystic_FailLevel(AnalysticSDKType sdkType, string levelName)
    {
        if (analysticSDKDic == null || analysticSDKDic.Count == 0)
        {
            return false;
        }

        IAnalysticManager analystic = null;
        if (analysticSDKDic.TryGetValue(sdkType, out analystic))
        {
            analystic.FailLevel(levelName);
            return true;
        }

        return false;
    }

    /// <summary>
    /// 记录页面进入
    /// </summary>
    /// <param name="pageName"></param>
    public bool Analystic_OpenPage(AnalysticSDKType sdkType, string pageName)
    {
        if (analysticSDKDic == null || analysticSDKDic.Count == 0)
        {
            return false;
        }

        IAnalysticManager analystic = null;
        if (analysticSDKDic.TryGetValue(sdkType, out analystic))
        {
            analystic.OpenPage(pageName);
            return true;
        }

        return false;
    }

    /// <summary>
    /// 记录事件发生
    /// </summary>
    /// <param name="eventID"></param>
    public bool Analystic_EventCount(AnalysticSDKType sdkType, string eventID)
    {
        if (analysticSDKDic == null || analysticSDKDic.Count == 0)
        {
            return false;
        }

        IAnalysticManager analystic = null;
        if (analysticSDKDic.TryGetValue(sdkType, out analystic))
        {
            analystic.EventCount(eventID);
            return true;
        }

        return false;
    }

    /// <summary>
    /// 记录事件发生
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="label"></param>
    public bool Analystic_EventCount(AnalysticSDKType sdkType, string eventID, string label)
    {
        // Labelled variant; forwards to the two-argument EventCount on the manager.
        if (analysticSDKDic == null || analysticSDKDic.Count == 0)
        {
            return false;
        }

        IAnalysticManager analystic = null;
        if (analysticSDKDic.TryGetValue(sdkType, out analystic))
        {
            analystic.EventCount(eventID, label);
            return true;
        }

        return false;
    }

    #endregion

    #region 是否已内购

    /// <summary>
    /// Reads a static member of SDKAdditionData, so it works even while the additionData field is
    /// still null.
    /// </summary>
    public bool AlreadyPurchase()
    {
        return SDKAdditionData.AlreadyPurchase;
    }

    #endregion

    #region 是否已评价

    /// <summary>
    /// Also static on SDKAdditionData, set by Review after a successful callback.
    /// </summary>
    public bool AlreadyReview()
    {
        return SDKAdditionData.AlreadyReview;
    }

    #endregion

    #region 可用判断

    /// <summary>
    /// 视频是否可播放
    /// </summary>
    /// <returns></returns>
    public bool VideoIsAvaliable()
    {
        // Returns true as soon as any registered provider is ready, without checking additionData
        // or weights, so it can be true while PlayVideo still returns false; with no providers it
        // returns false.
        foreach (var videoAds in videoAdsSDKDic.Values)
        {
            if (videoAds.VideoIsAvaliable())
            {
                return true;

            }
        }
        return false;
    }

    /// <summary>
    /// 插屏是否可播放
    /// </summary>
    /// <returns></returns>
    public bool InterIsAvaliable()
    {
        // Same scan over interstitial managers, with the same gap between this answer and what
        // PlayInter will do.
        foreach (var interAds in interAdsSDKDic.Values)
        {
            if (interAds.InterIsAvaliable())
            {
                return true;

            }
        }
        return false;
    }

    /// <summary>
    /// Banner是否可播放
    /// </summary>
    /// <returns></returns>
    public bool BannerIsAvaliable()
    {
        // True if any banner manager is ready, whatever the showBanner switch that ShowBanner
        // checks.
        foreach (var banner in bannerAdsSDKDic.Values)
        {
            if (banner.BannerIsAvaliable())
            {
                return true;

            }
        }
        return false;
    }

    /// <summary>
    /// Banner是否已经显示了
    /// </summary>
    /// <returns></returns>
    public bool BannerIsShowing()
    {
        // True when any banner manager reports showing, so one visible banner is enough.
        foreach (var banner in bannerAdsSDKDic.Values)
        {
            if (banner.BannerIsShowing())
            {
                return true;

            }
        }
        return false;
    }
    #endregion


    #region 监听回掉
    /// <summary>
    /// Banner广告回掉
    /// </summary>
    /// <param name="eventType"></param>
    /// <param name="state"></param>
    void BannerEventHandler(BannerEventType eventType, bool state)
    {

        // Subscribers hear the event before the log line and the local hooks.
        if (onBannerEvent != null)
        {
            onBannerEvent(eventType, state);
        }

        Debug.Log(eventType + "  " + state);

        // Event types without a case get no local action; the hooks below are empty, so
        // onBannerEvent is where outside code reacts.
        switch (eventType)
        {
            case BannerEventType.OnBannerLoaded: OnBannerLoaded(state); break;
            case BannerEventType.OnBannerShow: OnBannerShow(); break;
            case BannerEventType.OnBannerHide: OnBannerHide(); break;
        }

    }

    void OnBannerLoaded(bool state)
    {

    }

    void OnBannerShow()
    {

    }

    void OnBannerHide()
    {

    }

    /// <summary>
    /// 插屏回调
    /// </summary>
    /// <param name="eventType"></param>
    /// <param name="state"></param>
    void InterEventHandler(InterEventType eventType, bool state)
    {
        // Forwarded first, then logged and dispatched, in the same order as banners.
        if (onInterEvent != null)
        {
            onInterEvent(eventType, state);
        }

        Debug.Log(eventType + "  " + state);

        switch (eventType)
        {
            case InterEventType.OnInterLoaded: OnInterLoaded(state); break;
            case InterEventType.OnInterPlay: OnInterPlay(); break;
            case InterEventType.OnInterClose: OnInterClose(state); break;
        }

    }

    void OnInterLoaded(bool state)
    {

    }

    void OnInterPlay()
    {

    }

    void OnInterClose(bool state)
    {

    }

    /// <summary>
    /// 视频广告回调
    /// </summary>
    /// <param name="eventType"></param>
    /// <param name="state"></param>
    void VideoEventHandler(VideoEventType eventType, bool state)
    {
        // Forwarded first, then logged and dispatched, in the same order as banners.
        if (onVideoEvent != null)
        {
            onVideoEvent(eventType, state);
        }

        Debug.Log(eventType + "  " + state);

        switch (eventType)
        {
            case VideoEventType.OnVideoLoaded: OnVideoLoaded(state); break;
            case VideoEventType.OnVideoPlay: OnVideoPlay(); break;
            case VideoEventType.OnVideoClose: OnVideoClose(state); break;
        }

    }

    void OnVideoLoaded(bool state)
    {

    }

    void OnVideoPlay()
    {

    }

    void OnVideoClose(bool state)
    {

    }
    #endregion
}
