/*
 * A persistent global singleton that keeps game state: the coin balance, the best record time and
 * an ad-removal flag in PlayerPrefs, plus fashion unlock flags, a device class guessed from the
 * screen ratio, and the localization language. Awake publishes the instance and keeps it across
 * scene loads. Start then caps the frame rate, loads every fashion item's unlock flag, classifies
 * the screen and calls Init to set the language. The static PlayerPrefs properties re-read storage
 * on each get, so their backing fields only mirror the stored value. Play is a coroutine that
 * steps an Animation by real time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Runtime.InteropServices;
using LitJson;
using UnityEngine.SceneManagement;

public class GameData : MonoBehaviour {
    //全局数据类
    public static GameData instance;//静态实例
    public static string Lan = "zh";//语言

    #region 参数
    /// <summary>
    /// "__Internal" binds these to native functions linked statically into the player build rather
    /// than to a separate library.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void uploadRankInfo(int headID, double score);
    [DllImport("__Internal")]
    private static extern void getLanguage();

    private bool _isRecordind;//是否录制分享视频
    /// <summary>
    /// Needs UIManager.manager and LevelManager.manager to exist. True hides the three REC-open
    /// objects and shows the recording panel; false does the reverse.
    /// </summary>
    public bool isRecordind {
        get { return _isRecordind; }
        set {
            _isRecordind = value;
            UIManager.manager.f_RECOpen.SetActive(!value);
            UIManager.manager.g_RECOpen.SetActive(!value);
            UIManager.manager.p_RECOpen.SetActive(!value);
            LevelManager.manager.P_RECPanel.SetActive(value);
        }
    }//分享录制状态
    #endregion


    #region 游戏数据
    [Header("游戏数据")]
    public ArmorData armor;//IDLE装备数据
    public FashionData fashion;//时装数据
    public WeaponData weapon;//武器数据
    public string dgUID;//服务器id
    public ArmorPropData apd;
    public FashionProductData fpd;
    public static int FashionNum;//时装总数    

    #region 记录
    private static int _record;
    /// <summary>
    /// Each read goes to PlayerPrefs, with 0 when the key is missing.
    /// </summary>
    public static int RecordTime {
        get {
            _record = PlayerPrefs.GetInt("RecordTime", 0);
            return _record;
        }
        set {
            // Only a larger time replaces the record, compared against the stored value.
            _record = PlayerPrefs.GetInt("RecordTime", 0);
            // With 40 stored, assigning 35 rewrites 40, while assigning 50 stores 50.
            if (value > _record)
            {
                _record = value;
            }
            print("记录：" + _record);
            PlayerPrefs.SetInt("RecordTime", _record);
            PlayerPrefs.Save();
        }
    }//记录时间
    #endregion

    #region 金币
    private static int _Coin;
    /// <summary>
    /// No range check is made, so Coin += 1000 reads the stored value, adds and writes it back
    /// unchanged by any clamp.
    /// </summary>
    public static int Coin {
        get {
            _Coin = PlayerPrefs.GetInt("Coin", 0);
            return _Coin;
        }
        set {
            _Coin = value;
            PlayerPrefs.SetInt("Coin", _Coin);
            PlayerPrefs.Save();
        }
    }
    #endregion

    #region 内购
    private bool _RemoveADS;//是否取消广告
    public bool RemoveADS {
        get {
            _RemoveADS = PlayerPrefs.GetInt("RemoveADS", 0) == 1;
            return _RemoveADS;
        }

        set {
            _RemoveADS = value;
            // Assigning false leaves the stored key untouched, so once 1 is written the getter
            // keeps returning true.
            if (value)
            {
                PlayerPrefs.SetInt("RemoveADS", 1);
            }
        }
    }
    #endregion

    #endregion

    #region 设定
    public static Model model;//机型
    #endregion
    //全局数据类初始化


    private void Awake() {
        // Assigned in Awake so that other scripts' Start methods, such as the purchase handler,
        // can reach it.
        instance = this;
        DontDestroyOnLoad(this);
    }//监听实例初始化

    private void Start() {
        Application.targetFrameRate=60;

        XLocalization.language = Application.systemLanguage.ToString();//获得系统语言
        print(Application.systemLanguage.ToString());
        // Assumes every part holds as many items as the first, e.g. 4 parts of 6 give 24. An empty
        // fpp list makes fpp[0] throw.
        FashionNum = fpd.fpp.Count * fpd.fpp[0].fpi.Length;//计算时装总数量   
        //时装解锁状态从存档读入，开始界面的解锁数与结算奖励都读这里
        foreach (FashionProducPart part in fpd.fpp)
        {
            foreach (FashionProductInfo info in part.fpi)
            {
                // A stored 1 means unlocked. A missing key reads as 0, so the item is locked.
                info.isUnclock = PlayerPrefs.GetInt("Fashion" + info.fashionId + part.fpt + "isUnclock", 0) == 1;
            }
        }
        GetModel();
        Init();
                  
    }//数据初始化

    /// <summary>
    /// Whatever GetSystemLanguage returns ends up in XLocalization.language, replacing the enum
    /// name that Start set.
    /// </summary>
    public void Init() {
        String language = "Chinese";

        switch (Lan)
        {
            case "zh":language = "Chinese";break;
            case "en":language = "English";break;
            case "ja":language = "English";break;
            case "ko":language = "English";break;
            default:language = "English";break;
        }

        language =GetSystemLanguage();
        print("本地语言"+language);

        XLocalization.language = language;
    }//获得当前系统语言
    public static string GetSystemLanguage() {
        String language;
        // On Android, Locale.getDefault().getDisplayLanguage(Locale.US) names the language in
        // English, such as "Chinese", in the same form as the SystemLanguage enum names used on
        // other platforms.
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass cls_Locale = new AndroidJavaClass("java/util/Locale");
            AndroidJavaObject locale = cls_Locale.CallStatic<AndroidJavaObject>("getDefault");
            AndroidJavaObject Local_US = cls_Locale.GetStatic<AndroidJavaObject>("US");
            language = locale.Call<String>("getDisplayLanguage", Local_US);
        }
        else
        {
            language = Application.systemLanguage.ToString();
        }

        return language;
    }//获得当前系统语言
    public void GetModel() {
        // Height over width, rounded to two places: 1920x1080 gives 1.78 (iphone), and 2436x1125
        // gives 2.17 (iphoneX). 0.46, 0.56 and 0.75 cover landscape screens. Any unmatched ratio,
        // such as 1.9, leaves model at its previous value.
        float aspect = (float)Screen.height / Screen.width;//计算屏幕比
        aspect = (float)Math.Round(aspect, 2);//保留两位小数
        if (aspect == 1.6f)
        {
            model = Model.iphone;
        }
        else if (aspect == 1.78f)
        {
            model = Model.iphone;
        }
        else if (aspect == 1.77f)
        {
            model = Model.iphone;
        }
        else if (aspect == 1.5f)
        {
            model = Model.iphone;
        }
        else if (aspect == 1.33f)
        {
            model = Model.ipad;
        }
        else if (aspect == 1.67f)
        {
            model = Model.iphone;
        }
        else if (aspect == 1.25f)
        {
            model = Model.ipad;
        }
        else if (aspect >= 2.17f)
        {
            model = Model.iphoneX;
        }
        else if (aspect == 0.46f)
        {
            model = Model.iphoneX;
        }
        else if (aspect == 0.56f)
        {
            model = Model.iphone;
        }
        else if (aspect == 0.75f)
        {
            model = Model.ipad;
        }
        Debug.Log("aspect为:" + aspect.ToString() + "\n屏幕高度为：" + Screen.height + "   屏幕宽度为:" + Screen.width + "  机型:" + model);
    }//获得当前机型


    #region 工具
    /// <summary>
    /// With useTimeScale false, the clip is advanced by Time.realtimeSinceStartup deltas, so it
    /// still moves while Time.timeScale is 0.
    /// </summary>
    private static IEnumerator Play(Animation animation, string clipName, bool useTimeScale, Action onComplete) {

        if (!useTimeScale)
        {
            AnimationState currState = animation[clipName];
            bool isPlaying = true;

            float startTime = 0f;

            float progressTime = 0f;
            float timeAtLastFrame = 0f;
            float timeAtCurrentFrame = 0f;
            float deltaTime = 0f;

            animation.Play(clipName);

            // update the time at the beginning
            timeAtLastFrame = Time.realtimeSinceStartup;

            // Each pass sets normalizedTime from the accumulated real time and samples the pose by
            // hand.
            while (isPlaying)
            {
                timeAtCurrentFrame = Time.realtimeSinceStartup;
                deltaTime = timeAtCurrentFrame - timeAtLastFrame;
                timeAtLastFrame = timeAtCurrentFrame;

                // accumulate the progress time
                progressTime += deltaTime;

                // set the percentage of the process
                currState.normalizedTime = progressTime / currState.length;

                // sample the animation at current time
                animation.Sample();

                // exceeds the length?
                if (progressTime >= currState.length)
                {
                    // check the wrap mode
                    if (currState.wrapMode != WrapMode.Loop)
                    {
                        // Only non-looping clips end. A looping clip resets to zero and this loop
                        // never exits, so onComplete is not reached.
                        isPlaying = false;
                    }
                    else
                    {
                        // reset the progress time to zero
                        progressTime = 0f;
                    }
                }

                // Waits one frame before measuring the next real-time delta.
                yield return new WaitForEndOfFrame();
            }
            yield return null;
            if (onComplete != null)
            {
                onComplete();
            }
        }
        else
        {
            // Normal Play follows the time scale, and onComplete is never invoked on this branch.
            animation.Play(clipName);
        }

    }
    #endregion
}
