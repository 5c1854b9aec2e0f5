/*
 * Runs a player figure built from thirteen jointed body-part GameObjects, each with its own
 * Rigidbody2D and SpriteRenderer. It also manages costume sprites, armor pieces, health, movement
 * and three timed skills. Awake builds the part-to-renderer maps first, because Start's Initial
 * reads the saved costume and armor ids from PlayerPrefs and applies them through those maps with
 * sprites from GameData. During play, LateUpdate turns joystick input into velocity while isMoving
 * is on. SetHealth and IE_Hurt change health and update UIManager's bars until isDeath reports
 * failure to LevelManager. SetSkill starts the SkillEffect coroutine, which plays the chosen skill
 * and then resets skill to None.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Player : MonoBehaviour
{
    /// <summary>
    /// Saved armor id for each slot (Arm, body, Leg), rebuilt in Initial. -1 means nothing is
    /// equipped. Any other value is used as the index into GameData's armor list and also becomes
    /// the Limb ArmorGrade.
    /// </summary>
    public Dictionary<ArmorProductType, int> ArmorDic;
    /// <summary>
    /// Costume id for each FashionProductType value from 1 to 3, rebuilt in Initial. Id 0 replaces
    /// any saved costume that is neither unlocked nor on trial today, so entry 0 of GameData's
    /// fashion list is the fallback look.
    /// </summary>
    public Dictionary<FashionProductType, int> FashionDic;
    /// <summary>
    /// Multiplier on joystick input in LateUpdate. It is reread from PlayerPrefs (default 1600)
    /// whenever isMoving becomes true. SetGoldenBell sets it to 1000 while the bell is on and back
    /// to 1600 when the bell ends.
    /// </summary>
    public float Speed;
    /// <summary>
    /// Skill run by the next SetSkill. SkillEffect evaluates its switch once, at the start, and
    /// writes None at the end of the branch. Changing it mid-skill does not alter the running
    /// branch, and the new value is overwritten with None when that branch finishes.
    /// </summary>
    public SkillType skill;
    /// <summary>
    /// True while the golden bell skill runs. In that state IE_Hurt skips damage and LateUpdate
    /// keeps the player inside a fixed area.
    /// </summary>
    public bool isGoldenBell;
    /// <summary>
    /// True from the moment SkillEffect calls setShadowlessHand(true) until
    /// setShadowlessHand(false). SetSkill reads it to cancel the skill before starting another.
    /// </summary>
    public bool isShadowlessHand;
    /// <summary>
    /// Keeps each IE_Hurt loop running. Cure sets it false, which ends every loop at its next
    /// check.
    /// </summary>
    public bool isHurt;


    private bool _isMoving = false;
    /// <summary>
    /// Switching movement on or off resumes or freezes physics through Rigidbody2D.simulated on
    /// rb2D and the twelve part bodies below the head. The head's body is not touched here. Setting
    /// true also rereads Speed from PlayerPrefs, which replaces any speed a running golden bell had
    /// set.
    /// </summary>
    public bool isMoving
    {
        get { return _isMoving; }
        set
        {
            _isMoving = value;
            if (value)
            {
                Speed = PlayerPrefs.GetFloat("PlayerSpeed", 1600);
                rb2D.simulated = true;
                body.GetComponent<Rigidbody2D>().simulated = true;
                Hip.GetComponent<Rigidbody2D>().simulated = true;
                LeftArmUp.GetComponent<Rigidbody2D>().simulated = true;
                LeftArmDown.GetComponent<Rigidbody2D>().simulated = true;
                RightArmUp.GetComponent<Rigidbody2D>().simulated = true;
                RightArmDown.GetComponent<Rigidbody2D>().simulated = true;
                LeftThigh.GetComponent<Rigidbody2D>().simulated = true;
                LeftCalf.GetComponent<Rigidbody2D>().simulated = true;
                LeftFoot.GetComponent<Rigidbody2D>().simulated = true;
                RightThigh.GetComponent<Rigidbody2D>().simulated = true;
                RightCalf.GetComponent<Rigidbody2D>().simulated = true;
                RightFoot.GetComponent<Rigidbody2D>().simulated = true;
            }
            else
            {
                // If false is set before rb2D is assigned, the flag is stored and the physics
                // bodies are left as they are.
                if (rb2D == null)
                {
                    return;
                }
                rb2D.simulated = false;
                body.GetComponent<Rigidbody2D>().simulated = false;
                Hip.GetComponent<Rigidbody2D>().simulated = false;
                LeftArmUp.GetComponent<Rigidbody2D>().simulated = false;
                LeftArmDown.GetComponent<Rigidbody2D>().simulated = false;
                RightArmUp.GetComponent<Rigidbody2D>().simulated = false;
                RightArmDown.GetComponent<Rigidbody2D>().simulated = false;
                LeftThigh.GetComponent<Rigidbody2D>().simulated = false;
                LeftCalf.GetComponent<Rigidbody2D>().simulated = false;
                LeftFoot.GetComponent<Rigidbody2D>().simulated = false;
                RightThigh.GetComponent<Rigidbody2D>().simulated = false;
                RightCalf.GetComponent<Rigidbody2D>().simulated = false;
                RightFoot.GetComponent<Rigidbody2D>().simulated = false;

            }

        }
    }
    private bool _isDeath;
    /// <summary>
    /// Death effects run only on the false-to-true change, so later sets from SetHealth do not call
    /// GameFaild again. Setting false only clears the flag.
    /// </summary>
    public bool isDeath
    {
        get { return _isDeath; }
        set
        {
            if (value && !_isDeath)
            {
                UIManager.manager.HealthImage.fillAmount = 0;
                UIManager.manager.HealthGroundAni();
                // S_FPhiz is the expression sprite captured by SetFashionHead. When one exists, it
                // replaces the sprite on this object's own renderer, which F_part stores under
                // Head.
                if (S_FPhiz != null)
                {
                    F_part.TryGetValue(PartType.Head, out SpriteRenderer temp);
                    temp.sprite = S_FPhiz;
                }
                // Health is forced to exactly 0 even when damage drove it below zero.
                health = 0;
                UIManager.manager.EffectBloodGround.gameObject.SetActive(false);
                ani.enabled = false;
                LevelManager.manager.GameFaild();
            }
            _isDeath = value;
        }
    }
    [Header("-----组件-----")]
    public ETCJoystick etc;
    public Rigidbody2D rb2D;
    [HideInInspector]
    public Animation ani;


    /// <summary>
    /// Costume renderers keyed by PartType. Head maps to this object's own SpriteRenderer, not to
    /// F_hair or the head part.
    /// </summary>
    public Dictionary<PartType, SpriteRenderer> F_part;

    /// <summary>
    /// Armor renderers keyed by ArmorType. Each renderer's parent carries the Limb that the
    /// SetArmor methods update.
    /// </summary>
    public Dictionary<ArmorType, SpriteRenderer> A_part;

    #region 数据信息
    [Header("-----部位-----")]
    public GameObject head;
    public GameObject body;
    public GameObject Hip;
    public GameObject LeftArmUp;
    public GameObject LeftArmDown;
    public GameObject RightArmUp;
    public GameObject RightArmDown;
    public GameObject LeftThigh;
    public GameObject LeftCalf;
    public GameObject LeftFoot;
    public GameObject RightThigh;
    public GameObject RightCalf;
    public GameObject RightFoot;

    [Header("-----装扮-----")]
    public SpriteRenderer F_hair;
    public SpriteRenderer F_Body;
    public SpriteRenderer F_HipForward;
    public SpriteRenderer F_HipBack;
    public SpriteRenderer F_LeftArmUp;
    public SpriteRenderer F_LeftArmDown;
    public SpriteRenderer F_RightArmUp;
    public SpriteRenderer F_RightArmDown;
    public SpriteRenderer F_LeftThigh;
    public SpriteRenderer F_LeftCalf;
    public SpriteRenderer F_LeftFoot;
    public SpriteRenderer F_RightThigh;
    public SpriteRenderer F_RightCalf;
    public SpriteRenderer F_RightFoot;

    [Header("-----护甲-----")]
    public SpriteRenderer A_Body;
    public SpriteRenderer A_LeftArm;
    public SpriteRenderer A_RightArm;
    public SpriteRenderer A_LeftCalf;
    public SpriteRenderer A_RightCalf;
    public SpriteRenderer A_LeftUpArm;
    public SpriteRenderer A_RightUpArm;
    #endregion

    [Header("-----特效-----")]
    public GameObject Effect_GoldenBell;
    public GameObject Effect_LeftShadowlessHand;
    public GameObject Effect_RightShadowlessHand;
    public GameObject Effect_Cure;
    public GameObject Effect_HeadHit;
    public ParticleSystem Effect_Blood;
    public GameObject Effect_SharpHit;
    public GameObject Effect_BluntHit;

    [Header("-----护甲图片-----")]
    private Sprite S_AleftCalf;
    private Sprite S_ArighCalf;
    private Sprite S_Abody;
    private Sprite S_AleftArm;
    private Sprite S_ArightArm;
    private Sprite S_ArightUpArm;
    private Sprite S_AleftUpArm;
    private int leftCalfArmorHp;
    private float leftCalfArmorMass;
    private int righCalfArmorHp;
    private float righCalfArmorMass;
    private int bodyArmorHp;
    private float bodyArmorMass;
    private int leftArmArmorHp;
    private float leftArmArmorMass;
    private int leftArmUpArmorHp;
    private float leftArmUpArmorMass;
    private int rightArmArmorHp;
    private float rightArmArmorMass;
    private int rightUpArmArmorHp;
    private float rightUpArmArmorMass;
    [Header("-----外观图片-----")]
    private Sprite S_FHead;
    /// <summary>
    /// Set by SetFashionHead and shown on the head renderer when the player dies.
    /// </summary>
    public Sprite S_FPhiz;
    private Sprite S_FBody;
    private Sprite S_FHipForward;
    private Sprite S_FHipBack;
    private Sprite S_FLeftUpArm;
    private Sprite S_FLeftDownArm;
    private Sprite S_FRightUpArm;
    private Sprite S_FRightDownArm;
    private Sprite S_FLeftThigh;
    private Sprite S_FLeftCalf;
    private Sprite S_FLeftFoot;
    private Sprite S_FRightThigh;
    private Sprite S_FRightCalf;
    private Sprite S_FRightFoot;
    [Header("-----属性-----")]
    public float health = 100;
    /// <summary>
    /// Maximum health. Each positive SetHealth amount that is not a cure raises it by that amount.
    /// It is the divisor for the health bar fill and for the 30, 60 and 90 percent thresholds.
    /// </summary>
    public float d_health = 100;

    /// <summary>
    /// Weapon objects tracked on the player. Their count sets the blood emission rate in
    /// UpdateBlood, and Cure destroys them all and replaces the list.
    /// </summary>
    public List<GameObject> weapons = new List<GameObject>();

    void Awake()
    {
        // The F_part and A_part maps must exist before Start's Initial calls the SetFashion and
        // SetArmor methods, which look renderers up in them.
        InitializePart();
    }

    private void Start()
    {
        // PlayerSize scales x and y by the same amount; z stays 1.
        transform.localScale = new Vector3(PlayerPrefs.GetFloat("PlayerSize", 1), PlayerPrefs.GetFloat("PlayerSize", 1), 1);
        // The joystick is found by name under LevelManager's game panel. LateUpdate reads etc, so
        // it depends on Start having run.
        etc = LevelManager.manager.P_Game.transform.Find("New Joystick").GetComponent<ETCJoystick>();

        ani = transform.GetComponent<Animation>();
        Initial();
    }

    /// <summary>
    /// Restores the saved costume and armor choices and applies their sprites. Each call builds
    /// both dictionaries anew from PlayerPrefs, so calling it again re-syncs the figure with saved
    /// data.
    /// </summary>
    public void Initial()
    {
        FashionDic = new Dictionary<FashionProductType, int>();
        // i runs from 1 to 3 and is cast to FashionProductType. The switch applies only the values
        // that equal Head, Body or LowerBody; any other value is stored in the dictionary but not
        // applied.
        for (int i = 1; i < 4; i++)
        {
            int id = PlayerPrefs.GetInt("Dic" + (FashionProductType)i + "FashionID", 0);
            // A saved id is kept if its unlock flag equals 1 or its TryOutTime equals today's day
            // of the month; otherwise id 0 is stored. Example: id 4 is locked with TryOutTime 12.
            // On the 12th it is kept, and on the 13th it falls back to 0.
            if (PlayerPrefs.GetInt("Fashion" + id + (FashionProductType)i + "isUnclock", 0) != 1
                && PlayerPrefs.GetInt("Fashion" + id + (FashionProductType)i + "TryOutTime", 0) != DateTime.Now.Day)
            {
                FashionDic.Add((FashionProductType)i, 0);
            }
            else
            {
                FashionDic.Add((FashionProductType)i, id);
            }
            // The id is read back from the dictionary so that the fallback to 0 chosen above is
            // the value applied.
            switch (i)
            {
                case (int)FashionProductType.Head:
                    FashionDic.TryGetValue(FashionProductType.Head, out int headid);
                    SetFashionHead(headid);
                    break;
                case (int)FashionProductType.Body:
                    FashionDic.TryGetValue(FashionProductType.Body, out int bodyid);
                    SetFashionBody(bodyid);
                    break;
                case (int)FashionProductType.LowerBody:
                    FashionDic.TryGetValue(FashionProductType.LowerBody, out int lowerbodyid);
                    SetFashionLowerBody(lowerbodyid);
                    break;
                default:
                    break;
            }
        }
        // Armour slots come back from "Dic" + type + "ArmorId" as ArmorProduct.EquipArmor saves them; -1 is none.
        ArmorDic = new Dictionary<ArmorProductType, int>();
        // Every slot gets an entry, with -1 when nothing is saved, so the indexer reads below
        // always find their key.
        foreach (ArmorProductType apt in new[] { ArmorProductType.Arm, ArmorProductType.body, ArmorProductType.Leg })
        {
            ArmorDic.Add(apt, PlayerPrefs.GetInt("Dic" + apt + "ArmorId", -1));
        }
        // Each Set call touches only its own armor renderers and their Limb components, so the
        // order of these three calls does not change the result.
        SetArmorArm(ArmorDic[ArmorProductType.Arm]);
        SetArmorBody(ArmorDic[ArmorProductType.body]);
        SetArmorLeg(ArmorDic[ArmorProductType.Leg]);
    }
    /// <summary>
    /// Adds addNum to the sorting order of every renderer on the figure: parts, armor, costume, and
    /// effect children reached by name and child index. The figure keeps its internal layering
    /// while moving as a whole, and a call with -n undoes a call with +n. Find or GetChild throws
    /// if a named child or index is absent from the hierarchy.
    /// </summary>
    public void SetOrderInLayer(int addNum)
    {
        head.GetComponent<SpriteRenderer>().sortingOrder += addNum;

        body.GetComponent<SpriteRenderer>().sortingOrder += addNum;

        Hip.GetComponent<SpriteRenderer>().sortingOrder += addNum;

        LeftArmUp.GetComponent<SpriteRenderer>().sortingOrder += addNum;

        LeftArmDown.GetComponent<SpriteRenderer>().sortingOrder += addNum;

        RightArmUp.GetComponent<SpriteRenderer>().sortingOrder += addNum;

        RightArmDown.GetComponent<SpriteRenderer>().sortingOrder += addNum;

        LeftThigh.GetComponent<SpriteRenderer>().sortingOrder += addNum;

        LeftCalf.GetComponent<SpriteRenderer>().sortingOrder += addNum;

        LeftFoot.GetComponent<SpriteRenderer>().sortingOrder += addNum;

        RightThigh.GetComponent<SpriteRenderer>().sortingOrder += addNum;

        RightCalf.GetComponent<SpriteRenderer>().sortingOrder += addNum;

        RightFoot.GetComponent<SpriteRenderer>().sortingOrder += addNum;

        Transform Effect_jinzhongzhao = head.transform.Find("jinzhongzhaoEffect");
        // Every child of jinzhongzhaoEffect has a ParticleSystemRenderer. The child at index 2
        // also has a particle child of its own, which is shifted as well.
        for (int i = 0; i < Effect_jinzhongzhao.childCount; i++)
        {
            Effect_jinzhongzhao.GetChild(i).GetComponent<ParticleSystemRenderer>().sortingOrder += addNum;
            if (i == 2)
            {
                Effect_jinzhongzhao.GetChild(i).GetChild(0).GetComponent<ParticleSystemRenderer>().sortingOrder += addNum;
            }
        }

        head.transform.Find("zhiliaosuduxian-07").GetComponent<SpriteRenderer>().sortingOrder += addNum;
        head.transform.Find("zhiliaosuduxian-07 (1)").GetComponent<SpriteRenderer>().sortingOrder += addNum;

        Transform Effect_zhiliao = head.transform.Find("zhiliao-01");
        // The first two children of zhiliao-01 are sprites and the rest are particle systems, so
        // the renderer type is chosen by index.
        for (int i = 0; i < Effect_zhiliao.childCount; i++)
        {
            if (i < 2)
            {
                Effect_zhiliao.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder += addNum;
            }
            else
            {
                Effect_zhiliao.GetChild(i).GetComponent<ParticleSystemRenderer>().sortingOrder += addNum;
            }
        }
        LeftArmDown.transform.Find("glow_00142- 1 (1)").GetComponent<ParticleSystemRenderer>().sortingOrder += addNum;
        LeftArmDown.transform.Find("zhiliaosuduxian-06").GetComponent<SpriteRenderer>().sortingOrder += addNum;

        // Both arm-01 effects share one layout: a particle root, three particle children, and two
        // particle grandchildren under child 2.
        Transform s_ShadowLeftHand = LeftArmDown.transform.Find("arm-01");
        s_ShadowLeftHand.GetComponent<ParticleSystemRenderer>().sortingOrder += addNum;
        s_ShadowLeftHand.GetChild(0).GetComponent<ParticleSystemRenderer>().sortingOrder += addNum;
        s_ShadowLeftHand.GetChild(1).GetComponent<ParticleSystemRenderer>().sortingOrder += addNum;

        s_ShadowLeftHand.GetChild(2).GetComponent<ParticleSystemRenderer>().sortingOrder += addNum;
        s_ShadowLeftHand.GetChild(2).GetChild(0).GetComponent<ParticleSystemRenderer>().sortingOrder += addNum;
        s_ShadowLeftHand.GetChild(2).GetChild(1).GetComponent<ParticleSystemRenderer>().sortingOrder += addNum;

        Transform s_ShadowRightHand = RightArmDown.transform.Find("arm-01");
        s_ShadowRightHand.GetComponent<ParticleSystemRenderer>().sortingOrder += addNum;
        s_ShadowRightHand.GetChild(0).GetComponent<ParticleSystemRenderer>().sortingOrder += addNum;
        s_ShadowRightHand.GetChild(1).GetComponent<ParticleSystemRenderer>().sortingOrder += addNum;

        s_ShadowRightHand.GetChild(2).GetComponent<ParticleSystemRenderer>().sortingOrder += addNum;
        s_ShadowRightHand.GetChild(2).GetChild(0).GetComponent<ParticleSystemRenderer>().sortingOrder += addNum;
        s_ShadowRightHand.GetChild(2).GetChild(1).GetComponent<ParticleSystemRenderer>().sortingOrder += addNum;
        // Armor and costume renderers are shifted by the same amount, so they stay in the same
        // order relative to the parts they cover.
        A_Body.sortingOrder += addNum;

        A_LeftArm.sortingOrder += addNum;

        A_LeftCalf.sortingOrder += addNum;

        A_LeftUpArm.sortingOrder += addNum;

        A_RightArm.sortingOrder += addNum;

        A_RightCalf.sortingOrder += addNum;

        A_RightUpArm.sortingOrder += addNum;

        F_Body.sortingOrder += addNum;

        F_HipBack.sortingOrder += addNum;

        F_HipForward.sortingOrder += addNum;

        F_LeftArmDown.sortingOrder += addNum;

        F_LeftArmUp.sortingOrder += addNum;

        F_LeftCalf.sortingOrder += addNum;

        F_LeftFoot.sortingOrder += addNum;

        F_LeftThigh.sortingOrder += addNum;

        F_RightArmDown.sortingOrder += addNum;

        F_RightArmUp.sortingOrder += addNum;

        F_RightCalf.sortingOrder += addNum;

        F_RightFoot.sortingOrder += addNum;

        F_RightThigh.sortingOrder += addNum;
    }
    /// <summary>
    /// Places the single sharp or blunt hit effect at HitPosition with local rotation qtn, shows
    /// it, and asks LevelManager to hide it after 1 second. Other weapon types show nothing. A
    /// second hit of the same type within that second moves the same object.
    /// </summary>
    public void SetHitEffect(WeaponType wt, Quaternion qtn, Vector3 HitPosition)
    {
        switch (wt)
        {
            case WeaponType.Sharp:
                Effect_SharpHit.SetActive(true);
                Effect_SharpHit.transform.localRotation = qtn;
                Effect_SharpHit.transform.position = HitPosition;
                LevelManager.manager.EffectDelayHide(Effect_SharpHit, 1f);
                break;
            case WeaponType.Blunt:
                Effect_BluntHit.SetActive(true);
                Effect_BluntHit.transform.localRotation = qtn;
                Effect_BluntHit.transform.position = HitPosition;
                LevelManager.manager.EffectDelayHide(Effect_BluntHit, 1f);
                break;
            default:
                break;
        }
    }
    public void UpdateBlood()
    {
        // The emission rate is twice the weapon count, capped at 20, and raised to at least 3 when
        // any weapon is present. Examples: 0 weapons gives 0, 1 gives 3, 4 gives 8, and 15 gives
        // 20.
        int rate = weapons.Count * 2;
        if (rate > 20)
        {
            rate = 20;
        }
        else if (rate < 3 && rate > 0)
        {
            rate = 3;
        }
        // EmissionModule is a struct that refers to the particle system, so setting the rate
        // through this local copy still changes Effect_Blood.
        ParticleSystem.EmissionModule pe = Effect_Blood.emission;
        pe.rateOverTimeMultiplier = rate;
    }
    /// <summary>
    /// Sets the Plate tag on all thirteen part objects, head included. Nothing here stores or
    /// restores their previous tags.
    /// </summary>
    public void SetPartTag()
    {
        head.tag = "Plate";
        body.tag = "Plate";
        Hip.tag = "Plate";
        LeftArmUp.tag = "Plate";
        LeftArmDown.tag = "Plate";
        RightArmUp.tag = "Plate";
        RightArmDown.tag = "Plate";
        LeftThigh.tag = "Plate";
        LeftCalf.tag = "Plate";
        LeftFoot.tag = "Plate";
        RightThigh.tag = "Plate";
        RightCalf.tag = "Plate";
        RightFoot.tag = "Plate";
    }
    /// <summary>
    /// Adds HP to health; negative values are damage. A positive amount that is not a cure also
    /// raises d_health, while a cure only refills up to the current maximum. Example: with health
    /// 80 and d_health 100, SetHealth(500, true) gives 100/100, and SetHealth(20) gives 100/120.
    /// </summary>
    public void SetHealth(int HP, bool isCure = false)
    {
        health += HP;
        if (HP > 0 && !isCure)
        {
            d_health += HP;
        }
        if (health > d_health)
        {
            health = d_health;
        }

        // The health ratio picks the blood overlay trigger: at or below 30, 60 or 90 percent of
        // d_health, checked lowest first. Above 90 percent the overlay is hidden. Example:
        // d_health 100 and health 45 fires Blood60.
        if (health <= 0.3f * d_health)
        {
            UIManager.manager.EffectBloodGround.gameObject.SetActive(true);
            UIManager.manager.EffectBloodGround.SetTrigger("Blood30");
        }
        else if (health <= 0.6f * d_health)
        {
            UIManager.manager.EffectBloodGround.gameObject.SetActive(true);
            UIManager.manager.EffectBloodGround.SetTrigger("Blood60");
        }
        else if (health <= 0.9f * d_health)
        {
            UIManager.manager.EffectBloodGround.gameObject.SetActive(true);
            UIManager.manager.EffectBloodGround.SetTrigger("Blood90");
        }
        else
        {
            UIManager.manager.EffectBloodGround.gameObject.SetActive(false);
        }
        UIManager.manager.HealthImage.fillAmount = health / d_health;
        UIManager.manager.HealthGroundAni();
        // Death is checked after the bar update, and the isDeath setter then sets the bar fill and
        // health to 0.
        if (health <= 0)
        {
            isDeath = true;
        }
    }
    public void HurtPlayer(int damage)
    {
        // Each call starts its own damage loop, so repeated calls stack loops that each deal
        // damage. If isHurt is false at the time of the call, the loop ends at once without
        // dealing damage.
        StartCoroutine(IE_Hurt(damage));
    }
    IEnumerator IE_Hurt(int damage)
    {
        // Damage is dealt immediately and then every 2 seconds while isHurt stays true and the
        // level is in GameState.Game. During golden bell the damage is skipped but the loop keeps
        // running.
        while (isHurt && LevelManager.manager.gamestate == GameState.Game)
        {
            if (!isGoldenBell)
            {
                SetHealth(-damage);
            }
            yield return new WaitForSeconds(2);
        }
    }
    void LateUpdate()
    {
        // Each frame with input, velocity is set from the joystick axes times 2, Time.deltaTime
        // and Speed. With no input, velocity is left alone, so physics keeps moving the body.
        // Example: axis 0.5, Speed 1600 and deltaTime 0.016 give 0.5*2*0.016*1600 = 25.6.
        if (_isMoving && !isDeath)
        {
            float xin = etc.axisX.axisValue;
            float yin = etc.axisY.axisValue;
            xin *= 2f;
            yin *= 2f;
            if (xin != 0 || yin != 0)
            {
                // During golden bell, input that would push past x from -17 to 17 or y from -12 to
                // 33 is zeroed for that axis only. Input pointing back into the area still works.
                if (isGoldenBell)
                {
                    if (transform.position.x <= -17 && xin < 0)
                    {
                        xin = 0;
                    }
                    else if (transform.position.x >= 17 && xin > 0)
                    {
                        xin = 0;
                    }
                    if (transform.position.y <= -12 && yin < 0)
                    {
                        yin = 0;
                    }
                    else if (transform.position.y >= 33 && yin > 0)
                    {
                        yin = 0;
                    }
                }
                rb2D.velocity = new Vector2(xin * Time.deltaTime * Speed, yin * Time.deltaTime * Speed);
            }
        }
    }

    /// <summary>
    /// Triggers the skill currently held in skill. A player below y -14 is first lifted to y -12.
    /// Each branch ends any conflicting skill, then starts SkillEffect by name; only coroutines
    /// started by name can be stopped with StopCoroutine("SkillEffect").
    /// </summary>
    public void SetSkill()
    {
        if (transform.position.y <= -14)
        {
            transform.position = new Vector3(transform.position.x, -12, transform.position.z);
        }
        switch (skill)
        {
            // Cure cancels golden bell and shadowless hand and heals by 500 without raising the
            // maximum. It ends IE_Hurt loops through isHurt, destroys the tracked weapons, and
            // brings blood emission to 0 through UpdateBlood with an empty list.
            case SkillType.Cure:
                ani.Play("skill-cure");
                if (isGoldenBell)
                {
                    SetGoldenBell(false);
                }
                if (isShadowlessHand)
                {
                    setShadowlessHand(false);
                }
                StopCoroutine("SkillEffect");
                AudioController._instance.PlaySound(AudioController._instance.Cure);
                rb2D.velocity = Vector2.zero;
                SetHealth(500, true);
                isHurt = false;
                try
                {
                    foreach (var item in weapons)
                    {
                        Destroy(item);
                    }
                }
                catch (System.Exception)
                {

                }
                // A new list replaces the old one, so the destroyed entries are dropped even if
                // the loop above stopped on an exception.
                weapons = new List<GameObject>();
                UpdateBlood();
                StartCoroutine("SkillEffect");
                break;
            case SkillType.GoldenBell:
                // Restarting an active bell stops the old coroutine before its
                // SetGoldenBell(false) can run. The new run then calls SetGoldenBell(true) again
                // and lasts a fresh 3 s hold plus about 2 s of blinking.
                if (isGoldenBell)
                {
                    StopCoroutine("SkillEffect");
                }
                if (isShadowlessHand)
                {
                    setShadowlessHand(false);
                    StopCoroutine("SkillEffect");
                }
                StartCoroutine("SkillEffect");
                break;
            case SkillType.ShadowlessHand:
                // Same restart rule as golden bell: a running shadowless hand, or a running golden
                // bell that is cancelled here, has its coroutine stopped before the new one
                // starts.
                if (isShadowlessHand)
                {
                    StopCoroutine("SkillEffect");
                }
                if (isGoldenBell)
                {
                    SetGoldenBell(false);
                    StopCoroutine("SkillEffect");
                }
                StartCoroutine("SkillEffect");
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Opening chooses which arm limbs to mark as armored for 5 seconds. If LeftArmDown has no
    /// armor, all four arm limbs are marked; otherwise only the upper arms. Closing clears the
    /// flag, hides both effects and stops the clip, and leaves the Limb flags to be restored by
    /// that coroutine.
    /// </summary>
    void setShadowlessHand(bool isOpen)
    {
        if (isOpen)
        {
            if (!LeftArmDown.GetComponent<Limb>().isArmor)
            {
                StartCoroutine(ShadowLessHand());
            }
            else
            {
                StartCoroutine(ShadowLessHand2());
            }
            ani.Play("ShadowlessHand");
            isShadowlessHand = true;
        }
        else
        {
            isShadowlessHand = false;
            Effect_LeftShadowlessHand.SetActive(false);
            Effect_RightShadowlessHand.SetActive(false);
            ani.Stop("ShadowlessHand");
        }
    }
    /// <summary>
    /// On: Speed 1000, root gravity 50 and part gravity 0.1, and the effect is turned off and on
    /// again. Off: Speed 1600, root and body gravity 8.7, and the other parts 15. Only the off path
    /// clears isGoldenBell; SkillEffect sets it true after calling the on path.
    /// </summary>
    void SetGoldenBell(bool isOpen)
    {
        if (isOpen)
        {
            Effect_GoldenBell.GetComponent<Animator>().enabled = true;
            ani.Play("skill-jinzhongzhao");
            Speed = 1000;
            AudioController._instance.PlaySound(AudioController._instance.GoldenBell);
            Effect_GoldenBell.SetActive(false);
            Effect_GoldenBell.SetActive(true);
            rb2D.gravityScale = 50;
            body.GetComponent<Rigidbody2D>().gravityScale = 0.1f;
            Hip.GetComponent<Rigidbody2D>().gravityScale = 0.1f;
            LeftArmUp.GetComponent<Rigidbody2D>().gravityScale = 0.1f;
            LeftArmDown.GetComponent<Rigidbody2D>().gravityScale = 0.1f;
            RightArmUp.GetComponent<Rigidbody2D>().gravityScale = 0.1f;
            RightArmDown.GetComponent<Rigidbody2D>().gravityScale = 0.1f;
            LeftThigh.GetComponent<Rigidbody2D>().gravityScale = 0.1f;
            LeftCalf.GetComponent<Rigidbody2D>().gravityScale = 0.1f;
            LeftFoot.GetComponent<Rigidbody2D>().gravityScale = 0.1f;
            RightThigh.GetComponent<Rigidbody2D>().gravityScale = 0.1f;
            RightCalf.GetComponent<Rigidbody2D>().gravityScale = 0.1f;
            RightFoot.GetComponent<Rigidbody2D>().gravityScale = 0.1f;
        }
        else
        {
            isGoldenBell = false;
            Effect_GoldenBell.SetActive(false);
            ani.Stop("skill-jinzhongzhao");
            Speed = 1600;
            rb2D.gravityScale = 8.7f;
            body.GetComponent<Rigidbody2D>().gravityScale = 8.7f;
            Hip.GetComponent<Rigidbody2D>().gravityScale = 15;
            LeftArmUp.GetComponent<Rigidbody2D>().gravityScale = 15;
            LeftArmDown.GetComponent<Rigidbody2D>().gravityScale = 15;
            RightArmUp.GetComponent<Rigidbody2D>().gravityScale = 15;
            RightArmDown.GetComponent<Rigidbody2D>().gravityScale = 15;
            LeftThigh.GetComponent<Rigidbody2D>().gravityScale = 15;
            LeftCalf.GetComponent<Rigidbody2D>().gravityScale = 15;
            LeftFoot.GetComponent<Rigidbody2D>().gravityScale = 15;
            RightThigh.GetComponent<Rigidbody2D>().gravityScale = 15;
            RightCalf.GetComponent<Rigidbody2D>().gravityScale = 15;
            RightFoot.GetComponent<Rigidbody2D>().gravityScale = 15;
        }
    }
    /// <summary>
    /// Arm limbs are flagged as armored for 5 seconds, then left armored only where arm armor is worn.
    /// </summary>
    IEnumerator ShadowLessHand()
    {
        RightArmUp.GetComponent<Limb>().isArmor = true;
        LeftArmUp.GetComponent<Limb>().isArmor = true;
        LeftArmDown.GetComponent<Limb>().isArmor = true;
        RightArmDown.GetComponent<Limb>().isArmor = true;
        yield return new WaitForSeconds(5f);
        // The restored values follow whether each arm armor renderer is active, which SetArmorArm
        // always sets together with the Limb flag.
        LeftArmUp.GetComponent<Limb>().isArmor = A_LeftUpArm.gameObject.activeSelf;
        RightArmUp.GetComponent<Limb>().isArmor = A_RightUpArm.gameObject.activeSelf;
        LeftArmDown.GetComponent<Limb>().isArmor = A_LeftArm.gameObject.activeSelf;
        RightArmDown.GetComponent<Limb>().isArmor = A_RightArm.gameObject.activeSelf;
        yield return null;
    }
    /// <summary>
    /// Used when the forearm already has armor: only the upper arms are marked for 5 seconds, then
    /// restored from their armor renderers.
    /// </summary>
    IEnumerator ShadowLessHand2()
    {
        RightArmUp.GetComponent<Limb>().isArmor = true;
        LeftArmUp.GetComponent<Limb>().isArmor = true;
        yield return new WaitForSeconds(5f);
        LeftArmUp.GetComponent<Limb>().isArmor = A_LeftUpArm.gameObject.activeSelf;
        RightArmUp.GetComponent<Limb>().isArmor = A_RightUpArm.gameObject.activeSelf;
        yield return null;
    }
    /// <summary>
    /// Runs one skill's timeline. Cure waits 1.5 s. Golden bell holds 3 s, then blinks for about 2
    /// s in five cycles of 0.1 s off and 0.3 s on, before turning off. Shadowless hand starts after
    /// 0.1 s, holds 3 s, blinks the same way, then turns off. Each branch ends by setting skill to
    /// None.
    /// </summary>
    IEnumerator SkillEffect()
    {
        switch (skill)
        {
            case SkillType.Cure:
                // A realtime wait keeps the cure at 1.5 s regardless of Time.timeScale.
                yield return new WaitForSecondsRealtime(1.5f);
                ani.Stop("skill-cure");
                Effect_Cure.SetActive(false);
                skill = SkillType.None;
                break;
            case SkillType.GoldenBell:
                SetGoldenBell(true);
                // isGoldenBell is set here because SetGoldenBell(true) does not set it.
                isGoldenBell = true;
                yield return new WaitForSeconds(3f);
                // Disabling the Animator freezes the bell effect's animation before the blinking
                // starts.
                Effect_GoldenBell.GetComponent<Animator>().enabled = false;
                float time = 0;
                while (time < 2f)
                {
                    time += 0.4f;
                    Effect_GoldenBell.SetActive(false);
                    yield return new WaitForSeconds(0.1f);
                    Effect_GoldenBell.SetActive(true);
                    yield return new WaitForSeconds(0.3f);
                }
                SetGoldenBell(false);
                skill = SkillType.None;
                break;
            case SkillType.ShadowlessHand:
                AudioController._instance.PlaySound(AudioController._instance.ShadowlessHand);
                Effect_LeftShadowlessHand.SetActive(true);
                Effect_RightShadowlessHand.SetActive(true);
                ani.Play("skill-wuyingshou");
                yield return new WaitForSeconds(0.1f);
                // The 5 s Limb marking started here roughly covers the 3 s hold and the 2 s blink
                // that follow.
                setShadowlessHand(true);
                yield return new WaitForSeconds(3f);
                Effect_LeftShadowlessHand.SetActive(false);
                Effect_RightShadowlessHand.SetActive(false);
                float times = 0;
                while (times < 2f)
                {
                    times += 0.4f;
                    Effect_LeftShadowlessHand.SetActive(false);
                    Effect_RightShadowlessHand.SetActive(false);
                    yield return new WaitForSeconds(0.1f);
                    Effect_LeftShadowlessHand.SetActive(true);
                    Effect_RightShadowlessHand.SetActive(true);
                    yield return new WaitForSeconds(0.3f);
                }
                setShadowlessHand(false);
                skill = SkillType.None;
                break;
            default:
                break;
        }
        yield return null;
    }
    /// <summary>
    /// Reads each part's mass from PlayerPrefs, with built-in defaults. Upper and lower arms share
    /// one default, as do thighs and calves, and both feet share a lighter one.
    /// </summary>
    public void SetPartMass()
    {
        head.GetComponent<Rigidbody2D>().mass = PlayerPrefs.GetFloat("HeadMass", 4.861394f);
        body.GetComponent<Rigidbody2D>().mass = PlayerPrefs.GetFloat("BodyMass", 6.07605f);
        Hip.GetComponent<Rigidbody2D>().mass = PlayerPrefs.GetFloat("HipMass", 4.738449f);
        LeftArmUp.GetComponent<Rigidbody2D>().mass = PlayerPrefs.GetFloat("LeftArm1Mass", 1.254301f);
        LeftArmDown.GetComponent<Rigidbody2D>().mass = PlayerPrefs.GetFloat("LeftArm2Mass", 1.254301f);
        RightArmUp.GetComponent<Rigidbody2D>().mass = PlayerPrefs.GetFloat("RightArm1Mass", 1.254301f);
        RightArmDown.GetComponent<Rigidbody2D>().mass = PlayerPrefs.GetFloat("RightArm2Mass", 1.254301f);
        LeftThigh.GetComponent<Rigidbody2D>().mass = PlayerPrefs.GetFloat("LeftThighMass", 1.379274f);
        LeftCalf.GetComponent<Rigidbody2D>().mass = PlayerPrefs.GetFloat("LeftCalfMass", 1.379274f);
        LeftFoot.GetComponent<Rigidbody2D>().mass = PlayerPrefs.GetFloat("LeftFootMass", 0.5174183f);
        RightThigh.GetComponent<Rigidbody2D>().mass = PlayerPrefs.GetFloat("RightThighMass", 1.379274f);
        RightCalf.GetComponent<Rigidbody2D>().mass = PlayerPrefs.GetFloat("RightCalfMass", 1.379274f);
        RightFoot.GetComponent<Rigidbody2D>().mass = PlayerPrefs.GetFloat("RightFootMass", 0.5174183f);
    }

    #region 装扮

    /// <summary>
    /// Rebuilds both renderer maps from the inspector fields on every call. The SetFashion and
    /// SetArmor methods read only these maps, so a renderer swapped in the inspector takes effect
    /// after this runs.
    /// </summary>
    public void InitializePart()
    {
        F_part = new Dictionary<PartType, SpriteRenderer>();
        F_part.Add(PartType.Head, transform.GetComponent<SpriteRenderer>());
        F_part.Add(PartType.Body, F_Body);
        F_part.Add(PartType.HipForward, F_HipForward);
        F_part.Add(PartType.HipBack, F_HipBack);
        F_part.Add(PartType.LeftArmUp, F_LeftArmUp);
        F_part.Add(PartType.LeftArmDown, F_LeftArmDown);
        F_part.Add(PartType.RightArmUp, F_RightArmUp);
        F_part.Add(PartType.RightArmDown, F_RightArmDown);
        F_part.Add(PartType.LeftThigh, F_LeftThigh);
        F_part.Add(PartType.LeftCalf, F_LeftCalf);
        F_part.Add(PartType.LeftFoot, F_LeftFoot);
        F_part.Add(PartType.RightThigh, F_RightThigh);
        F_part.Add(PartType.RightCalf, F_RightCalf);
        F_part.Add(PartType.RightFoot, F_RightFoot);

        A_part = new Dictionary<ArmorType, SpriteRenderer>();
        A_part.Add(ArmorType.body, A_Body);
        A_part.Add(ArmorType.LeftArm, A_LeftArm);
        A_part.Add(ArmorType.LeftUpArm, A_LeftUpArm);
        A_part.Add(ArmorType.LeftCalf, A_LeftCalf);
        A_part.Add(ArmorType.RightArm, A_RightArm);
        A_part.Add(ArmorType.RightUpArm, A_RightUpArm);
        A_part.Add(ArmorType.RightCalf, A_RightCalf);
    }
    /// <summary>
    /// armorID -1 hides both calf armors and clears their Limb flags. Any other id indexes
    /// GameData's armor list and is also stored as ArmorGrade. A calf with no piece in the set
    /// keeps the renderer and Limb state it already had.
    /// </summary>
    public void SetArmorLeg(int armorID)
    {
        S_AleftCalf = null;
        S_ArighCalf = null;
        leftCalfArmorHp = 0;
        righCalfArmorHp = 0;
        int grade = armorID;
        if (armorID == -1)
        {
            A_part.TryGetValue(ArmorType.LeftCalf, out SpriteRenderer temp);
            temp.gameObject.SetActive(false);
            // The Limb sits on the renderer's parent, the body part the armor sprite covers.
            temp.transform.parent.GetComponent<Limb>().isArmor = false;
            A_part.TryGetValue(ArmorType.RightCalf, out temp);
            temp.gameObject.SetActive(false);
            temp.transform.parent.GetComponent<Limb>().isArmor = false;
            return;
        }
        // If a set lists the same calf twice, the later entry wins.
        foreach (ArmorPart item in GameData.instance.armor.armor[armorID].armorPart)
        {
            if (item.type == ArmorType.LeftCalf)
            {
                S_AleftCalf = item.sprite;
                leftCalfArmorHp = item.HP;
            }
            else if (item.type == ArmorType.RightCalf)
            {
                S_ArighCalf = item.sprite;
                righCalfArmorHp = item.HP;
            }
        }
        if (S_AleftCalf != null)
        {
            A_part.TryGetValue(ArmorType.LeftCalf, out SpriteRenderer temp);
            temp.gameObject.SetActive(true);
            temp.sprite = S_AleftCalf;
            temp.transform.parent.GetComponent<Limb>().isArmor = true;
            temp.transform.parent.GetComponent<Limb>().ArmorHP = leftCalfArmorHp;
            temp.transform.parent.GetComponent<Limb>().ArmorGrade = grade;
            // SetArmor is called after isArmor, ArmorHP and ArmorGrade are assigned, so it sees
            // the new values.
            temp.transform.parent.GetComponent<Limb>().SetArmor();
        }
        if (S_ArighCalf != null)
        {
            A_part.TryGetValue(ArmorType.RightCalf, out SpriteRenderer temp);
            temp.gameObject.SetActive(true);
            temp.sprite = S_ArighCalf;
            temp.transform.parent.GetComponent<Limb>().isArmor = true;
            temp.transform.parent.GetComponent<Limb>().ArmorHP = righCalfArmorHp;
            temp.transform.parent.GetComponent<Limb>().ArmorGrade = grade;
            temp.transform.parent.GetComponent<Limb>().SetArmor();
        }
    }
    /// <summary>
    /// Works like SetArmorLeg for four arm pieces. An upper arm missing from the set is hidden and
    /// its armor HP set to 0. A forearm missing from the set keeps its previous state.
    /// </summary>
    public void SetArmorArm(int armorID)
    {
        S_AleftArm = null;
        S_AleftUpArm = null;
        S_ArightArm = null;
        S_ArightUpArm = null;
        leftArmArmorHp = 0;
        leftArmUpArmorHp = 0;
        rightArmArmorHp = 0;
        rightUpArmArmorHp = 0;
        int grade = armorID;
        if (armorID == -1)
        {
            A_part.TryGetValue(ArmorType.LeftArm, out SpriteRenderer temp);
            temp.gameObject.SetActive(false);
            temp.transform.parent.GetComponent<Limb>().isArmor = false;
            A_part.TryGetValue(ArmorType.RightArm, out temp);
            temp.gameObject.SetActive(false);
            temp.transform.parent.GetComponent<Limb>().isArmor = false;

            A_part.TryGetValue(ArmorType.LeftUpArm, out temp);
            temp.gameObject.SetActive(false);
            temp.transform.parent.GetComponent<Limb>().isArmor = false;
            A_part.TryGetValue(ArmorType.RightUpArm, out temp);
            temp.gameObject.SetActive(false);
            temp.transform.parent.GetComponent<Limb>().isArmor = false;

            return;
        }
        foreach (ArmorPart item in GameData.instance.armor.armor[armorID].armorPart)
        {
            if (item.type == ArmorType.LeftArm)
            {
                S_AleftArm = item.sprite;
                leftArmArmorHp = item.HP;
            }
            else if (item.type == ArmorType.RightArm)
            {
                S_ArightArm = item.sprite;
                rightArmArmorHp = item.HP;
            }
            else if (item.type == ArmorType.LeftUpArm)
            {
                S_AleftUpArm = item.sprite;
                leftArmUpArmorHp = item.HP;
            }
            else if (item.type == ArmorType.RightUpArm)
            {
                S_ArightUpArm = item.sprite;
                rightUpArmArmorHp = item.HP;
            }
        }
        if (S_AleftArm != null)
        {
            A_part.TryGetValue(ArmorType.LeftArm, out SpriteRenderer temp);
            temp.gameObject.SetActive(true);
            temp.sprite = S_AleftArm;
            temp.transform.parent.GetComponent<Limb>().isArmor = true;
            temp.transform.parent.GetComponent<Limb>().ArmorHP = leftArmArmorHp;
            temp.transform.parent.GetComponent<Limb>().ArmorGrade = grade;
            temp.transform.parent.GetComponent<Limb>().SetArmor();
        }
        if (S_ArightArm != null)
        {
            A_part.TryGetValue(ArmorType.RightArm, out SpriteRenderer temp);
            temp.gameObject.SetActive(true);
            temp.sprite = S_ArightArm;
            temp.transform.parent.GetComponent<Limb>().isArmor = true;
            temp.transform.parent.GetComponent<Limb>().ArmorHP = rightArmArmorHp;
            temp.transform.parent.GetComponent<Limb>().ArmorGrade = grade;
            temp.transform.parent.GetComponent<Limb>().SetArmor();
        }
        if (S_AleftUpArm != null)
        {
            A_part.TryGetValue(ArmorType.LeftUpArm, out SpriteRenderer temp);
            temp.gameObject.SetActive(true);
            temp.sprite = S_AleftUpArm;
            temp.transform.parent.GetComponent<Limb>().isArmor = true;
            temp.transform.parent.GetComponent<Limb>().ArmorHP = leftArmUpArmorHp;
            temp.transform.parent.GetComponent<Limb>().ArmorGrade = grade;
            temp.transform.parent.GetComponent<Limb>().SetArmor();
        }
        else
        {
            A_part.TryGetValue(ArmorType.LeftUpArm, out SpriteRenderer temp);
            temp.gameObject.SetActive(false);
            temp.transform.parent.GetComponent<Limb>().isArmor = false;
            temp.transform.parent.GetComponent<Limb>().ArmorHP = 0;
        }
        if (S_ArightUpArm != null)
        {
            A_part.TryGetValue(ArmorType.RightUpArm, out SpriteRenderer temp);
            temp.gameObject.SetActive(true);
            temp.sprite = S_ArightUpArm;
            temp.transform.parent.GetComponent<Limb>().isArmor = true;
            temp.transform.parent.GetComponent<Limb>().ArmorHP = rightUpArmArmorHp;
            temp.transform.parent.GetComponent<Limb>().ArmorGrade = grade;
            temp.transform.parent.GetComponent<Limb>().SetArmor();
        }
        else
        {
            A_part.TryGetValue(ArmorType.RightUpArm, out SpriteRenderer temp);
            temp.gameObject.SetActive(false);
            temp.transform.parent.GetComponent<Limb>().isArmor = false;
            temp.transform.parent.GetComponent<Limb>().ArmorHP = 0;
        }
    }
    /// <summary>
    /// Works like SetArmorLeg for the single body piece. The loop stops at the first body entry, so
    /// any later body entries are ignored.
    /// </summary>
    public void SetArmorBody(int armorID)
    {
        S_Abody = null;
        bodyArmorHp = 0;
        int grade = armorID;
        if (armorID == -1)
        {
            A_part.TryGetValue(ArmorType.body, out SpriteRenderer temp);
            temp.gameObject.SetActive(false);
            temp.transform.parent.GetComponent<Limb>().isArmor = false;
            return;
        }
        foreach (ArmorPart item in GameData.instance.armor.armor[armorID].armorPart)
        {
            if (item.type == ArmorType.body)
            {
                S_Abody = item.sprite;
                bodyArmorHp = item.HP;
                break;
            }
        }
        if (S_Abody != null)
        {
            A_part.TryGetValue(ArmorType.body, out SpriteRenderer temp);
            temp.gameObject.SetActive(true);
            temp.sprite = S_Abody;
            temp.transform.parent.GetComponent<Limb>().isArmor = true;
            temp.transform.parent.GetComponent<Limb>().ArmorHP = bodyArmorHp;
            temp.transform.parent.GetComponent<Limb>().ArmorGrade = grade;
            temp.transform.parent.GetComponent<Limb>().SetArmor();
        }
    }
    /// <summary>
    /// Takes the Phiz and Head sprites from costume fashionID. If the costume has no Phiz part,
    /// S_FPhiz keeps its previous value. The head sprite changes only when a Head part is listed.
    /// </summary>
    public void SetFashionHead(int fashionID)
    {
        Sprite S_head = null;
        foreach (FashionPart item in GameData.instance.fashion.fashion[fashionID].fashionPart)
        {
            if (item.type == PartType.Phiz)
            {
                S_FPhiz = item.sprite;
            }
            else if (item.type == PartType.Head)
            {
                S_head = item.sprite;
            }
        }
        if (S_head != null)
        {
            F_part.TryGetValue(PartType.Head, out SpriteRenderer temp);
            temp.sprite = S_head;
        }
    }
    /// <summary>
    /// Asks the seven armor-bearing Limbs to reapply their current armor fields: body, both
    /// forearms, both upper arms and both calves.
    /// </summary>
    public void SetPartArmor()
    {
        body.GetComponent<Limb>().SetArmor();
        LeftArmDown.GetComponent<Limb>().SetArmor();
        LeftArmUp.GetComponent<Limb>().SetArmor();
        LeftCalf.GetComponent<Limb>().SetArmor();
        RightArmDown.GetComponent<Limb>().SetArmor();
        RightCalf.GetComponent<Limb>().SetArmor();
        RightArmUp.GetComponent<Limb>().SetArmor();
    }
    /// <summary>
    /// Applies the body and four arm sprites from costume fashionID. Only the parts listed in the
    /// costume are replaced; the rest keep whatever sprite they had.
    /// </summary>
    public void SetFashionBody(int fashionID)
    {
        S_FBody = null;
        S_FLeftUpArm = null;
        S_FLeftDownArm = null;
        S_FRightUpArm = null;
        S_FRightDownArm = null;
        foreach (FashionPart item in GameData.instance.fashion.fashion[fashionID].fashionPart)
        {
            if (item.type == PartType.Body)
            {
                S_FBody = item.sprite;
            }
            else if (item.type == PartType.LeftArmUp)
            {
                S_FLeftUpArm = item.sprite;
            }
            else if (item.type == PartType.LeftArmDown)
            {
                S_FLeftDownArm = item.sprite;
            }
            else if (item.type == PartType.RightArmUp)
            {
                S_FRightUpArm = item.sprite;
            }
            else if (item.type == PartType.RightArmDown)
            {
                S_FRightDownArm = item.sprite;
            }
        }
        if (S_FBody != null)
        {
            F_part.TryGetValue(PartType.Body, out SpriteRenderer temp);
            temp.sprite = S_FBody;
        }
        if (S_FLeftUpArm != null)
        {
            F_part.TryGetValue(PartType.LeftArmUp, out SpriteRenderer temp);
            temp.sprite = S_FLeftUpArm;
        }
        if (S_FLeftDownArm != null)
        {
            F_part.TryGetValue(PartType.LeftArmDown, out SpriteRenderer temp);
            temp.sprite = S_FLeftDownArm;
        }
        if (S_FRightUpArm != null)
        {
            F_part.TryGetValue(PartType.RightArmUp, out SpriteRenderer temp);
            temp.sprite = S_FRightUpArm;
        }
        if (S_FRightDownArm != null)
        {
            F_part.TryGetValue(PartType.RightArmDown, out SpriteRenderer temp);
            temp.sprite = S_FRightDownArm;
        }

    }
    /// <summary>
    /// Applies the hips, thighs, calves and feet from costume fashionID, replacing only the listed
    /// parts. HipBack is the one part whose object is also shown or hidden, depending on whether
    /// the costume lists it.
    /// </summary>
    public void SetFashionLowerBody(int fashionID)
    {
        S_FLeftThigh = null;
        S_FLeftCalf = null;
        S_FLeftFoot = null;
        S_FRightThigh = null;
        S_FRightCalf = null;
        S_FRightFoot = null;
        S_FHipForward = null;
        S_FHipBack = null;

        foreach (FashionPart item in GameData.instance.fashion.fashion[fashionID].fashionPart)
        {
            if (item.type == PartType.LeftThigh)
            {
                S_FLeftThigh = item.sprite;
            }
            else if (item.type == PartType.HipForward)
            {
                S_FHipForward = item.sprite;
            }
            else if (item.type == PartType.HipBack)
            {
                S_FHipBack = item.sprite;
            }
            else if (item.type == PartType.LeftCalf)
            {
                S_FLeftCalf = item.sprite;
            }
            else if (item.type == PartType.LeftFoot)
            {
                S_FLeftFoot = item.sprite;
            }
            else if (item.type == PartType.RightThigh)
            {
                S_FRightThigh = item.sprite;
            }
            else if (item.type == PartType.RightCalf)
            {
                S_FRightCalf = item.sprite;
            }
            else if (item.type == PartType.RightFoot)
            {
                S_FRightFoot = item.sprite;
            }
        }
        if (S_FLeftThigh != null)
        {
            F_part.TryGetValue(PartType.LeftThigh, out SpriteRenderer temp);
            temp.sprite = S_FLeftThigh;
        }
        if (S_FLeftCalf != null)
        {
            F_part.TryGetValue(PartType.LeftCalf, out SpriteRenderer temp);
            temp.sprite = S_FLeftCalf;
        }
        if (S_FLeftFoot != null)
        {
            F_part.TryGetValue(PartType.LeftFoot, out SpriteRenderer temp);
            temp.sprite = S_FLeftFoot;
        }
        if (S_FRightThigh != null)
        {
            F_part.TryGetValue(PartType.RightThigh, out SpriteRenderer temp);
            temp.sprite = S_FRightThigh;
        }
        if (S_FRightCalf != null)
        {
            F_part.TryGetValue(PartType.RightCalf, out SpriteRenderer temp);
            temp.sprite = S_FRightCalf;
        }
        if (S_FRightFoot != null)
        {
            F_part.TryGetValue(PartType.RightFoot, out SpriteRenderer temp);
            temp.sprite = S_FRightFoot;
        }
        if (S_FHipForward != null)
        {
            F_part.TryGetValue(PartType.HipForward, out SpriteRenderer temp);
            temp.sprite = S_FHipForward;
        }
        if (S_FHipBack != null)
        {
            F_part.TryGetValue(PartType.HipBack, out SpriteRenderer temp);
            temp.gameObject.SetActive(true);
            temp.sprite = S_FHipBack;
        }
        else
        {
            F_part.TryGetValue(PartType.HipBack, out SpriteRenderer temp);
            temp.gameObject.SetActive(false);
        }
    }
    #endregion
}
