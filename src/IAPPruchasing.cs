using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
public class IAPPruchasing : MonoBehaviour, IStoreListener
{
    public static IAPPruchasing iap;
    private static IStoreController m_StoreController; // The Unity Purchasing system.
    private IAppleExtensions m_AppleExtensions;
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
    private bool InternetAvailable;
    private CrossPlatformValidator validator;
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        iap = this;
        loadIns();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void loadIns()
    {

        if (InternetAvailable == false)
        {
            InitUnityPurchase();
        }
    }
    public void InitUnityPurchase()
    {
        Debug.Log("初始化内购");

        var module = StandardPurchasingModule.Instance();//创建实例

        ConfigurationBuilder builder = ConfigurationBuilder.Instance(module);
        for (int i = 1; i < 5; i++)
        {//循环添加物品
            if(i!=4){
            builder.AddProduct("com.zalvinia.duodao.google.coin" + i, ProductType.Consumable);
            }else{
                        builder.AddProduct("com.zalvinia.duodao.google.removeads", ProductType.Consumable);
            }
            
        }

        //验证收据
        validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(),Application.identifier);

        Debug.Log("开始初始化");
        UnityPurchasing.Initialize(this, builder);
    }
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)//成功
    {
        Debug.Log("初始化成功");
        m_StoreController = controller; // Purchasing has succeeded initializing. Collect our Purchasing references.
        m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();

        m_AppleExtensions.RegisterPurchaseDeferredListener(OnDeferred);//延迟购买
        InternetAvailable = true;
    }

    public void OnInitializeFailed(InitializationFailureReason error)//失败
    {
        Debug.Log("初始化失败");
        InternetAvailable = false;
        switch (error)
        {
            case InitializationFailureReason.AppNotKnown:
                Debug.LogError("你的应用程序正确上传有关出版商控制台？");
                break;
            case InitializationFailureReason.PurchasingUnavailable:
                print("你手机设置了禁止APP内购");
                break;
            case InitializationFailureReason.NoProductsAvailable:
                Debug.Log("没有可供购买的产品!");
                break;
            default:
                break;
        }      
    }

    //失败
    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        Debug.Log("购买失败");
        LevelManager.manager.purchasingLoading.SetActive(false);
        UIManager.manager.prompt.Show(XLocalization.Get("购买失败"), promptCallBack);
    }
    void OnDeferred(Product item)
    {
        Debug.Log("购买延迟");
    }
    public void RestoreSuccess()
    {

    }
    public void OnPurchaseFailed()
    {
        Debug.Log("购买失败");
        UIManager.manager.prompt.Show(XLocalization.Get("购买失败"), promptCallBack);
    }
    public void OnPurchaseClicked(int ButtonId)//购买成功确认
    {//发起购买
        try
        {
            if (ButtonId==4)
            {
                m_StoreController.InitiatePurchase("com.zalvinia.duodao.google.removeads");
            }
            else
            {
                m_StoreController.InitiatePurchase("com.zalvinia.duodao.google.coin" + ButtonId);
            }
           
            Debug.Log("发起购买");
        }
        catch (System.Exception)
        {
            Debug.Log("购买失败");
            LevelManager.manager.purchasingLoading.SetActive(false);
            UIManager.manager.prompt.Show(XLocalization.Get("购买失败"), promptCallBack);
        }
    }
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)//成功
    {
        LevelManager.manager.purchasingLoading.SetActive(false);
        if (!IsReceiptValid(e.purchasedProduct))
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Invalid receipt: '{0}'", e.purchasedProduct.definition.id));
            UIManager.manager.prompt.Show(XLocalization.Get("购买失败"), promptCallBack);
            UIManager.manager.SetShopPanel();
            return PurchaseProcessingResult.Complete;
        }
        if (e.purchasedProduct.definition.id.Equals("com.zalvinia.duodao.google.removeads"))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", e.purchasedProduct.definition.id));
            UIManager.manager.prompt.Show(XLocalization.Get("广告已取消"), promptCallBack);
            GameData.instance.RemoveADS = true;
        }
        else if (e.purchasedProduct.definition.id.Equals("com.zalvinia.duodao.google.coin1"))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", e.purchasedProduct.definition.id));
            UIManager.manager.prompt.Show(XLocalization.Get("购买成功"), promptCallBack);
            GameData.Coin += 1000;
        }
        else if (e.purchasedProduct.definition.id.Equals("com.zalvinia.duodao.google.coin2"))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", e.purchasedProduct.definition.id));
            UIManager.manager.prompt.Show(XLocalization.Get("购买成功"), promptCallBack);
            GameData.Coin += 2500;
        }
        else if (e.purchasedProduct.definition.id.Equals("com.zalvinia.duodao.google.coin3"))
        {
            UIManager.manager.prompt.Show(XLocalization.Get("购买成功"), promptCallBack);
            GameData.Coin += 4000;
        }
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", e.purchasedProduct.definition.id));
        }

        UIManager.manager.SetShopPanel();
        return PurchaseProcessingResult.Complete;
    }

    private bool IsReceiptValid(Product product)
    {
#if UNITY_ANDROID || UNITY_IOS || UNITY_STANDALONE_OSX
        if (validator == null || string.IsNullOrEmpty(product.receipt))
        {
            return false;
        }
        try
        {
            IPurchaseReceipt[] result = validator.Validate(product.receipt);
            foreach (IPurchaseReceipt receipt in result)
            {
                if (receipt.productID == product.definition.storeSpecificId || receipt.productID == product.definition.id)
                {
                    return true;
                }
            }
            return false;
        }
        catch (IAPSecurityException)
        {
            return false;
        }
#else
        return true;
#endif
    }

    private void promptCallBack()
    {

    }
}
