/*
 * Drives one outfit button. On enable it loads unlock, trial and selection flags from PlayerPrefs
 * keys built as "Fashion" + ArmorId + type, copies the unlock and trial flags into the matching
 * GameData entry, and fills in the name, icon and price. A trial lasts only for the day it was
 * stored on. A click calls ChangeFashion, which sends the item's details to UIManager and, when
 * the item is unlocked or on trial, puts it on the player and records it as that slot's current
 * choice.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class FashionProduct : MonoBehaviour
{
    Player player;
    public string FashionName = "=.=";

    public int ArmorId;
    public bool isUnclock;
    public bool isTryOut;
    public bool isClick;
    public int UnclockCoin = 300;
    public Sprite Icon;
    public FashionProductType fpt;
    public Text txt_Name;
    public Image image_Icon;
    public Text txt_UnclockCoin;
    public GameObject g_Coin;
    private void Awake()
    {
        txt_Name = transform.Find("name").gameObject.GetComponent<Text>();
        image_Icon = transform.Find("Information").gameObject.GetComponent<Image>();
        txt_UnclockCoin = transform.Find("Time/Text").gameObject.GetComponent<Text>();
        g_Coin = transform.Find("Time").gameObject;
    }
    private void OnEnable()
    {
        player = LevelManager.manager.player.GetComponent<Player>();
        isUnclock = PlayerPrefs.GetInt("Fashion" + ArmorId + fpt.ToString() + "isUnclock", 0) == 1 ? true : false;
        isTryOut = PlayerPrefs.GetInt("Fashion" + ArmorId + fpt.ToString() + "isTryOut", 0) == 1 ? true : false;
        // The GameData group is found by (int)fpt - 1, so an enum value of 1 maps to index 0;
        // ArmorId then indexes within that group.
        GameData.instance.fpd.fpp[(int)fpt - 1].fpi[ArmorId].isUnclock = isUnclock;
        isClick = PlayerPrefs.GetInt("Fashion" + ArmorId + fpt.ToString() + "isClick", 0) == 1 ? true : false;

        // The price is shown only while the item is still locked.
        g_Coin.SetActive(isUnclock ? false : true);
        if (isTryOut)
        {
            // The stored value is a day of the month (1–31), compared with today's day; a mismatch
            // ends the trial.
            if (PlayerPrefs.GetInt("Fashion" + ArmorId + fpt.ToString() + "TryOutTime", 0) == DateTime.Now.Day)
            {

                isTryOut = true;
                GameData.instance.fpd.fpp[(int)fpt - 1].fpi[ArmorId].isTryOut = true;
            }
            else
            {
                isTryOut = false;
                // Only the stored day is reset; the isTryOut key keeps its value, so this check
                // runs again on every enable, and because no day equals 0 it keeps failing.
                PlayerPrefs.SetInt("Fashion" + ArmorId + fpt + "TryOutTime", 0);
                GameData.instance.fpd.fpp[(int)fpt - 1].fpi[ArmorId].isTryOut = false;
            }
        }

        txt_UnclockCoin.text = UnclockCoin.ToString();
        txt_Name.text = XLocalization.Get(FashionName);
        image_Icon.sprite = Icon;
    }

    public void ChangeFashion()
    {
        UIManager.manager.SetFashionInfo(FashionName, UnclockCoin, Icon, isUnclock, ArmorId, fpt, this, isTryOut);
        // Details are always shown; wearing the item needs either ownership or an active trial.
        if (!isUnclock && !isTryOut)
        {
            return;
        }
        switch (fpt)
        {
            case FashionProductType.Head:
                player.SetFashionHead(ArmorId);
                // Each worn slot is recorded in four places: the "Dic" key, the item's isClick
                // key, the hor_ key and UIManager's field. Save then writes the keys to disk at
                // once.
                PlayerPrefs.SetInt("Dic" + fpt + "FashionID", ArmorId);
                PlayerPrefs.SetInt("Fashion" + ArmorId + fpt.ToString() + "isClick", 1);
                PlayerPrefs.SetInt("hor_Head", ArmorId);
                UIManager.manager.FashionHead = ArmorId;
                PlayerPrefs.Save();
                break;
            case FashionProductType.Body:
                player.SetFashionBody(ArmorId);
                PlayerPrefs.SetInt("Dic" + fpt + "FashionID", ArmorId);
                PlayerPrefs.SetInt("Fashion" + ArmorId + fpt.ToString() + "isClick", 1);
                PlayerPrefs.SetInt("hor_Body", ArmorId);
                UIManager.manager.FashionBody = ArmorId;
                PlayerPrefs.Save();
                break;
            // The lower body slot uses the hor_Foot key and UIManager.FashionFoot, and it is the
            // only branch that also sets the isClick field.
            case FashionProductType.LowerBody:
                player.SetFashionLowerBody(ArmorId);
                isClick = true;
                PlayerPrefs.SetInt("Dic" + fpt + "FashionID", ArmorId);
                PlayerPrefs.SetInt("Fashion" + ArmorId + fpt.ToString() + "isClick", 1);
                PlayerPrefs.SetInt("hor_Foot", ArmorId);
                UIManager.manager.FashionFoot = ArmorId;
                PlayerPrefs.Save();
                break;
            // Clicking a kit does nothing beyond showing its details.
            case FashionProductType.Kit:
                break;
            default:
                break;
        }
    }
}
