/*
 * Drives the game's menus and in-game HUD from one scene-wide instance, which other scripts reach
 * through the static manager field set in Awake. It shows coins, timer and health, runs the
 * end-of-run screen, and handles armor and fashion purchases, trial unlocks and coin packs. During
 * play the run's seconds build up in timer. SetGameFaild turns them into coins, gathers the
 * still-locked fashions into fa and starts IETimeBar, which may grant one of them as a daily trial
 * reward. SetArmorInfo and SetFashionInfo cache the selected item so the purchase and try-out
 * handlers act on it later, and unlock state is saved in PlayerPrefs under keys built from id,
 * part type and a suffix.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class UIManager : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake, so it stays null until this component has awoken; a second instance would
    /// overwrite it.
    /// </summary>
    public static UIManager manager;

    /// <summary>
    /// Seconds of the current run. Update advances it only while the game state is Game, StartTimer
    /// zeroes it, and SetGameFaild reads it for the record and the coin reward.
    /// </summary>
    public float timer;

    public Prompting prompt;

    /// <summary>
    /// effectGround holds alternative backgrounds; Start activates exactly one of them, picked at
    /// random.
    /// </summary>
    [Header("-----背景-----")]

    public GameObject[] effectGround;

    public SpriteRenderer ground;

    public Sprite[] GroundImage;

    public Animator EffectBloodGround;


    [Header("-----结算界面-----")]

    public Text txt_FaildTime;

    public Text txt_FaildCoin;

    public Text txt_FaildDifference;

    public Image TimeBar;

    public GameObject G_Click;

    public Image FashionIcon;

    /// <summary>
    /// Rebuilt on each failure with every fashion item that is neither unlocked nor on trial;
    /// IETimeBar picks its reward from this list.
    /// </summary>
    public List<FalidFashion> fa;

    public Sprite[] ArmorIcon;

    public GameObject Faild_Fashion;

    [Header("-----游戏界面-----")]

    public Image HealthImage;

    public Image HealthGround;

    public Text txt_time;

    public Text txt_ReadyRecord;

    public Text txt_ReadyCoin;

    public Text txt_UnclockNum;

    public GameObject g_RECPause;

    public GameObject g_RECOpen;

    public GameObject f_RECOpen;

    public GameObject f_RECPause;

    public GameObject p_RECPause;

    public GameObject p_RECOpen;

    public GameObject joystick;

    public GameObject Logo;

    [Header("-----设置界面-----")]

    public Slider SettingMusic;

    public Slider SettingSound;

    public GameObject[] SoundOnOff;

    public GameObject[] MusicOnOff;

    [Header("-----暂停界面-----")]

    public Slider PauseMusic;

    public Slider PauseSound;

    [Header("-----装备界面-----")]

    public ArmorProduct[] ArmorLeg;

    public ArmorProduct[] ArmorArm;

    public ArmorProduct[] ArmorBody;

    public ArmorProduct[] ArmorKit;

    public Text txt_ArmorCoin;

    public Text txt_ArmorName;

    public Text txt_ArmorHP;

    public Text txt_ArmorMass;

    public Image image_ArmorIcon;

    public Text txt_ArmorUnclockCoin;

    public Text txt_ArmorUnclockTime;

    public GameObject ContGetArmor;

    /// <summary>
    /// Selection cached by SetArmorInfo and consumed by GetArmorButton.
    /// </summary>
    private int currentArmorId;

    private ArmorProductType currentArmorApt;

    private int currentArmorCoin;

    private ArmorProduct currentArmorAp;

    [Header("-----商店界面-----")]
    public Text txt_ShopCoin;

    [Header("-----时装界面-----")]

    public Text txt_FashionCoin;

    public HorizontalScrollSnap hor_Foot;

    public HorizontalScrollSnap hor_Body;

    public HorizontalScrollSnap hor_Head;

    /// <summary>
    /// Which part's scroll view the scrollbar drives in FashionScrollBallMove; the three
    /// ShowFashion methods set it.
    /// </summary>
    private FashionProductType F_ScbFpt;
    public Scrollbar F_Scb;

    public Text txt_FashionScb;

    public GameObject F_BodyClick;

    public GameObject F_HeadClick;

    public GameObject F_FootClick;

    public Image image_FashionIcon;

    public GameObject F_UnclockCoin;

    public Text txt_FashionUnclockCoin;

    public Text txt_FashionName;

    public GameObject btn_BuyFashion;

    public GameObject btn_Wear;

    public GameObject btn_TryOutFashion;

    /// <summary>
    /// Selection cached by SetFashionInfo for GetFashionButton and TryOutCallBack.
    /// </summary>
    private int currentFashionId;

    private FashionProductType currentFashionFpt;

    private int currentFashionCoin;

    private FashionProduct currentFashionFp;

    /// <summary>
    /// Saved screen indices per part, loaded in Start from the hor_Foot, hor_Body and hor_Head
    /// keys; they also serve as indices into OptionbarClick.
    /// </summary>
    public int FashionFoot;

    public int FashionBody;

    public int FashionHead;

    public GameObject[] OptionbarClick;

    public GameObject[] PartIndication;

    [Header("----排行榜界面-----")]


    public GameRanking gameRanking;

    /// <summary>
    /// Shop index of the pending coin-pack purchase, stored by ShopBuyCoin so PurchaseCallBack
    /// knows what to grant.
    /// </summary>
    private int ProtectId;

    /// <summary>
    /// Native function resolved from the statically linked player; Start calls it inside a try
    /// block.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void getTotalRank();
    void Awake() {
        manager = this;
    }

    public void HealthGroundAni() {
        StartCoroutine(IE_HealthGround());
    }

    /// <summary>
    /// After a 0.2 s pause the trailing bar drains at 0.5 of its fill per second until it no longer
    /// exceeds the health fill, then snaps to it, which removes the overshoot of the last step.
    /// Example: health drops from 0.8 to 0.5, so the trail needs about 0.6 s after the pause. If
    /// health is already above the trail, the loop is skipped and the trail jumps up.
    /// </summary>
    IEnumerator IE_HealthGround() {
        yield return new WaitForSeconds(0.2f);
        while (HealthImage.fillAmount < HealthGround.fillAmount) {
            HealthGround.fillAmount -= Time.deltaTime * 0.5f;
            yield return new WaitForFixedUpdate();
        }
        HealthGround.fillAmount = HealthImage.fillAmount;
        yield return null;
    }


    void Start() {
        FashionHead = PlayerPrefs.GetInt("hor_Head", 0);
        FashionBody = PlayerPrefs.GetInt("hor_Body", 0);
        FashionFoot = PlayerPrefs.GetInt("hor_Foot", 0);
        // Elements 0 and 2 are shown when unmuted and 1 and 3 when muted; SoundButtonClick and
        // MusicButtonClick keep the same pattern.
        MusicOnOff[0].SetActive(!AudioController._instance.IsBGMMute);
        MusicOnOff[1].SetActive(AudioController._instance.IsBGMMute);
        MusicOnOff[2].SetActive(!AudioController._instance.IsBGMMute);
        MusicOnOff[3].SetActive(AudioController._instance.IsBGMMute);

        SoundOnOff[0].SetActive(!AudioController._instance.IsSoundMute);
        SoundOnOff[1].SetActive(AudioController._instance.IsSoundMute);
        SoundOnOff[2].SetActive(!AudioController._instance.IsSoundMute);
        SoundOnOff[3].SetActive(AudioController._instance.IsSoundMute);

        // int Random.Range excludes the maximum, so every element can be chosen; an empty array
        // would make the indexing below throw.
        int a = UnityEngine.Random.Range(0, effectGround.Length);
        foreach (var item in effectGround) {
            item.SetActive(false);
        }
        effectGround[a].SetActive(true);
        // Any exception from the native call, such as an unresolved entry point, is swallowed so
        // startup continues.
        try {
            getTotalRank();
        }
        catch {
        }

    }

    void Update() {
        if (LevelManager.manager.gamestate == GameState.Game) {
            timer += Time.deltaTime;
            // Display truncates to whole seconds while the float keeps accumulating.
            txt_time.text = (int)timer + "s";
        }
    }

    public void StartTimer() {
        timer = 0;
    }

    //失败面板
    public void SetGameFaild() {
        // Ad counter: a stored 0 plays an interstitial, stored values 1 to 9 pass silently, and at
        // 10 the counter resets and plays again. So after the first failure an ad follows every
        // tenth one. The whole block is skipped once ads are removed.
        if (!GameData.instance.RemoveADS) {
            int time = PlayerPrefs.GetInt("FaildTime", 0);
            if (time == 0) {
                Singleton<SDKBinding>.Instance.PlayInter(null);

                Debug.Log("播放广告");
            }
            else if (time == 10) {
                time = 0;
                Debug.Log("播放广告");
                Singleton<SDKBinding>.Instance.PlayInter(null);
            }
            time++;
            PlayerPrefs.SetInt("FaildTime", time);
        }
        GameData.RecordTime = (int)timer;
        txt_FaildTime.text = (int)timer + "S";
        // Reward grows with the square root of time: 15 s gives sqrt(900) = 30 coins, 60 s gives
        // 60, and 0 s gives nothing.
        int x = (int)(Mathf.Sqrt((int)timer * 60));
        GameData.Coin += x;
        txt_FaildCoin.text = x.ToString();
        // The bar restarts empty here, and IETimeBar fills it.
        TimeBar.fillAmount = 0;


        fa = new List<FalidFashion>();
        // Each entry keeps its part type and its fashionId, which later index fpp[(int)fpt -
        // 1].fpi when the reward is granted.
        for (int i = 0; i < GameData.instance.fpd.fpp.Count; i++) {
            foreach (var item in GameData.instance.fpd.fpp[i].fpi) {
                if (!item.isUnclock && !item.isTryOut) {
                    var _fa = new FalidFashion();
                    _fa.fpt = GameData.instance.fpd.fpp[i].fpt;
                    _fa.FashionId = item.fashionId;
                    _fa.FashionIcon = item.fashionIcon;
                    fa.Add(_fa);
                }
            }
        }

        // Starts only after fa is filled, because the coroutine reads the list right away.
        StartCoroutine(IETimeBar());
    }

    //游戏内界面
    public void SetGamePanel() {
        txt_ReadyCoin.text = GameData.Coin.ToString();
        txt_ReadyRecord.text = GameData.RecordTime.ToString();
        // Counts unlocked items across all parts and shows them against GameData.FashionNum.
        int amount = 0;
        foreach (FashionProducPart item in GameData.instance.fpd.fpp) {
            foreach (var i in item.fpi) {
                if (i.isUnclock) {
                    amount++;
                }
            }
        }
        txt_UnclockNum.text = amount + "/" + GameData.FashionNum;
        Logo.SetActive(true);

    }

    //设置界面
    public void SetSettingPanel() {
        SettingMusic.value = AudioController._instance.BGMVolume;
        SettingSound.value = AudioController._instance.SoundVolume;
    }

    //games暂停界面
    public void SetPausePanel() {
        PauseMusic.value = AudioController._instance.BGMVolume;
        PauseSound.value = AudioController._instance.SoundVolume;

    }

    //装备界面
    public void SetArmorPanel() {
        txt_ArmorCoin.text = GameData.Coin.ToString();
    }

    public void SetShopPanel() {
        txt_ShopCoin.text = GameData.Coin.ToString();
    }

    private void InvokeShowFashion() {
        ShowFashionHead(true);
        ShowFashionBody(false);
        ShowFashionFoot(false);
    }

    //时装
    public void SetFashionPanel() {
        txt_FashionCoin.text = GameData.Coin.ToString();
        // Called by name after 0.1 s, so renaming InvokeShowFashion would break this without a
        // compile error.
        Invoke("InvokeShowFashion", 0.1f);

    }

    #region 设置暂停界面按钮
    /// <summary>
    /// value true means muted: it hides the unmuted icons, shows the muted ones and sets the flag
    /// on the audio controller.
    /// </summary>
    public void SoundButtonClick(bool value) {

        AudioController._instance.PlaySound(AudioController._instance.ButtonOnClick);

        SoundOnOff[0].SetActive(!value);
        SoundOnOff[1].SetActive(value);
        SoundOnOff[2].SetActive(!value);
        SoundOnOff[3].SetActive(value);
        AudioController._instance.IsSoundMute = value;
    }
    public void MusicButtonClick(bool value) {
        AudioController._instance.PlaySound(AudioController._instance.ButtonOnClick);
        MusicOnOff[0].SetActive(!value);
        MusicOnOff[1].SetActive(value);
        MusicOnOff[2].SetActive(!value);
        MusicOnOff[3].SetActive(value);
        AudioController._instance.IsBGMMute = value;
    }
    #endregion
    #region 时装商店界面按钮

    /// <summary>
    /// Only a true argument changes the view; false just plays the click sound. Selecting head
    /// resets every option highlight and part marker, highlights the saved head index, shows only
    /// the head scroll view and points the scrollbar at it. The nested false calls to the other
    /// parts therefore only add click sounds.
    /// </summary>
    public void ShowFashionHead(bool value) {
        AudioController._instance.PlaySound(AudioController._instance.ButtonOnClick);
        if (value) {
            foreach (var item in OptionbarClick) {
                item.SetActive(false);
            }
            foreach (var item in PartIndication) {
                item.SetActive(false);
            }
            PartIndication[0].SetActive(true);
            OptionbarClick[FashionHead].SetActive(true);
            hor_Head.gameObject.SetActive(true);
            hor_Foot.gameObject.SetActive(false);
            hor_Body.gameObject.SetActive(false);
            F_FootClick.SetActive(false);
            F_HeadClick.SetActive(true);
            F_BodyClick.SetActive(false);
            F_ScbFpt = FashionProductType.Head;
            hor_Head.GoToScreen(FashionHead, false);
            ShowFashionBody(false);
            ShowFashionFoot(false);

        }
        else {

        }
    }
    /// <summary>
    /// Same as ShowFashionHead for the body part, using PartIndication[1], FashionBody and
    /// hor_Body.
    /// </summary>
    public void ShowFashionBody(bool value) {
        AudioController._instance.PlaySound(AudioController._instance.ButtonOnClick);
        if (value) {
            foreach (var item in OptionbarClick) {
                item.SetActive(false);
            }
            foreach (var item in PartIndication) {
                item.SetActive(false);
            }
            PartIndication[1].SetActive(true);
            OptionbarClick[FashionBody].SetActive(true);
            hor_Head.gameObject.SetActive(false);
            hor_Foot.gameObject.SetActive(false);
            hor_Body.gameObject.SetActive(true);
            F_FootClick.SetActive(!value);
            F_HeadClick.SetActive(!value);
            F_BodyClick.SetActive(value);
            F_ScbFpt = FashionProductType.Body;
            hor_Body.GoToScreen(FashionBody, false);
            ShowFashionHead(false);
            ShowFashionFoot(false);

        }
        else {

        }
    }

    //分享
    public void shareGame() {
        AudioController._instance.PlaySound(AudioController._instance.ButtonOnClick);

        Singleton<SDKBinding>.Instance.Share(ShareSDKType.Share, ShareContentType.LocalImage, null);
    }
    /// <summary>
    /// Same pattern for the foot part, mapped to FashionProductType.LowerBody with
    /// PartIndication[2], FashionFoot and hor_Foot.
    /// </summary>
    public void ShowFashionFoot(bool value) {
        AudioController._instance.PlaySound(AudioController._instance.ButtonOnClick);
        if (value) {
            foreach (var item in OptionbarClick) {
                item.SetActive(false);
            }
            foreach (var item in PartIndication) {
                item.SetActive(false);
            }
            PartIndication[2].SetActive(true);
            OptionbarClick[FashionFoot].SetActive(true);
            hor_Head.gameObject.SetActive(false);
            hor_Foot.gameObject.SetActive(true);
            hor_Body.gameObject.SetActive(false);
            F_FootClick.SetActive(value);
            F_HeadClick.SetActive(!value);
            F_BodyClick.SetActive(!value);
            F_ScbFpt = FashionProductType.LowerBody;
            hor_Foot.GoToScreen(FashionFoot, false);
            ShowFashionHead(false);
            ShowFashionBody(false);

        }
        else {

        }
    }
    /// <summary>
    /// The product number passed to the purchase is one higher than the shop index kept in
    /// ProtectId.
    /// </summary>
    public void ShopBuyCoin(int productID) {
        ProtectId = productID;
        LevelManager.manager.purchasingLoading.SetActive(true);
        Debug.Log("发起购买");
        IAPPruchasing.iap.OnPurchaseClicked(productID + 1);

    }

    /// <summary>
    /// Shop index 0 to 2 adds 1000, 2500 or 4000 coins, and 3 sets RemoveADS, which SetGameFaild
    /// checks. Any other index, or a failed purchase, only hides the loading overlay and refreshes
    /// the coin text.
    /// </summary>
    private void PurchaseCallBack(bool isOK) {
        LevelManager.manager.purchasingLoading.SetActive(false);
        if (isOK) {
            if (ProtectId == 0) {
                prompt.Show(XLocalization.Get("购买成功"), promptCallBack);
                GameData.Coin += 1000;
            }
            else if (ProtectId == 1) {
                prompt.Show(XLocalization.Get("购买成功"), promptCallBack);
                GameData.Coin += 2500;
            }
            else if (ProtectId == 2) {
                prompt.Show(XLocalization.Get("购买成功"), promptCallBack);
                GameData.Coin += 4000;
            }
            else if (ProtectId == 3) {
                prompt.Show(XLocalization.Get("广告已取消"), promptCallBack);
                GameData.instance.RemoveADS = true;
            }

        }
        SetShopPanel();
    }

    private void promptCallBack() {
    }
    /// <summary>
    /// Fills the armor detail panel and caches the selection. armorUnclockCoin must be an integer
    /// string: int.Parse throws on anything else after the texts are already set, and then the
    /// cache is left unchanged.
    /// </summary>
    public void SetArmorInfo(string armorName, string armorHp, string armorMass, Sprite armorIcon, string armorUnclockCoin, string armorUnclockTime, bool isUnclock, int armorId, ArmorProductType apt, ArmorProduct ap) {
        txt_ArmorName.text = armorName;
        txt_ArmorHP.text = "HP + " + armorHp;
        txt_ArmorMass.text = "重量  : " + armorMass + " kg";
        image_ArmorIcon.sprite = armorIcon;
        txt_ArmorUnclockCoin.text = XLocalization.Get("可以花费") + armorUnclockCoin + "G购买";
        txt_ArmorUnclockTime.text = armorUnclockTime + "S";
        currentArmorCoin = int.Parse(armorUnclockCoin);
        currentArmorId = armorId;
        currentArmorApt = apt;
        currentArmorAp = ap;
        ContGetArmor.SetActive(isUnclock);
    }

    /// <summary>
    /// Unlocked items hide the price and the buy and try-out buttons. Locked items show price and
    /// buy, and show try-out only while they are not already on trial. The counter shows the index
    /// against the last screen index, e.g. 2/4 for the third of five head items.
    /// </summary>
    public void SetFashionInfo(string FashionName, int UnclockCoin, Sprite FashionIcon, bool isUnclock, int fashionId, FashionProductType fpt, FashionProduct fp, bool isTryOut) {
        txt_FashionName.text = FashionName;
        F_UnclockCoin.SetActive(!isUnclock);
        btn_BuyFashion.SetActive(!isUnclock);
        if (isUnclock) {
            btn_TryOutFashion.SetActive(false);
        }
        else {
            btn_TryOutFashion.SetActive(!isTryOut);
        }



        image_FashionIcon.sprite = FashionIcon;
        if (!isUnclock) {
            txt_FashionUnclockCoin.text = UnclockCoin.ToString();
        }
        foreach (var item in OptionbarClick) {
            item.SetActive(false);
        }
        // fashionId doubles as the index into OptionbarClick, so it must lie within that array.
        OptionbarClick[fashionId].SetActive(true);
        currentFashionCoin = UnclockCoin;
        currentFashionId = fashionId;
        currentFashionFp = fp;
        currentFashionFpt = fpt;

        if (fpt == FashionProductType.Head) {
            txt_FashionScb.text = fashionId + "/" + (hor_Head.ChildObjects.Length - 1);
        }
        else if (fpt == FashionProductType.Body) {
            txt_FashionScb.text = fashionId + "/" + (hor_Body.ChildObjects.Length - 1);
        }
        else if (fpt == FashionProductType.LowerBody) {
            txt_FashionScb.text = fashionId + "/" + (hor_Foot.ChildObjects.Length - 1);
        }
    }

    public void FashionScrollBallMove() {
        switch (F_ScbFpt) {
            case FashionProductType.Head:
                // The scrollbar value, 0 to 1, is scaled to the last screen index and truncated.
                // With five screens a value of 0.6 gives 2.4, so screen 2, and only 1.0 reaches
                // screen 4.
                int x = (int)(F_Scb.value * (hor_Head.ChildObjects.Length - 1));

                hor_Head.GoToScreen(x);
                txt_FashionScb.text = x + "/" + (hor_Head.ChildObjects.Length - 1);
                break;
            case FashionProductType.Body:
                x = (int)(F_Scb.value * (hor_Body.ChildObjects.Length - 1));
                hor_Body.GoToScreen(x);
                txt_FashionScb.text = x + "/" + (hor_Body.ChildObjects.Length - 1);
                break;
            case FashionProductType.LowerBody:
                x = (int)(F_Scb.value * (hor_Foot.ChildObjects.Length - 1));
                hor_Foot.GoToScreen(x);
                txt_FashionScb.text = x + "/" + (hor_Foot.ChildObjects.Length - 1);
                break;
            default:
                break;
        }
    }


    //装备界面使用按钮
    public void GetArmorButton() {
        // Needs SetArmorInfo to have run first, since it uses the cached price and product.
        // Without enough coins it opens the shop instead.
        if (GameData.Coin >= currentArmorCoin) {
            GameData.Coin -= currentArmorCoin;
            // The enum is appended by its name, so the key is Armor, the id, the type name and
            // isUnclock.
            PlayerPrefs.SetInt("Armor" + currentArmorId + currentArmorApt + "isUnclock", 1);
            currentArmorAp.isUnclock = true;
            currentArmorAp._Unclock.SetActive(false);
            ContGetArmor.SetActive(true);
        }
        else {
            LevelManager.manager.HideAllPanel();
            LevelManager.manager.P_GameShop.SetActive(true);
            SetShopPanel();
        }

    }

    public void GetFashionButton() {
        AudioController._instance.PlaySound(AudioController._instance.ButtonOnClick);
        if (GameData.Coin >= currentFashionCoin) {
            GameData.Coin -= currentFashionCoin;
            txt_FashionCoin.text = GameData.Coin.ToString();
            PlayerPrefs.SetInt("Fashion" + currentFashionId + currentFashionFpt + "isUnclock", 1);
            // Part enum values start at 1, so subtracting one gives the index into fpp; the
            // fashion id indexes that part's item list.
            GameData.instance.fpd.fpp[(int)currentFashionFpt - 1].fpi[currentFashionId].isUnclock = true;
            // isClick is saved as 1, while the live product's isClick is cleared below before
            // ChangeFashion.
            PlayerPrefs.SetInt("Fashion" + currentFashionId + currentFashionFpt + "isClick", 1);
            currentFashionFp.isUnclock = true;
            currentFashionFp.g_Coin.SetActive(false);
            btn_BuyFashion.SetActive(false);
            btn_TryOutFashion.SetActive(false);
            F_UnclockCoin.SetActive(false);
            currentFashionFp.isClick = false;
            currentFashionFp.ChangeFashion();
        }
        else {
            // Confirming the prompt opens the shop through purchasingAction.
            prompt.Show(XLocalization.Get("金币不足"), purchasingAction, promptCallBack);
        }
    }
    private void purchasingAction() {
        LevelManager.manager.SetShopEnable(true);
        LevelManager.manager.SetShopEnable("GameFashion");
    }
    public void WearFashionButton() {

    }
    public void TryOutFashionButton() {
        // The callback receives the video result, and only a true result grants the trial.
        Singleton<SDKBinding>.Instance.PlayVideo((result) => {
            TryOutCallBack(result);
        });

    }

    private void TryOutCallBack(bool result) {
        if (result) {
            // Marks the current item as on trial in both PlayerPrefs and GameData, and stores
            // today's day of the month under TryOutTime.
            PlayerPrefs.SetInt("Fashion" + currentFashionId + currentFashionFpt + "isTryOut", 1);
            GameData.instance.fpd.fpp[(int)currentFashionFpt - 1].fpi[currentFashionId].isTryOut = true;
            PlayerPrefs.SetInt("Fashion" + currentFashionId + currentFashionFpt + "isClick", 1);
            PlayerPrefs.SetInt("Fashion" + currentFashionId + currentFashionFpt + "TryOutTime", System.DateTime.Now.Day);
            currentFashionFp.isTryOut = true;
            currentFashionFp.isClick = false;
            currentFashionFp.g_Coin.SetActive(false);
            btn_TryOutFashion.SetActive(false);
            currentFashionFp.ChangeFashion();
        }
    }

    #endregion

    public void setMusic(GameObject music) {
        // Reads the Slider on the given object on each call, so that object must carry one.
        AudioController._instance.BGMVolume = music.GetComponent<Slider>().value;
    }
    public void setSound(GameObject sound) {
        AudioController._instance.SoundVolume = sound.GetComponent<Slider>().value;
    }


    /// <summary>
    /// Chooses today's reward tier from how many trial rewards were already granted today, then
    /// waits a second. It then animates the time bar at half its length per second up to timer
    /// divided by the tier's full-bar time, capped at 1. Crossing the tier's threshold grants the
    /// picked fashion once.
    /// </summary>
    IEnumerator IETimeBar() {

        float timeFill = 0;
        float Fill = 0;
        int TodayRewardNumber = 0;

        // Only the day of the month is compared. On another day the saved count is reset, and the
        // local count stays 0.
        if (PlayerPrefs.GetInt("RewardTime", 0) == System.DateTime.Now.Day) {
            TodayRewardNumber = PlayerPrefs.GetInt("TodayRewardNumber", 0);
        }
        else {
            PlayerPrefs.SetInt("TodayRewardNumber", 0);
        }

        // int Random.Range excludes its maximum, so this is a valid index only while fa has at
        // least one entry. Tiers 0 to 2 read fa[_RandomFa], so with no fashion left to reward the
        // bar runs as after the last tier and grants nothing.
        int _RandomFa = Random.Range(0, fa.Count);
        FashionProductType _fpt = (FashionProductType)Random.Range(1, 4);
        // Thresholds match the shown seconds. Tier 0 fills the bar over 20 s with the mark at 0.5,
        // which is 10 s. Tier 1 fills over 30 s with the mark at 2/3, or 20 s, and tier 2 over 40
        // s at 3/4, or 30 s. Example: 25 s in tier 1 fills to about 0.83 and crosses 0.67, so the
        // reward is granted.
        switch (fa.Count > 0 ? TodayRewardNumber : 3) {
            case 0:
                timeFill = timer / 20f;
                Fill = 0.5f;
                if (timer > 10) {
                    txt_FaildDifference.text = XLocalization.Get("已获得奖励");
                }
                else {
                    txt_FaildDifference.text = 10 - (int)timer + "S";
                }
                Faild_Fashion.SetActive(true);
                G_Click.SetActive(false);
                Faild_Fashion.transform.localPosition = new Vector3(-2.52f, -107, 0);
                FashionIcon.sprite = fa[_RandomFa].FashionIcon;
                break;
            case 1:
                timeFill = timer / 30f;
                Fill = 2.0f / 3;
                if (timer > 20) {
                    txt_FaildDifference.text = XLocalization.Get("已获得奖励");
                }
                else {
                    txt_FaildDifference.text = 20 - (int)timer + "S";
                }
                Faild_Fashion.SetActive(true);
                G_Click.SetActive(false);
                Faild_Fashion.transform.localPosition = new Vector3(118.8f, -107, 0);
                FashionIcon.sprite = fa[_RandomFa].FashionIcon;
                break;
            case 2:
                timeFill = timer / 40f;
                Fill = 3.0f / 4;
                if (timer > 30) {
                    txt_FaildDifference.text = XLocalization.Get("已获得奖励");
                }
                else {
                    txt_FaildDifference.text = 30 - (int)timer + "S";
                }
                Faild_Fashion.SetActive(true);
                G_Click.SetActive(false);
                Faild_Fashion.transform.localPosition = new Vector3(180f, -107, 0);
                FashionIcon.sprite = fa[_RandomFa].FashionIcon;
                break;
            // Fill 1.5 can never be reached, because timeFill is capped at 1, so no reward is
            // granted in this case.
            default:
                timeFill = timer / 40f;
                Fill = 1.5f;
                Faild_Fashion.SetActive(false);
                txt_FaildDifference.text = XLocalization.Get("今日奖励已全部获取");
                break;
        }


        yield return new WaitForSeconds(1);

        if (timeFill >= 1) {
            timeFill = 1;
        }
        while (TimeBar.fillAmount < timeFill) {
            TimeBar.fillAmount += Time.deltaTime * 0.5f;
            // G_Click was hidden when the tier was chosen and is shown on grant, so it guards
            // against granting twice in one run.
            if (TimeBar.fillAmount >= Fill && !G_Click.activeSelf) {
                PlayerPrefs.SetInt("Fashion" + fa[_RandomFa].FashionId + fa[_RandomFa].fpt + "isTryOut", 1);
                Debug.Log("部位序号:" + ((int)fa[_RandomFa].fpt - 1) + "   时装序号:" + fa[_RandomFa].FashionId);
                GameData.instance.fpd.fpp[(int)fa[_RandomFa].fpt - 1].fpi[fa[_RandomFa].FashionId].isTryOut = true;
                PlayerPrefs.SetInt("Fashion" + fa[_RandomFa].FashionId + fa[_RandomFa].fpt + "TryOutTime", System.DateTime.Now.Day);
                // Advances today's tier and stamps the day, so the next run reads the new count.
                PlayerPrefs.SetInt("TodayRewardNumber", TodayRewardNumber + 1);
                PlayerPrefs.SetInt("RewardTime", System.DateTime.Now.Day);
                G_Click.SetActive(true) ;
            }
            yield return new WaitForFixedUpdate();
        }
        UnClockArmor();
    }


    private void UnClockArmor() {

    }

}

[System.Serializable]
public class FalidFashion {
    public Sprite FashionIcon;
    public int FashionId;
    public FashionProductType fpt;
}

/// <summary>
/// Lets Weapon lists be created as assets from the editor's Create menu.
/// </summary>
[CreateAssetMenu(fileName = "Weapon", menuName = "Weapon", order = 7)]
public class WeaponData : ScriptableObject {
    public List<Weapon> weapon;
}



[System.Serializable]
public class Weapon {
    public int Id;
    public MotionTrack track;
    public GameObject prefabs;
    public float speed;
    public int power;
    public bool isMutilation;
    public bool isEffect;
}
