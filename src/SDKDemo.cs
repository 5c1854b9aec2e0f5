/*
 * Shows how game code calls SDKBinding.Instance, one method per feature: reading a remote
 * parameter, buying and reading an item, asking for a review, checking and showing ads, sharing,
 * feedback, the leaderboard and analytics. Results are only stored in locals or left in empty
 * branches, so these methods do nothing beyond the calls themselves. Awake and OnDestroy pair up
 * to subscribe a handler to SDKBinding's banner event and remove it again.
 */
using UnityEngine;

public class SDKDemo : MonoBehaviour {

    #region DGParams
    public void DGParams()
    {
        int interCount = SDKBinding.Instance.GetParam_Int(DGParamsType.InterCount, 3);
    }

    #endregion

    #region Item

    public void PurchaseItem()
    {
        // Read before buying; on a first purchase it is still false inside the callback, because
        // SDKBinding sets the flag after invoking it.
        bool alreadyPurchase = SDKBinding.Instance.AlreadyPurchase();
        SDKBinding.Instance.PurchaseItem(IAPSDKType.DGIAP, ItemName.Item1, (success) =>
        {
            
            if (success)
            {
                
                // Each GetItemInfo call repeats the bounds check and calls Clone again, three
                // times in this branch.
                if (SDKBinding.Instance.GetItemInfo(ItemName.Item1)!=null)
                {
                    
                    string itemDisplayName = SDKBinding.Instance.GetItemInfo(ItemName.Item1).displayName;
                    int currencyNumber = SDKBinding.Instance.GetItemInfo(ItemName.Item1).currencyNumber;
                }

            }
            else {

            }
        });
    }

    #endregion

    #region Review

    public void Review()
    {
        bool bAlreadyRate = SDKBinding.Instance.AlreadyReview();
        if (!bAlreadyRate)
        {
            // Review's return value is ignored here, so a missing review manager goes unnoticed,
            // since no callback comes back in that case.
            SDKBinding.Instance.Review(ReviewSDKType.DGReview,(success)=> {

                if (success)
                {


                }
                else {

                }
            });
        }
    }

    #endregion

    #region Ads
    public void Ads()
    {
        bool bBannerIsAvaliable = SDKBinding.Instance.BannerIsAvaliable();
        bool bInterIsAvaliable = SDKBinding.Instance.InterIsAvaliable();
        bool bVideoIsAvaliable = SDKBinding.Instance.VideoIsAvaliable();

        // Returns false in the first three seconds or when the remote switch is off; the banner is
        // then hidden at once.
        bool showBannerSuccess = SDKBinding.Instance.ShowBanner(BannerAdsSDKType.AdmobBanner);
        SDKBinding.Instance.HideBanner(BannerAdsSDKType.AdmobBanner);

        // A true return only means a provider was asked to play; success arrives in the callback.
        bool playVideoSuccess = SDKBinding.Instance.PlayVideo((success)=> {
            if (success)
            {

            }
            else {

            }
        });

        bool playInterSuccess = SDKBinding.Instance.PlayInter((success) =>
        {
            if (success)
            {

            }
            else {

            }
        });

    }

    void Awake()
    {
        // Paired with the removal in OnDestroy, so the persistent SDKBinding keeps no delegate to
        // this component after it is destroyed.
        SDKBinding.Instance.onBannerEvent += BannerEventHandler;
    }

    void OnDestroy()
    {
        SDKBinding.Instance.onBannerEvent -= BannerEventHandler;
    }

    void BannerEventHandler(BannerEventType eventType,bool state)
    {
        if(eventType == BannerEventType.OnBannerShow)
        {
            
        }
        if(eventType == BannerEventType.OnBannerHide)
        {
            
        }
    }
    #endregion

    #region Share
    public void Share()
    {
        SDKBinding.Instance.Share(ShareSDKType.Share, ShareContentType.LocalImage, (success) =>{
            if (success)
            {

            }
            else {

            }
        });

    }
    #endregion

    #region Feedback
    public void ShowFeedback()
    {
        SDKBinding.Instance.ShowFeedback(FeedbackSDKType.AliFeedback);
    }

    #endregion

    #region GameCenter

    public void ShowLeaderBoard()
    {
        SDKBinding.Instance.ShowLeaderBoard(GameCenterSDKType.GameCenter);
    }
    #endregion

    #region Analystic
    public void Analystic()
    {
        // Channel 0 is the value documented as not filled in for Analystic_Payment.
        int src = 0;
        SDKBinding.Instance.Analystic_Payment(AnalysticSDKType.Umeng, 0.99, 100, src);

        SDKBinding.Instance.Analystic_BuyItem(AnalysticSDKType.Umeng, "item name", 1, 0.99);

        SDKBinding.Instance.Analystic_UseItem(AnalysticSDKType.Umeng, "item name", 1, 0.99);

        SDKBinding.Instance.Analystic_StartLevel(AnalysticSDKType.Umeng, "level name");

        SDKBinding.Instance.Analystic_FinishLevel(AnalysticSDKType.Umeng, "level name");

        SDKBinding.Instance.Analystic_FailLevel(AnalysticSDKType.Umeng, "level name");

        SDKBinding.Instance.Analystic_OpenPage(AnalysticSDKType.Umeng, "page name");

        SDKBinding.Instance.Analystic_EventCount(AnalysticSDKType.Umeng, "event id");

        int level = 1;
        SDKBinding.Instance.Analystic_PlayerLevel(AnalysticSDKType.Umeng, level);

        int count = 100;
        // 0 matches none of the source bit values documented on Analystic_BonusCount.
        int whereFrom = 0;
        SDKBinding.Instance.Analystic_BonusCount(AnalysticSDKType.Umeng, count, whereFrom);
    }

    #endregion
}
