// The host's part of the game's scenes and prefabs (what the Unity editor would hold as scene and
// prefab files): registers the first scene "Loading", the game scene "Damo" and the three prefabs
// the scripts load through Resources. Art is blank placeholders.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public static class DamoScene
{
    // 资源（data assets and prefabs), built once per Register
    static ArmorData armor;
    static FashionData fashion;
    static WeaponData weapon;
    static ArmorPropData apd;
    /// <summary>
    /// fpd is read twice: by BuildDamo, which hands it to GameData, and by FashionItems, which
    /// takes each fashion item's icon from it by product type.
    /// </summary>
    static FashionProductData fpd;
    /// <summary>
    /// The four pickup objects are built once in BuildData and passed by reference to LevelManager
    /// in BuildDamo. Every build of the Damo scene therefore shares the same four objects.
    /// </summary>
    static GameObject goldenBell, shadowlessHand, cure, propArmor;

    /// <summary>
    /// Data and the three prefabs are created inside the scope that Host.BuildingAssets opens. The
    /// two scenes are registered after that scope is disposed, and only as delegates. Their objects
    /// are created when Host invokes the builders, not here.
    /// </summary>
    public static void Register()
    {
        using (Host.BuildingAssets())
        {
            BuildData();
            Host.RegisterPrefab("Prefabs/Player", BuildPlayer());
            // The WarningBar prefab is a bare object whose only added component is WarningBar.
            Host.RegisterPrefab("Prefabs/WarningBar", Add<WarningBar>(Obj("WarningBar")).gameObject);
            Host.RegisterPrefab("Prefabs/Leaderboard", BuildLeaderboard());
        }
        // The Loading scene consists of one object carrying a LoadingManager. The lambda runs each
        // time Host builds that scene.
        Host.RegisterScene("Loading", () => Add<LoadingManager>(Obj("LoadingManager")));
        Host.RegisterScene("Damo", BuildDamo);
    }

    #region 工具
    /// <summary>
    /// With a parent, the new object is reparented, and its local position and scale are reset to
    /// zero and one, so it sits at the parent's origin wherever the parent is. With active false it
    /// is deactivated after creation. Hidden panels, effects and buttons throughout this file are
    /// made this way.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
        }
        if (!active)
        {
            go.SetActive(false);
        }
        return go;
    }
    static T Add<T>(GameObject go) where T : Component
    {
        return go.AddComponent<T>();
    }
    /// <summary>
    /// Creates a child object and adds the component in one step, returning the component rather
    /// than the object. Callers that need the object use its gameObject.
    /// </summary>
    static T Add<T>(string name, GameObject parent, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }
    /// <summary>
    /// The text defaults to empty. Only the in-game timer starts with a non-empty string.
    /// </summary>
    static Text Txt(string name, GameObject parent, string text = "")
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }
    /// <summary>
    /// Every sprite in this file comes from here. Sprites differ only in the name passed in, which
    /// the callers build from ids and enum names.
    /// </summary>
    static Sprite Blank(string name)
    {
        return Sprite.Create(name);
    }
    /// <summary>
    /// Sets the local position with z fixed at 0 and returns the same object, so it can wrap an Obj
    /// call inline.
    /// </summary>
    static GameObject Pos(GameObject go, float x, float y)
    {
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }
    #endregion

    #region 数据
    /// <summary>
    /// Creates the five data assets first and the four pickups last. FashionItems later reads fpd,
    /// so this method must finish before the Damo scene is built.
    /// </summary>
    static void BuildData()
    {
        // 武器：Id 等于表中位置
        weapon = ScriptableObject.CreateInstance<WeaponData>();
        // The arguments are id, name, track, type, speed, power, then isMutilation, isEffect and
        // hasChild. Only the second entry passes hasChild true, so it is the only weapon built
        // with a separate child object. Only the third entry sets isMutilation and isEffect.
        weapon.weapon = new List<Weapon>
        {
            NewWeapon(0, "飞刀", MotionTrack.VerticalFalling, WeaponType.Sharp, 15, 10, false, false, false),
            NewWeapon(1, "飞镖", MotionTrack.RotateFalling, WeaponType.Sharp, 15, 10, false, false, true),
            NewWeapon(2, "大刀", MotionTrack.VerticalFalling, WeaponType.Sharp, 18, 20, true, true, false),
            NewWeapon(3, "长矛", MotionTrack.HorizontalFalling, WeaponType.Sharp, 20, 15, false, false, false),
            NewWeapon(4, "锤子", MotionTrack.VerticalFalling, WeaponType.Blunt, 15, 15, false, false, false),
        };

        // 护甲：0 级与 1 级，覆盖身体、手臂与小腿
        armor = ScriptableObject.CreateInstance<ArmorData>();
        armor.armor = new List<Armor>();
        // Two grades with seven parts each. Hit points come from 10 * (grade + 1), so grade 0
        // parts get 10 and grade 1 parts get 20.
        for (int grade = 0; grade < 2; grade++)
        {
            Armor a = new Armor();
            // The Armor's parts keep this array's order, so armorPart[0] is always the body part.
            ArmorType[] types = { ArmorType.body, ArmorType.LeftArm, ArmorType.LeftUpArm, ArmorType.RightArm, ArmorType.RightUpArm, ArmorType.LeftCalf, ArmorType.RightCalf };
            a.armorPart = new ArmorPart[types.Length];
            for (int i = 0; i < types.Length; i++)
            {
                // The sprite name joins the grade and the enum name, for example "Armor1RightCalf"
                // for grade 1.
                a.armorPart[i] = new ArmorPart { type = types[i], sprite = Blank("Armor" + grade + types[i]), HP = 10 * (grade + 1) };
            }
            armor.armor.Add(a);
        }

        apd = ScriptableObject.CreateInstance<ArmorPropData>();
        apd.ap = new List<ArmorProp>();
        // Four product types times two ids gives eight ArmorProp entries. They are ordered by type
        // first: Arm ids 0 and 1, then body, Leg and Kit.
        foreach (ArmorProductType apt in new[] { ArmorProductType.Arm, ArmorProductType.body, ArmorProductType.Leg, ArmorProductType.Kit })
        {
            for (int id = 0; id < 2; id++)
            {
                apd.ap.Add(new ArmorProp { armorId = id, apt = apt, sprite = Blank("Prop" + id + apt) });
            }
        }

        // 时装 0 与 1
        fashion = ScriptableObject.CreateInstance<FashionData>();
        fashion.fashion = new List<Fashion>();
        // Fifteen part types. Each fashion gets one FashionPart per type, in this order, with a
        // sprite named from the fashion id and part.
        PartType[] parts = { PartType.Head, PartType.Phiz, PartType.Body, PartType.LeftArmUp, PartType.LeftArmDown, PartType.RightArmUp, PartType.RightArmDown,
            PartType.HipForward, PartType.HipBack, PartType.LeftThigh, PartType.LeftCalf, PartType.LeftFoot, PartType.RightThigh, PartType.RightCalf, PartType.RightFoot };
        for (int id = 0; id < 2; id++)
        {
            Fashion f = new Fashion { ID = id, fashionPart = new FashionPart[parts.Length] };
            for (int i = 0; i < parts.Length; i++)
            {
                f.fashionPart[i] = new FashionPart { type = parts[i], sprite = Blank("Fashion" + id + parts[i]) };
            }
            fashion.fashion.Add(f);
        }

        // 时装商店：Head, Body, LowerBody，按 id 排序
        fpd = ScriptableObject.CreateInstance<FashionProductData>();
        fpd.fpp = new List<FashionProducPart>();
        // The list holds three entries in this order, each with a two-slot fpi array whose index
        // equals fashionId. FashionItems finds a type's entry at index (int)fpt - 1, so this order
        // must stay in step with the enum's numeric values.
        foreach (FashionProductType fpt in new[] { FashionProductType.Head, FashionProductType.Body, FashionProductType.LowerBody })
        {
            FashionProducPart part = new FashionProducPart { fpt = fpt, fpi = new FashionProductInfo[2] };
            for (int id = 0; id < 2; id++)
            {
                part.fpi[id] = new FashionProductInfo { fashionId = id, fashionIcon = Blank("Icon" + id + fpt) };
            }
            fpd.fpp.Add(part);
        }

        // Each pickup is a standalone object. None is registered as a prefab; all go only to
        // LevelManager.
        goldenBell = BuildPickup("GoldenBell", EnemyType.P_GoldenBell);
        shadowlessHand = BuildPickup("ShadowlessHand", EnemyType.P_ShadowlessHand);
        cure = BuildPickup("Cure", EnemyType.P_Cure);
        propArmor = BuildPickup("PropArmor", EnemyType.PropArmor);
    }

    /// <summary>
    /// Builds one weapon object whose Enemy has type NormalWeapon and the given weapon type, and
    /// wraps it in a Weapon record. The object becomes the record's prefabs. Speed, power, track
    /// and the two remaining flags are stored on the record, not on the Enemy.
    /// </summary>
    static Weapon NewWeapon(int id, string name, MotionTrack track, WeaponType wt, float speed, int power, bool isMutilation, bool isEffect, bool hasChild)
    {
        GameObject go = Obj(name);
        Enemy e = Add<Enemy>(go);
        e.eType = EnemyType.NormalWeapon;
        e.wt = wt;
        // With hasChild, the sprite, Rigidbody2D and collider go on a child. The child points back
        // through EnemyChild.parentEnemy, and Enemy.Child points to it. Otherwise the same three
        // components go on the root.
        if (hasChild)
        {
            // 组成飞镖的子物体
            GameObject child = Obj("Child", go);
            Add<SpriteRenderer>(child).sprite = Blank(name);
            Add<Rigidbody2D>(child);
            Add<PolygonCollider2D>(child);
            Add<EnemyChild>(child).parentEnemy = e;
            e.Child = child.transform;
        }
        else
        {
            Add<SpriteRenderer>(go).sprite = Blank(name);
            Add<Rigidbody2D>(go);
            Add<PolygonCollider2D>(go);
        }
        // The two effect children start in opposite states: EffectPoKong active and EffectFangYu
        // inactive.
        e.EffectPoKong = Obj("EffectPoKong", go);
        e.EffectFangYu = Obj("EffectFangYu", go, false);
        return new Weapon { Id = id, track = track, prefabs = go, speed = speed, power = power, isMutilation = isMutilation, isEffect = isEffect };
    }

    // 道具：金钟罩、无影手、治愈 (子物体 0 与 1)；护甲 (子物体 0、1、2)
    static GameObject BuildPickup(string name, EnemyType type)
    {
        // Every pickup falls vertically at speed 10 and has a circle collider, with its sprite on
        // an "Icon" child. Only PropArmor also gets a PropArmor component and a "Glow" child, so
        // its children run Icon, Glow, GetEffect, while the others have Icon, GetEffect.
        GameObject go = Obj(name);
        Enemy e = Add<Enemy>(go);
        e.eType = type;
        e.track = MotionTrack.VerticalFalling;
        e.speed = 10;
        Add<Rigidbody2D>(go);
        Add<CircleCollider2D>(go);
        Add<SpriteRenderer>("Icon", go).sprite = Blank(name);
        if (type == EnemyType.PropArmor)
        {
            Add<PropArmor>(go);
            Obj("Glow", go);
        }
        Obj("GetEffect", go, false);
        return go;
    }

    static GameObject BuildLeaderboard()
    {
        // Num1 to Num3 are stored at Num[0] to Num[2] and all start hidden. The three texts start
        // empty.
        GameObject go = Obj("Leaderboard");
        Leaderboard lb = Add<Leaderboard>(go);
        lb.Num = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            lb.Num[i] = Obj("Num" + (i + 1), go, false);
        }
        lb.txt_Ranking = Txt("txt_Ranking", go);
        lb.UserName = Txt("UserName", go);
        lb.UserRecord = Txt("UserRecord", go);
        return go;
    }
    #endregion

    #region 人物
    /// <summary>
    /// Every limb is tagged "Player" and carries Limb, a SpriteRenderer, a Rigidbody2D and a
    /// PolygonCollider2D. A HingeJoint2D is added only when a parent is given, so the root has
    /// none.
    /// </summary>
    static GameObject Limb(string name, GameObject parent, PartType part, int damage)
    {
        GameObject go = Obj(name, parent);
        go.tag = "Player";
        Limb limb = Add<Limb>(go);
        limb.part = part;
        limb.Damage = damage;
        Add<SpriteRenderer>(go);
        Add<Rigidbody2D>(go);
        Add<PolygonCollider2D>(go);
        if (parent != null)
        {
            Add<HingeJoint2D>(go);
        }
        return go;
    }
    /// <summary>
    /// Returns a SpriteRenderer on a new child of the limb. Passing active false hides it, as is
    /// done for every armor renderer.
    /// </summary>
    static SpriteRenderer Renderer(string name, GameObject limb, bool active = true)
    {
        return Add<SpriteRenderer>(name, limb, active);
    }
    static ParticleSystemRenderer Particle(string name, GameObject parent)
    {
        return Add<ParticleSystemRenderer>(name, parent);
    }
    // 无影手特效 arm-01：自身与子物体 0、1、2，子物体 2 下还有 0、1
    static GameObject ShadowHandEffect(GameObject forearm)
    {
        // The root arm-01 starts inactive, so its whole particle tree stays hidden until that one
        // object is enabled.
        ParticleSystemRenderer arm = Add<ParticleSystemRenderer>("arm-01", forearm, false);
        Particle("0", arm.gameObject);
        Particle("1", arm.gameObject);
        ParticleSystemRenderer p2 = Particle("2", arm.gameObject);
        Particle("0", p2.gameObject);
        Particle("1", p2.gameObject);
        return arm.gameObject;
    }

    // 根物体是头
    static GameObject BuildPlayer()
    {
        // The head is created with a null parent, making it the prefab root with no hinge and
        // damage 0. Every other limb is a direct child of the head rather than of its neighbouring
        // limb.
        GameObject head = Limb("Player", null, PartType.Head, 0);
        Add<Animation>(head);
        Player p = Add<Player>(head);
        // rb2D refers to the Rigidbody2D that Limb already added to the head.
        p.rb2D = head.GetComponent<Rigidbody2D>();
        p.head = head;
        // Damage values are: body 10, hip 8, each arm and leg segment 5, each foot 3.
        p.body = Limb("身体", head, PartType.Body, 10);
        p.Hip = Limb("屁股", head, PartType.HipForward, 8);
        p.LeftArmUp = Limb("左胳膊1", head, PartType.LeftArmUp, 5);
        p.LeftArmDown = Limb("左胳膊2", head, PartType.LeftArmDown, 5);
        p.RightArmUp = Limb("右胳膊1", head, PartType.RightArmUp, 5);
        p.RightArmDown = Limb("右胳膊2", head, PartType.RightArmDown, 5);
        p.LeftThigh = Limb("左腿", head, PartType.LeftThigh, 5);
        p.LeftCalf = Limb("初始人物_0000s_0005s_0001_图层-27", head, PartType.LeftCalf, 5);
        p.LeftFoot = Limb("脚", head, PartType.LeftFoot, 3);
        p.RightThigh = Limb("左腿 (1)", head, PartType.RightThigh, 5);
        p.RightCalf = Limb("初始人物_0000s_0005s_0001_图层-27 (1)", head, PartType.RightCalf, 5);
        p.RightFoot = Limb("脚 (1)", head, PartType.RightFoot, 3);

        // 装扮
        p.F_hair = Renderer("F_hair", head);
        p.F_Body = Renderer("F_Body", p.body);
        p.F_HipForward = Renderer("F_HipForward", p.Hip);
        p.F_HipBack = Renderer("F_HipBack", p.Hip);
        p.F_LeftArmUp = Renderer("F_LeftArmUp", p.LeftArmUp);
        p.F_LeftArmDown = Renderer("F_LeftArmDown", p.LeftArmDown);
        p.F_RightArmUp = Renderer("F_RightArmUp", p.RightArmUp);
        p.F_RightArmDown = Renderer("F_RightArmDown", p.RightArmDown);
        p.F_LeftThigh = Renderer("F_LeftThigh", p.LeftThigh);
        p.F_LeftCalf = Renderer("F_LeftCalf", p.LeftCalf);
        p.F_LeftFoot = Renderer("F_LeftFoot", p.LeftFoot);
        p.F_RightThigh = Renderer("F_RightThigh", p.RightThigh);
        p.F_RightCalf = Renderer("F_RightCalf", p.RightCalf);
        p.F_RightFoot = Renderer("F_RightFoot", p.RightFoot);

        // 护甲：父物体是其部位
        p.A_Body = Renderer("A_Body", p.body, false);
        p.A_LeftArm = Renderer("A_LeftArm", p.LeftArmDown, false);
        p.A_RightArm = Renderer("A_RightArm", p.RightArmDown, false);
        p.A_LeftUpArm = Renderer("A_LeftUpArm", p.LeftArmUp, false);
        p.A_RightUpArm = Renderer("A_RightUpArm", p.RightArmUp, false);
        p.A_LeftCalf = Renderer("A_LeftCalf", p.LeftCalf, false);
        p.A_RightCalf = Renderer("A_RightCalf", p.RightCalf, false);

        // 特效：金钟罩 (子物体 2 下还有一个粒子)
        GameObject bell = Obj("jinzhongzhaoEffect", head, false);
        Add<Animator>(bell);
        Particle("0", bell);
        Particle("1", bell);
        Particle("0", Particle("2", bell).gameObject);
        p.Effect_GoldenBell = bell;
        // These two head renderers, and the particle and renderer on the left forearm below, are
        // not stored on Player. They exist only as children.
        Renderer("zhiliaosuduxian-07", head);
        Renderer("zhiliaosuduxian-07 (1)", head);
        // 治愈：前两个子物体是图片，其余是粒子
        GameObject zhiliao = Obj("zhiliao-01", head, false);
        Renderer("0", zhiliao);
        Renderer("1", zhiliao);
        Particle("2", zhiliao);
        p.Effect_Cure = zhiliao;
        Particle("glow_00142- 1 (1)", p.LeftArmDown);
        Renderer("zhiliaosuduxian-06", p.LeftArmDown);
        // Each forearm gets its own independent copy of the effect tree.
        p.Effect_LeftShadowlessHand = ShadowHandEffect(p.LeftArmDown);
        p.Effect_RightShadowlessHand = ShadowHandEffect(p.RightArmDown);
        // The three hit effects start hidden. The blood particle system below is created active on
        // a child of the body.
        p.Effect_HeadHit = Obj("Effect_HeadHit", head, false);
        p.Effect_SharpHit = Obj("Effect_SharpHit", head, false);
        p.Effect_BluntHit = Obj("Effect_BluntHit", head, false);
        p.Effect_Blood = Add<ParticleSystem>("Effect_Blood", p.body);
        return head;
    }
    #endregion

    #region Damo 场景
    /// <summary>
    /// Objects are created in dependency order: camera and background, the GameData holder, audio,
    /// the SDK objects, the play area, the prompt and main canvases, and finally LevelManager and
    /// UIManager. Those two come last because nearly every field they receive refers to an object
    /// made earlier in this method.
    /// </summary>
    static void BuildDamo()
    {
        // 主相机：子物体 0 是背景
        GameObject cam = Obj("Main Camera");
        cam.tag = "MainCamera";
        // The camera sits at z -10. Its Background child is offset 20 along local z, which puts it
        // at world z 10. The background's SpriteRenderer is added later, when UIManager is wired.
        Add<Camera>(cam).orthographicSize = 35.96f;
        cam.transform.position = new Vector3(0, 0, -10);
        GameObject background = Obj("Background", cam);
        background.transform.localPosition = new Vector3(0, 0, 20);
        background.transform.localScale = new Vector3(22.5f, 37, 45);

        // 全局数据 (GameData 先于 LevelManager)
        GameData data = Add<GameData>(Obj("GameData"));
        // GameData receives the assets built in BuildData, so every load of Damo shares the same
        // asset objects.
        data.armor = armor;
        data.fashion = fashion;
        data.weapon = weapon;
        data.apd = apd;
        data.fpd = fpd;

        GameObject audioObj = Obj("AudioController");
        // The AudioSource is added before AudioController, so it already exists when
        // AudioController's Awake fetches it as the music source.
        Add<AudioSource>(audioObj);
        AudioController audio = Add<AudioController>(audioObj);
        // Each clip comes from Clip and carries the field's name.
        audio.ButtonOnClick = Clip("ButtonOnClick");
        audio.HitBody = Clip("HitBody");
        audio.HitArmor = Clip("HitArmor");
        audio.HitHead = Clip("HitHead");
        audio.GetArmor = Clip("GetArmor");
        audio.Warning = Clip("Warning");
        audio.Cure = Clip("Cure");
        audio.GoldenBell = Clip("GoldenBell");
        audio.ShadowlessHand = Clip("ShadowlessHand");

        Add<SDKBinding>(Obj("SDKBinding"));
        Add<SDKDemo>(Obj("SDKDemo"));
        Add<IAPPruchasing>(Obj("IAPPruchasing"));
        // The InputManager object is created with no components.
        Obj("InputManager");

        // 游戏场景：生成点、墙、背景特效
        GameObject scene = Obj("G_Scence");
        // Both spawners are placed relative to G_Scence: the vertical one at (0, 42) and the
        // horizontal one at (30, 0).
        GameObject verSpawner = Pos(Obj("VerSpawner", scene), 0, 42);
        GameObject horSpawner = Pos(Obj("HorSpawner", scene), 30, 0);
        GameObject walls = Obj("Walls", scene);
        // The array order is down, up, left, right, and LevelManager receives it in that order.
        Transform[] wall =
        {
            Pos(Obj("WallDown", walls), 0, 1.2f).transform,
            Pos(Obj("WallUp", walls), 0, 21).transform,
            Pos(Obj("WallLeft", walls), -7.06f, 0).transform,
            Pos(Obj("WallRight", walls), 7.04f, 0).transform,
        };
        GameObject[] effectGround = { Obj("EffectGround0", scene), Obj("EffectGround1", scene) };

        // 道具插图
        GameObject plates = Obj("Plates");
        // All three plates start hidden, each with a "renwu" child. The squre object is also
        // hidden.
        GameObject plateGoldenBell = Obj("PlateGoldenBell", plates, false);
        GameObject plateShadowlessHand = Obj("PlateShadowlessHand", plates, false);
        GameObject plateCure = Obj("PlateCure", plates, false);
        Obj("renwu", plateGoldenBell);
        Obj("renwu", plateShadowlessHand);
        Obj("renwu", plateCure);
        GameObject squre = Obj("squre", plates, false);

        // 提示框
        GameObject promptCanvas = Obj("Prompt");
        Add<CanvasScaler>(promptCanvas);
        // The prompt panel lives on its own Prompt canvas and starts hidden. Its three buttons are
        // plain RectTransforms with no button behaviour attached.
        Prompting prompt = Add<Prompting>("PromptPanel", promptCanvas, false);
        prompt.promptingText = Txt("Text", prompt.gameObject);
        prompt.okButton = Add<RectTransform>("OkButton", prompt.gameObject);
        prompt.cancelButton = Add<RectTransform>("CancelButton", prompt.gameObject);
        prompt.purchasingButton = Add<RectTransform>("PurchasingButton", prompt.gameObject);

        // 界面
        GameObject canvas = Obj("Canvas");
        Add<CanvasScaler>(canvas);
        GameObject logo = Obj("Logo", canvas);

        // Apart from Logo, GameStart is the only panel on this canvas created active. All others
        // start hidden until LevelManager or UIManager shows them.
        GameObject pStart = Obj("GameStart", canvas);
        Text txt_ReadyCoin = Txt("txt_ReadyCoin", pStart);
        Text txt_ReadyRecord = Txt("txt_ReadyRecord", pStart);
        Text txt_UnclockNum = Txt("txt_UnclockNum", pStart);

        GameObject pGame = Obj("Game", canvas, false);
        GameObject joystick = Obj("New Joystick", pGame);
        Add<ETCJoystick>(joystick);
        // Both health images start completely full.
        Image healthGround = Add<Image>("HealthGround", pGame);
        healthGround.fillAmount = 1;
        Image healthImage = Add<Image>("HealthImage", pGame);
        healthImage.fillAmount = 1;
        Text txt_time = Txt("txt_time", pGame, "0s");

        GameObject pFaild = Obj("GameFaild", canvas, false);
        GameObject faildFashion = Obj("Faild_Fashion", pFaild);

        GameObject pPause = Obj("GamePause", canvas, false);
        GameObject pSetting = Obj("GameSetting", canvas, false);
        // Each array holds the settings panel's pair first and the pause panel's pair second.
        // Indexes 0 and 2 are therefore the On objects, and 1 and 3 the Off objects.
        GameObject[] musicOnOff = { Obj("MusicOn", pSetting), Obj("MusicOff", pSetting), Obj("MusicOn", pPause), Obj("MusicOff", pPause) };
        GameObject[] soundOnOff = { Obj("SoundOn", pSetting), Obj("SoundOff", pSetting), Obj("SoundOn", pPause), Obj("SoundOff", pPause) };

        GameObject pArmor = Obj("GameArmor", canvas, false);
        Add<ArmorPanel>(pArmor);
        GameObject pShop = Obj("GameShop", canvas, false);
        GameObject pFashion = Obj("GameFashion", canvas, false);
        Add<FashionPanel>(pFashion);
        Add<Animation>(pFashion);
        GameObject pFashionGround = Obj("FashionGround", canvas, false);
        GameObject pRanking = Obj("GameRanking", canvas, false);
        GameRanking ranking = Add<GameRanking>(pRanking);
        // The ranking's content parent and two texts are children of the ranking panel.
        ranking.RankingContent = Obj("RankingContent", pRanking).transform;
        ranking.txt_MyRanking = Txt("txt_MyRanking", pRanking);
        ranking.txt_Coin = Txt("txt_Coin", pRanking);
        GameObject pREC = Obj("RECPanel", canvas, false);
        GameObject pUserAgreement = Obj("UserAgreement", canvas, false);
        GameObject purchasingLoading = Obj("PurchasingLoading", canvas, false);
        // The blood overlay Animator sits on a hidden child of the canvas.
        Animator bloodGround = Add<Animator>("EffectBloodGround", canvas, false);
        // Adds the hidden debug panel last among the canvas children, before the managers are
        // created.
        BuildSetAsset(canvas);

        // 关卡管理 (Awake 中生成人物)
        LevelManager lm = Add<LevelManager>(Obj("LevelManager"));
        lm.VerSpawner = verSpawner.transform;
        lm.HorSpawner = horSpawner.transform;
        lm.wall = wall;
        lm.G_Scence = scene.transform;
        lm.P_Game = pGame;
        lm.P_GameStart = pStart;
        lm.P_GameFaild = pFaild;
        lm.P_GamePause = pPause;
        lm.P_GameArmor = pArmor;
        lm.P_GameSetting = pSetting;
        lm.P_GameFashion = pFashion;
        lm.P_GameRanking = pRanking;
        lm.P_GameShop = pShop;
        lm.P_FashionGround = pFashionGround;
        lm.P_promptPanel = prompt.gameObject;
        lm.P_RECPanel = pREC;
        lm.P_UserAgreement = pUserAgreement;
        lm.purchasingLoading = purchasingLoading;
        lm.GoldenBell = goldenBell;
        lm.ShadowlessHand = shadowlessHand;
        lm.Cure = cure;
        lm.PropArmor = propArmor;
        // The controller assigned here is a new, empty RuntimeAnimatorController.
        lm.con = new RuntimeAnimatorController();
        lm.PlateGoldenBell = plateGoldenBell;
        lm.PlateShadowlessHand = plateShadowlessHand;
        lm.PlateCure = plateCure;
        lm.squre = squre;

        // UIManager lives on the canvas object itself rather than on a separate object.
        UIManager ui = Add<UIManager>(canvas);
        ui.prompt = prompt;
        ui.effectGround = effectGround;
        ui.ground = Add<SpriteRenderer>(background);
        // Only one ground sprite is supplied, so GroundImage has length 1.
        ui.GroundImage = new[] { Blank("Ground0") };
        ui.EffectBloodGround = bloodGround;
        // 结算界面
        ui.txt_FaildTime = Txt("txt_FaildTime", pFaild);
        ui.txt_FaildCoin = Txt("txt_FaildCoin", pFaild);
        ui.txt_FaildDifference = Txt("txt_FaildDifference", pFaild);
        ui.TimeBar = Add<Image>("TimeBar", pFaild);
        ui.G_Click = Obj("G_Click", pFaild, false);
        ui.Faild_Fashion = faildFashion;
        ui.FashionIcon = Add<Image>("FashionIcon", faildFashion);
        // Two armor icons, one per armor grade built in BuildData.
        ui.ArmorIcon = new[] { Blank("ArmorIcon0"), Blank("ArmorIcon1") };
        ui.f_RECOpen = Obj("f_RECOpen", pFaild);
        ui.f_RECPause = Obj("f_RECPause", pFaild);
        // 游戏界面
        ui.HealthImage = healthImage;
        ui.HealthGround = healthGround;
        ui.txt_time = txt_time;
        ui.txt_ReadyRecord = txt_ReadyRecord;
        ui.txt_ReadyCoin = txt_ReadyCoin;
        ui.txt_UnclockNum = txt_UnclockNum;
        ui.g_RECOpen = Obj("g_RECOpen", pGame);
        ui.g_RECPause = Obj("g_RECPause", pGame);
        ui.joystick = joystick;
        ui.Logo = logo;
        // 设置与暂停界面
        ui.SettingMusic = Add<Slider>("SettingMusic", pSetting);
        ui.SettingSound = Add<Slider>("SettingSound", pSetting);
        ui.MusicOnOff = musicOnOff;
        ui.SoundOnOff = soundOnOff;
        ui.PauseMusic = Add<Slider>("PauseMusic", pPause);
        ui.PauseSound = Add<Slider>("PauseSound", pPause);
        ui.p_RECOpen = Obj("p_RECOpen", pPause);
        ui.p_RECPause = Obj("p_RECPause", pPause);
        // 装备界面：列表中的位置等于 ArmorId
        ui.ArmorLeg = ArmorItems(pArmor, ArmorProductType.Leg, "护腿");
        ui.ArmorArm = ArmorItems(pArmor, ArmorProductType.Arm, "护臂");
        ui.ArmorBody = ArmorItems(pArmor, ArmorProductType.body, "护甲");
        ui.ArmorKit = ArmorItems(pArmor, ArmorProductType.Kit, "套装");
        ui.txt_ArmorCoin = Txt("txt_ArmorCoin", pArmor);
        ui.txt_ArmorName = Txt("txt_ArmorName", pArmor);
        ui.txt_ArmorHP = Txt("txt_ArmorHP", pArmor);
        ui.txt_ArmorMass = Txt("txt_ArmorMass", pArmor);
        ui.image_ArmorIcon = Add<Image>("image_ArmorIcon", pArmor);
        ui.txt_ArmorUnclockCoin = Txt("txt_ArmorUnclockCoin", pArmor);
        ui.txt_ArmorUnclockTime = Txt("txt_ArmorUnclockTime", pArmor);
        ui.ContGetArmor = Obj("ContGetArmor", pArmor);
        // 商店界面
        ui.txt_ShopCoin = Txt("txt_ShopCoin", pShop);
        // 时装界面
        ui.txt_FashionCoin = Txt("txt_FashionCoin", pFashion);
        // The third scroll snap, named hor_Foot, holds the LowerBody fashions.
        ui.hor_Head = FashionItems(pFashion, FashionProductType.Head, "hor_Head");
        ui.hor_Body = FashionItems(pFashion, FashionProductType.Body, "hor_Body");
        ui.hor_Foot = FashionItems(pFashion, FashionProductType.LowerBody, "hor_Foot");
        ui.F_Scb = Add<Scrollbar>("F_Scb", pFashion);
        ui.txt_FashionScb = Txt("txt_FashionScb", pFashion);
        ui.F_HeadClick = Obj("F_HeadClick", pFashion);
        ui.F_BodyClick = Obj("F_BodyClick", pFashion);
        ui.F_FootClick = Obj("F_FootClick", pFashion);
        ui.image_FashionIcon = Add<Image>("image_FashionIcon", pFashion);
        ui.F_UnclockCoin = Obj("F_UnclockCoin", pFashion);
        ui.txt_FashionUnclockCoin = Txt("txt_FashionUnclockCoin", ui.F_UnclockCoin);
        ui.txt_FashionName = Txt("txt_FashionName", pFashion);
        ui.btn_BuyFashion = Obj("btn_BuyFashion", pFashion);
        ui.btn_Wear = Obj("btn_Wear", pFashion);
        ui.btn_TryOutFashion = Obj("btn_TryOutFashion", pFashion);
        ui.OptionbarClick = new[] { Obj("OptionbarClick0", pFashion), Obj("OptionbarClick1", pFashion) };
        // The three indicators are ordered head, body, foot, matching the three scroll snaps
        // above.
        ui.PartIndication = new[] { Obj("PartIndicationHead", pFashion), Obj("PartIndicationBody", pFashion), Obj("PartIndicationFoot", pFashion) };
        // 排行榜界面
        ui.gameRanking = ranking;
    }

    /// <summary>
    /// Creates a zero-sample, single-channel, 44100 Hz, non-streamed clip, so every sound in the
    /// scene is silent.
    /// </summary>
    static AudioClip Clip(string name)
    {
        return AudioClip.Create(name, 0, 1, 44100, false);
    }

    // 装备商品：子物体 "Click" 与 "Unclock"
    static ArmorProduct[] ArmorItems(GameObject panel, ArmorProductType apt, string name)
    {
        // Two products per type, with ArmorId equal to the array index. Values come from the id.
        // For example, Kit id 1 gives HP 30 * 2 = 60, Mass 4, UnclockCoin 300 + 500 = 800 and
        // UnclockTime 60, while a non-Kit id 0 gives HP 10, Mass 2, coin 300 and time 30. All are
        // stored as strings.
        GameObject list = Obj("Armor" + apt, panel);
        ArmorProduct[] items = new ArmorProduct[2];
        for (int id = 0; id < items.Length; id++)
        {
            GameObject go = Obj(name + id, list);
            // Each product has a hidden "Click" child and a visible "Unclock" child.
            Obj("Click", go, false);
            Obj("Unclock", go);
            ArmorProduct ap = Add<ArmorProduct>(go);
            ap.ArmorId = id;
            ap.apt = apt;
            // The display name prefixes the passed name with one word for id 0 and another for id
            // 1. That name also names the sprite.
            ap.Name = (id == 0 ? "铁" : "金") + name;
            ap.sprite = Blank(ap.Name);
            int hp = apt == ArmorProductType.Kit ? 30 * (id + 1) : 10 * (id + 1);
            ap.HP = hp.ToString();
            ap.Mass = (2 * (id + 1)).ToString();
            ap.UnclockCoin = (300 + 500 * id).ToString();
            ap.UnclockTime = (30 * (id + 1)).ToString();
            items[id] = ap;
        }
        return items;
    }

    // 时装商品：子物体 "name"、"Information"、"Time/Text"，按 id 排序
    static HorizontalScrollSnap FashionItems(GameObject panel, FashionProductType fpt, string name)
    {
        // Two items per scroll snap, with ChildObjects index equal to id. The name comes from
        // FashionNames and the icon from fpd, so BuildData must already have run. A type missing
        // from FashionNames would throw on lookup.
        GameObject list = Obj(name, panel);
        HorizontalScrollSnap hor = Add<HorizontalScrollSnap>(list);
        hor.ChildObjects = new GameObject[2];
        for (int id = 0; id < hor.ChildObjects.Length; id++)
        {
            GameObject go = Obj(fpt.ToString() + id, list);
            Txt("name", go);
            Add<Image>("Information", go);
            // "Time" is a plain object holding a "Text" child.
            Txt("Text", Obj("Time", go));
            FashionProduct fp = Add<FashionProduct>(go);
            // The id goes into the field named ArmorId, as on the armor products.
            fp.ArmorId = id;
            fp.fpt = fpt;
            fp.FashionName = FashionNames[fpt][id];
            fp.Icon = fpd.fpp[(int)fpt - 1].fpi[id].fashionIcon;
            hor.ChildObjects[id] = go;
        }
        return hor;
    }
    /// <summary>
    /// Each array is indexed by fashion id and holds exactly two names, matching the two items per
    /// scroll snap.
    /// </summary>
    static readonly Dictionary<FashionProductType, string[]> FashionNames = new Dictionary<FashionProductType, string[]>
    {
        { FashionProductType.Head, new[] { "初始发型", "马尾" } },
        { FashionProductType.Body, new[] { "初始上衣", "西装" } },
        { FashionProductType.LowerBody, new[] { "初始裤子", "短裤" } },
    };

    // 调试面板：各输入框
    static void BuildSetAsset(GameObject canvas)
    {
        // The panel starts hidden. For every public field of SetAsset typed InputField, a child
        // named after the field is created and the new InputField is assigned to that field, so
        // declaring such a field is enough to get its box. Fields of any other type are left
        // unset.
        SetAsset sa = Add<SetAsset>("SetAsset", canvas, false);
        foreach (System.Reflection.FieldInfo f in typeof(SetAsset).GetFields())
        {
            if (f.FieldType == typeof(InputField))
            {
                f.SetValue(sa, Add<InputField>(f.Name, sa.gameObject));
            }
        }
    }
    #endregion
}
