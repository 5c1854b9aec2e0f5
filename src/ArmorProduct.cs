/*
 * Drives one armor slot button in the armor shop: it reads unlock and selection flags from
 * PlayerPrefs, keyed by ArmorId and slot type, and shows or hides its lock cover and highlight
 * children to match. A click calls EquipArmor, which first sends the item's details to UIManager
 * and then, if the item is unlocked, toggles it on or off for the player. Selecting a piece also
 * updates the sibling lists held by UIManager (ArmorKit, ArmorBody, ArmorArm, ArmorLeg), so the
 * highlights of a kit and of its separate pieces stay consistent. The equipped id for each slot is
 * stored under "Dic" + type + "ArmorId", where -1 means nothing is equipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArmorProduct : MonoBehaviour
{
    /// <summary>
    /// Resolved from LevelManager in OnEnable; EquipArmor uses it, so the item must have been
    /// enabled before it is clicked.
    /// </summary>
    Player player;
    public Sprite sprite;
    public string Name;
    public string HP;
    public string Mass;
    public string UnclockCoin;
    public string UnclockTime;
    public int ArmorId;
    public bool isUnclock;
    bool _isClick;
    public ArmorProductType apt;//0头 1上身 2套装 3手臂 4腿
    public GameObject _Click;//当选中时开启的组件
    public GameObject _Unclock;//当解锁时禁用的组件
    /// <summary>
    /// Selection flag persisted in PlayerPrefs under "Armor" + ArmorId + type + "isClick". The
    /// getter always rereads the stored value, so _isClick only mirrors the last read or write. The
    /// setter writes 1 or 0 but does not call PlayerPrefs.Save.
    /// </summary>
    public bool isClick
    {
        get
        {
            _isClick = PlayerPrefs.GetInt("Armor" + ArmorId + apt.ToString() + "isClick", 0) == 1 ? true : false;
            return _isClick;
        }
        set
        {
            _isClick = value;
            if (_isClick)
            {
                PlayerPrefs.SetInt("Armor" + ArmorId + apt.ToString() + "isClick", 1);
            }
            else
            {
                PlayerPrefs.SetInt("Armor" + ArmorId + apt.ToString() + "isClick", 0);
            }
        }
    }

    /// <summary>
    /// Both children must exist with these exact names; otherwise Find returns null and reading
    /// .gameObject throws.
    /// </summary>
    private void Awake()
    {
        _Click = transform.Find("Click").gameObject;
        _Unclock = transform.Find("Unclock").gameObject;
    }
    private void OnEnable()
    {
        player = LevelManager.manager.player.GetComponent<Player>();
        // A kit has no unlock key of its own. It counts as unlocked when the Arm, body and Leg
        // keys for the same ArmorId are all 1. For example, with ArmorId 3 and only the Arm and
        // body pieces bought, isUnclock is not set to true here.
        if (apt == ArmorProductType.Kit)
        {
            if (PlayerPrefs.GetInt("Armor" + ArmorId + ArmorProductType.Arm.ToString() + "isUnclock", 0) == 1)
            {
                if (PlayerPrefs.GetInt("Armor" + ArmorId + ArmorProductType.body.ToString() + "isUnclock", 0) == 1)
                {
                    if (PlayerPrefs.GetInt("Armor" + ArmorId + ArmorProductType.Leg.ToString() + "isUnclock", 0) == 1)
                    {
                        isUnclock = true;
                    }
                }
            }
        }
        else
        {
            // A single piece reads its own key; a missing key reads as 0, which means locked.
            isUnclock = PlayerPrefs.GetInt("Armor" + ArmorId + apt.ToString() + "isUnclock", 0) == 1 ? true : false;
        }
        // Reading through the property and writing back through it stores the same value again, so
        // this only refreshes the backing field.
        isClick = PlayerPrefs.GetInt("Armor" + ArmorId + apt.ToString() + "isClick", 0) == 1 ? true : false;
        // The lock cover is shown while the item is locked, and the highlight only while the
        // stored selection flag is set.
        if (isUnclock)
        {
            _Unclock.SetActive(false);
        }
        else
        {
            _Unclock.SetActive(true);
        }
        if (isClick)
        {
            _Click.SetActive(true);
        }
        else
        {
            _Click.SetActive(false);
        }
    }

    public void EquipArmor()
    {
        // Info is sent even for locked items, so the detail view can offer unlocking; only after
        // that does a locked item stop.
        UIManager.manager.SetArmorInfo(Name, HP, Mass, sprite, UnclockCoin, UnclockTime, isUnclock, ArmorId, apt, this);
        if (!isUnclock)
        {
            return;
        }
        // Each branch is a toggle. A selected item is unequipped: the player slot is set to -1,
        // the stored id becomes -1 and the highlight goes off. An unselected item becomes the only
        // selected item in its list.
        switch (apt)
        {
            case ArmorProductType.Arm:
                if (isClick)
                {
                    player.SetArmorArm(-1);
                    isClick = false;
                    PlayerPrefs.SetInt("Dic" + apt + "ArmorId", -1);
                    _Click.SetActive(false);
                }
                else
                {
                    // If a kit is currently highlighted, it is broken up. The kit loses its
                    // highlight, and the body and leg items with the kit's ArmorId gain theirs, so
                    // the other two pieces of the kit still show as worn while the arm is
                    // replaced. Only flags change here; the player already wears those pieces from
                    // when the kit was equipped.
                    foreach (ArmorProduct item in UIManager.manager.ArmorKit)
                    {
                        if (item._Click.activeSelf)
                        {
                            item._Click.SetActive(false);
                            item.isClick = false;
                            foreach (ArmorProduct Itm in UIManager.manager.ArmorBody)
                            {
                                if (Itm.ArmorId == item.ArmorId)
                                {
                                    Itm._Click.SetActive(true);
                                    Itm.isClick = true;
                                }
                            }
                            foreach (ArmorProduct Itm in UIManager.manager.ArmorLeg)
                            {
                                if (Itm.ArmorId == item.ArmorId)
                                {
                                    Itm._Click.SetActive(true);
                                    Itm.isClick = true;
                                }
                            }
                        }
                    }
                    // Every arm highlight is cleared before this one is marked, so at most one arm
                    // item stays selected.
                    foreach (ArmorProduct item in UIManager.manager.ArmorArm)
                    {
                        item._Click.SetActive(false);
                        item.isClick = false;
                    }
                    player.SetArmorArm(ArmorId);
                    isClick = true;
                    // This saves the id for the slot; concatenating apt uses the enum member name,
                    // which gives a key such as "DicArmArmorId".
                    PlayerPrefs.SetInt("Dic" + apt + "ArmorId", ArmorId);
                    _Click.SetActive(true);
                    // Indexing the list by ArmorId assumes each item's position in ArmorArm equals
                    // its ArmorId; when it does, this sets the same highlight as the line above.
                    UIManager.manager.ArmorArm[ArmorId]._Click.SetActive(true);
                }
                break;
            // This branch repeats the arm toggle for the body slot, with the roles of the pieces
            // swapped.
            case ArmorProductType.body:
                if (isClick)
                {
                    player.SetArmorBody(-1);
                    isClick = false;
                    PlayerPrefs.SetInt("Dic" + apt + "ArmorId", -1);
                    _Click.SetActive(false);
                }
                else
                {
                    player.SetArmorBody(ArmorId);
                    // Breaking up a highlighted kit keeps its leg and arm pieces marked, for the
                    // same reason as in the arm branch.
                    foreach (ArmorProduct item in UIManager.manager.ArmorKit)
                    {
                        if (item._Click.activeSelf)
                        {
                            item._Click.SetActive(false);
                            item.isClick = false;
                            foreach (ArmorProduct Itm in UIManager.manager.ArmorLeg)
                            {
                                if (Itm.ArmorId == item.ArmorId)
                                {
                                    Itm._Click.SetActive(true);
                                    Itm.isClick = true;
                                }
                            }
                            foreach (ArmorProduct Itm in UIManager.manager.ArmorArm)
                            {
                                if (Itm.ArmorId == item.ArmorId)
                                {
                                    Itm._Click.SetActive(true);
                                    Itm.isClick = true;
                                }
                            }
                        }
                    }
                    foreach (ArmorProduct item in UIManager.manager.ArmorBody)
                    {
                        item._Click.SetActive(false);
                        item.isClick = false;
                    }
                    isClick = true;
                    PlayerPrefs.SetInt("Dic" + apt + "ArmorId", ArmorId);
                    _Click.SetActive(true);
                    UIManager.manager.ArmorBody[ArmorId]._Click.SetActive(true);
                }
                break;
            // A kit equips the arm, body and leg pieces of its ArmorId at once; the head slot is
            // not touched.
            case ArmorProductType.Kit:
                // Unequipping a kit clears the arm, body and leg slots and their stored ids
                // together. The separate piece highlights need no change, because equipping the
                // kit already cleared them.
                if (isClick)
                {
                    player.SetArmorArm(-1);
                    player.SetArmorBody(-1);
                    player.SetArmorLeg(-1);
                    isClick = false;
                    PlayerPrefs.SetInt("Dic" + ArmorProductType.Arm + "ArmorId", -1);
                    PlayerPrefs.SetInt("Dic" + ArmorProductType.Leg + "ArmorId", -1);
                    PlayerPrefs.SetInt("Dic" + ArmorProductType.body + "ArmorId", -1);
                    _Click.SetActive(false);
                }
                else
                {
                    player.SetArmorArm(ArmorId);
                    player.SetArmorBody(ArmorId);
                    player.SetArmorLeg(ArmorId);
                    // Every highlight in the kit, body, arm and leg lists is cleared, so
                    // afterwards only the kit shows as selected, even though all three slots hold
                    // its id. Example: equipping kit 2 while arm 5 is worn sets the player's arm,
                    // body and leg to 2 and turns off the arm 5 highlight.
                    foreach (ArmorProduct item in UIManager.manager.ArmorKit)
                    {
                        item._Click.SetActive(false);
                        item.isClick = false;
                    }
                    foreach (ArmorProduct item in UIManager.manager.ArmorBody)
                    {
                        item._Click.SetActive(false);
                        item.isClick = false;
                    }
                    foreach (ArmorProduct item in UIManager.manager.ArmorArm)
                    {
                        item._Click.SetActive(false);
                        item.isClick = false;
                    }
                    foreach (ArmorProduct item in UIManager.manager.ArmorLeg)
                    {
                        item._Click.SetActive(false);
                        item.isClick = false;
                    }
                    isClick = true;
                    // All three slot keys get the kit's id, matching what the player now wears.
                    PlayerPrefs.SetInt("Dic" + ArmorProductType.Arm + "ArmorId", ArmorId);
                    PlayerPrefs.SetInt("Dic" + ArmorProductType.Leg + "ArmorId", ArmorId);
                    PlayerPrefs.SetInt("Dic" + ArmorProductType.body + "ArmorId", ArmorId);
                    _Click.SetActive(true);
                    UIManager.manager.ArmorKit[ArmorId]._Click.SetActive(true);
                }
                break;
            // This branch repeats the body toggle for legs; a highlighted kit passes its selection
            // on to its body and arm pieces.
            case ArmorProductType.Leg:
                if (isClick)
                {
                    player.SetArmorLeg(-1);
                    isClick = false;
                    PlayerPrefs.SetInt("Dic" + apt + "ArmorId", -1);
                    _Click.SetActive(false);
                }
                else
                {
                    player.SetArmorLeg(ArmorId);
                    foreach (ArmorProduct item in UIManager.manager.ArmorKit)
                    {
                        if (item._Click.activeSelf)
                        {
                            item._Click.SetActive(false);
                            item.isClick = false;
                            foreach (ArmorProduct Itm in UIManager.manager.ArmorBody)
                            {
                                if (Itm.ArmorId == item.ArmorId)
                                {
                                    Itm._Click.SetActive(true);
                                    Itm.isClick = true;
                                }
                            }
                            foreach (ArmorProduct Itm in UIManager.manager.ArmorArm)
                            {
                                if (Itm.ArmorId == item.ArmorId)
                                {
                                    Itm._Click.SetActive(true);
                                    Itm.isClick = true;
                                }
                            }
                        }
                    }
                    foreach (ArmorProduct item in UIManager.manager.ArmorLeg)
                    {
                        item._Click.SetActive(false);
                        item.isClick = false;
                    }
                    isClick = true;
                    PlayerPrefs.SetInt("Dic" + apt + "ArmorId", ArmorId);
                    _Click.SetActive(true);
                    UIManager.manager.ArmorLeg[ArmorId]._Click.SetActive(true);
                }
                break;
            // Types without a branch here only show their info when clicked.
            default:
                break;
        }
    }
}
