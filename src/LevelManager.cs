/*
 * Runs one game scene: it creates the player, turns changes of the gamestate property into panel,
 * time-scale and flag changes, and drives timed loops that spawn falling and sideways weapons and
 * pickups. Assigning gamestate is the central control path. Its Start case reads tuning values
 * from PlayerPrefs, switches to Game and launches the spawn coroutines, which keep spawning only
 * while the state stays Game. Most panel methods call HideAllPanel before showing their panel, and
 * pair that with one of two endless camera coroutines, stopping the other one by name. Weapon data
 * comes from GameData, and spawned weapons come from ObjectPool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start rather than Awake, so it is null until this component's Start has run;
    /// code that reads it earlier gets null.
    /// </summary>
    public static LevelManager manager;

    //生成点
    public Transform VerSpawner;
    /// <summary>
    /// Only the x of this transform is used, because GenerateHorEnemy picks the row itself;
    /// VerSpawner likewise supplies only its y.
    /// </summary>
    public Transform HorSpawner;

    //武器库,
    //HorWeapon 横向落体武器
    //VerWeapon 垂直落体武器
    //isObliqueFalling 斜线落体是否开启
    public List<int> HorWeapon;
    /// <summary>
    /// Filled in Start with the Ids of weapons that are neither horizontal-track nor isEffect;
    /// those Ids are later used as indexes into GameData.instance.weapon.weapon.
    /// </summary>
    public List<int> VerWeapon;
    /// <summary>
    /// Holds Ids of non-horizontal weapons flagged isEffect; only the effect loop spawns from it,
    /// starting 15 seconds into a run.
    /// </summary>
    public List<int> EffectVerWeapon;
    /// <summary>
    /// Lets both vertical generators roll an oblique track. LevelObliqueIncrease sets it after 20
    /// scaled seconds and nothing in this class clears it, so it lasts until a Restart reloads the
    /// scene.
    /// </summary>
    public bool isObliqueFalling;
    /// <summary>
    /// Lets both vertical generators roll an elastic track; it is set 5 seconds after the oblique
    /// flag.
    /// </summary>
    public bool isElasticityFalling;

    //弹性线条曲线
    public AnimationCurve acurve;

    //人物
    public GameObject player;
    public float SlowMotion;//慢镜头

    /// <summary>
    /// Scaled seconds between vertical spawns, shared by the plain and effect loops; the Start
    /// state overwrites it from PlayerPrefs, so the inspector value only holds until then.
    /// </summary>
    public float VerIntervals = 0.8f;//垂直生成间隔
    /// <summary>
    /// Seconds between horizontal spawns; LevelHorIncrease shrinks it on every spawn and clamps it
    /// at 1.
    /// </summary>
    public float HorIntervals = 5;//横向生成间隔
    /// <summary>
    /// Uniform x and y scale for spawned weapons, read in the Start state with a default of 2; it
    /// is 0 before that, but no spawner runs until then.
    /// </summary>
    float weaponSize;

    private GameState _state;//状态

    /// <summary>
    /// The ipad and iphoneX layouts write indexes 0 to 3, so the array needs at least four entries;
    /// on iphone the walls keep their scene positions.
    /// </summary>
    public Transform[] wall;
    #region polish
    [Header("-----界面-----")]
    public GameObject P_Game;//游戏运行时界面

    public GameObject P_GameStart;//游戏开始界面

    public GameObject P_GameFaild;//游戏失败界面

    public GameObject P_GamePause;//游戏暂停界面

    public GameObject P_GameArmor;//游戏装备界面

    public GameObject P_GameSetting;//游戏设置界面

    public GameObject P_GameFashion;//游戏装扮界面

    public GameObject P_GameRanking;//游戏排行榜界面

    public GameObject P_GameShop;

    public GameObject P_FashionGround;

    public GameObject P_promptPanel;
    public GameObject P_RECPanel;
    public GameObject P_UserAgreement;
    public GameObject purchasingLoading;

    public Transform G_Scence;

    [Header("-----道具-----")]
    public GameObject GoldenBell;//金钟罩
    public GameObject ShadowlessHand;//无影手
    public GameObject Cure;//治愈
    public RuntimeAnimatorController con;
    public GameObject PropArmor;

    [Header("-----道具插图-----")]
    public GameObject PlateGoldenBell;//金钟罩插图
    public GameObject PlateShadowlessHand;//无影手插图
    public GameObject PlateCure;//治愈插图

    /// <summary>
    /// Shown by HidePlate during the 1.5 real seconds for which the plate freezes time.
    /// </summary>
    public GameObject squre;

    /// <summary>
    /// Set once an upward drag on the start panel passes 50 pixels. While it is true SetGameState
    /// ignores calls, and it is cleared once the start panel is no longer active.
    /// </summary>
    bool isOpenFashion;
    /// <summary>
    /// Set once a downward drag on the fashion panel reaches 350 pixels; the panel closes on
    /// release only if it is set.
    /// </summary>
    bool isCloseFashion;

    /// <summary>
    /// Screen y of the press start, in pixels with up positive; the held position minus this value
    /// gives the drag distance.
    /// </summary>
    float mouseMoveStartPositionY;
    float mouseMoveEndPositionY;

    /// <summary>
    /// Recorded by SetShopEnable(string) and read when the shop closes to choose the panel to
    /// return to; unset or unknown values fall back to the start panel.
    /// </summary>
    string lastPanelName;

    #endregion
    //游戏状态的属性
    public GameState gamestate
    {
        get
        {
            return _state;
        }
        // The field is stored first, then the case for the new value runs, so assigning the same
        // state again repeats its side effects.
        set
        {
            _state = value;
            switch (value)
            {
                //开始界面
                case GameState.Start:
                    AudioController._instance.PlaySound(AudioController._instance.ButtonOnClick);
                    // Defaults are 0.8, 5 and 2. HorIntervals has to be reloaded here because
                    // LevelHorIncrease shrinks it during a run.
                    VerIntervals = PlayerPrefs.GetFloat("WeaponVerIntervals", 0.8f);
                    HorIntervals = PlayerPrefs.GetFloat("WeaponHorIntervals", 5);
                    weaponSize = PlayerPrefs.GetFloat("WeaponSize", 2);


                    // Health is filled only here, at the start of a run, so resuming from pause
                    // through Game keeps the health the player had.
                    player.GetComponent<Player>().d_health = PlayerPrefs.GetFloat("PlayerHealth", 100);
                    player.GetComponent<Player>().health = player.GetComponent<Player>().d_health;
                    // Assigning Game from inside the Start case re-enters this setter, so the Game
                    // case runs (timeScale 1, panels) before the rest of Start continues; the
                    // spawn loops started below then see gamestate == Game.
                    gamestate = GameState.Game;
                    //UI计时器开始
                    UIManager.manager.StartTimer();

                    //设置人物部件
                    player.GetComponent<Player>().SetPartArmor();

                    //生成插图中人物的副本
                    StartCoroutine(GeneratePlatePlayer());

                    // The four loops run side by side. The vertical loop spawns at once, the
                    // effect and horizontal loops wait 15 and 10 seconds first, and the oblique
                    // loop only flips two flags.
                    StartCoroutine(LevelVerIncrease());
                    StartCoroutine(LevelEffectVerIncrease());
                    StartCoroutine(LevelHorIncrease());
                    StartCoroutine(LevelObliqueIncrease());
                    break;
                //暂停界面
                case GameState.Pause:
                    //暂停操作，时间暂停
                    Time.timeScale = 0f;
                    // With timeScale at 0 the spawn loops stay stuck inside their scaled
                    // WaitForSeconds instead of ending; when Game is set again their loop
                    // condition still holds and spawning resumes.
                    HideAllPanel();
                    P_GamePause.SetActive(true);
                    UIManager.manager.SetPausePanel();
                    break;
                //本局游戏开始界面
                case GameState.Ready:
                    // Stops player movement and shows the start panel; Start enters this state
                    // once when the scene launches.
                    player.GetComponent<Player>().isMoving = false;
                    HideAllPanel();
                    P_GameStart.SetActive(true);
                    UIManager.manager.SetGamePanel();
                    break;
                //游戏失败界面
                case GameState.Fail:
                    // Time scale is left as it is; the spawn loops end at their next check because
                    // the state is no longer Game.
                    HideAllPanel();
                    UIManager.manager.SetGameFaild();
                    P_GameFaild.SetActive(true);
                    break;
                //重新开始游戏
                case GameState.Restart:
                    //恢复时间流速
                    Time.timeScale = 1f;
                    AudioController._instance.PlaySound(AudioController._instance.ButtonOnClick);
                    // Loading the scene discards this object and its coroutines. timeScale is
                    // global and survives the load, which is why it is reset just above.
                    SceneManager.LoadScene("Damo");
                    break;
                //游戏状态
                case GameState.Game:
                    // Reached both from the Start case and when resuming from Pause, so anything
                    // added here also runs on every resume.
                    player.GetComponent<Player>().isMoving = true;
                    //恢复时间流速
                    Time.timeScale = 1f;
                    HideAllPanel();
                    P_Game.SetActive(true);
                    break;
                default:
                    break;

            }
        }
    }
    private void Awake()
    {
        // The player is built at runtime and renamed so that GameObject.Find("Player") in the
        // camera coroutines locates it. Copies made from it get the name Player(Clone), which
        // SetPlate looks up.
        player = Instantiate(Resources.Load<GameObject>("Prefabs/Player"));
        player.name = "Player";
        // Keeps the original scale so that MoveMainCameraToUp can undo the 1.5 scale set by
        // MoveMainCameraToDown.
        PlayerScale = player.transform.localScale;
        // Started by name so that StopCoroutine with the same string can end it; the panel methods
        // rely on that.
        StartCoroutine("MoveMainCameraToUp");
    }
    // Use this for initialization
    void Start()
    {
        manager = this;
        GameData.instance.isRecordind = GameData.instance.isRecordind;//预加载

        //拿取武器库中的武器Id;
        foreach (Weapon item in GameData.instance.weapon.weapon)
        {
            // The order of tests matters: a horizontal-track weapon goes to HorWeapon even if
            // isEffect is set, and only non-horizontal ones are split by isEffect. The lists are
            // appended to, so entries assigned in the inspector stay.
            if (item.track == MotionTrack.HorizontalFalling)
            {
                HorWeapon.Add(item.Id);
            }
            else if(item.isEffect)
            {
                EffectVerWeapon.Add(item.Id);

            }
            else
            {
                VerWeapon.Add(item.Id);
            }
        }

        // Entered after manager is set; the Ready case calls UIManager.manager, which must already
        // exist by now.
        gamestate = GameState.Ready;

        SetAdaptation();

    }

    // Update is called once per frame
    void Update()
    {
        // The F key enters Start through the same setter that the UI uses via SetGameState.
        if (Input.GetKeyDown(KeyCode.F))
        {
            gamestate = GameState.Start;
        }
        // Wipes every PlayerPrefs key, so the next Start falls back to the defaults: 0.8, 5, 2 and
        // 100 health.
        if (Input.GetKeyDown(KeyCode.Delete))
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.Save();
            print("清除数据");
        }
        if (Input.GetKeyDown(KeyCode.G))
        {
            // Rebuilds the three plate copies from the player's current look.
            StartCoroutine(GeneratePlatePlayer());
        }

        //滑动打开时装界面
        if (P_GameStart.activeSelf)
        {
            // The press clears the flag and records where it began, so each drag is measured from
            // its own start.
            if (Input.GetMouseButtonDown(0))
            {
                isOpenFashion = false;
                mouseMoveStartPositionY = Input.mousePosition.y;
            }
            if (Input.GetMouseButton(0))
            {
                mouseMoveEndPositionY = Input.mousePosition.y;
                // Screen y grows upward, so only an upward drag counts. A press at 300 held at 360
                // gives 60 and passes; held at 340 gives 40 and does not. Once set, the flag stays
                // set even if the pointer moves back down.
                if (mouseMoveEndPositionY - mouseMoveStartPositionY >= 50)
                {
                    isOpenFashion = true;
                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                // Opening the fashion panel hides the start panel, so on the next frame the else
                // branch clears isOpenFashion.
                if (isOpenFashion)
                {
                    SetFashingEnable(true);
                }
            }
        }
        else
        {
            if (isOpenFashion == true)
            {
                isOpenFashion = false;
            }
        }

        //滑动关闭时装界面
        if (P_GameFashion.activeSelf)
        {
            if (Input.GetMouseButtonDown(0))
            {
                isCloseFashion = false;
                mouseMoveStartPositionY = Input.mousePosition.y;
            }
            if (Input.GetMouseButton(0))
            {
                mouseMoveEndPositionY = Input.mousePosition.y;
                // A press at 900 held at 500 gives -400, which passes; held at 700 gives -200,
                // which does not.
                if (mouseMoveEndPositionY - mouseMoveStartPositionY <= -350)
                {
                    isCloseFashion = true;

                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                if (isCloseFashion)
                {
                    SetFashingEnable(false);
                }
            }
        }
        else
        {
            isCloseFashion = false;

        }
    }

    public void SetAdaptation()
    {
        // Only the model stored in GameData picks a layout, and any other value leaves the scene
        // as placed. The iphone case changes only the camera and its first child, and keeps the
        // walls, canvases and G_Scence.
        switch (GameData.model)
        {
            case Model.ipad:
                Camera.main.orthographicSize = 32;
                // Needs a scene object named Prompt that carries a CanvasScaler.
                GameObject.Find("Prompt").GetComponent<CanvasScaler>().scaleFactor = 1.5f;
                UIManager.manager.transform.GetComponent<CanvasScaler>().referenceResolution = new Vector2(920, 600);
                wall[0].localPosition = new Vector3(0, 0.94f, 0);
                wall[1].localPosition = new Vector3(0, 19.64f, 0);
                wall[2].localPosition = new Vector3(-7.06f, 0, 0);
                wall[3].localPosition = new Vector3(7.04f, 0, 0);
                Camera.main.transform.GetChild(0).localScale = new Vector3(25, 32, 45);
                break;
            case Model.iphone:
                Camera.main.orthographicSize = 35.96f;
                Camera.main.transform.GetChild(0).localScale = new Vector3(22.5f, 37, 45);
                break;
            case Model.iphoneX:
                Camera.main.orthographicSize = 45.4f;
                GameObject.Find("Prompt").GetComponent<CanvasScaler>().scaleFactor = 1.5f;
                G_Scence.localPosition = new Vector3(0, 7.6f, 0);
                wall[0].localPosition = new Vector3(0, 1.56f, 0);
                wall[1].localPosition = new Vector3(0, 23.6f, 0);
                wall[2].localPosition = new Vector3(-7.06f, 0, 0);
                wall[3].localPosition = new Vector3(7.04f, 0, 0);
                Camera.main.transform.GetChild(0).localScale = new Vector3(25, 46, 45);
                break;
            default:
                break;

        }
    }

    //插图中的人物
    public IEnumerator GeneratePlatePlayer()
    {
        // Each plate's renwu child holds one copy, and the old one is destroyed before a new one
        // is added. Destroy is deferred to the end of the frame, so the old copy still exists when
        // the new one is parented.
        if (PlateGoldenBell.transform.Find("renwu").childCount > 0)
        {
            Destroy(PlateGoldenBell.transform.Find("renwu").GetChild(0).gameObject);
        }
        // Instantiating the live player copies its current parts, which is why the Start case
        // calls SetPartArmor before starting this coroutine.
        GameObject GoldenBellplayer = Instantiate(player, PlateGoldenBell.transform.Find("renwu"));

        GoldenBellplayer.transform.localScale = Vector3.one;
        GoldenBellplayer.transform.localPosition = new Vector3(-1.6f, 2.73f, 0);
        // SetPartTag and SetOrderInLayer run on the copy's Player before that component is removed
        // below.
        GoldenBellplayer.GetComponent<Player>().SetPartTag();
        GoldenBellplayer.GetComponent<Player>().SetOrderInLayer(10);
        // The gameplay components are stripped and physics is turned off, so the copy stays put
        // inside the plate and does not behave as a second player.
        Destroy(GoldenBellplayer.GetComponent<Player>());
        Destroy(GoldenBellplayer.GetComponent<Limb>());
        GoldenBellplayer.GetComponent<Rigidbody2D>().simulated = false;
        Destroy(GoldenBellplayer.GetComponent<Animation>());
        Animator GoldenBellAni = GoldenBellplayer.AddComponent<Animator>();
        GoldenBellAni.runtimeAnimatorController = con;
        // UnscaledTime lets the copy animate while SetPlate holds timeScale at 0.
        GoldenBellAni.updateMode = AnimatorUpdateMode.UnscaledTime;

        // Realtime waits space the three copies half a second apart and still run while the game
        // is paused.
        yield return new WaitForSecondsRealtime(0.5f);

        if (PlateShadowlessHand.transform.Find("renwu").childCount > 0)
        {
            Destroy(PlateShadowlessHand.transform.Find("renwu").GetChild(0).gameObject);
        }
        GameObject ShadowHandplayer = Instantiate(player, PlateShadowlessHand.transform.Find("renwu"));

        ShadowHandplayer.transform.localScale = Vector3.one;
        ShadowHandplayer.transform.localPosition = new Vector3(-1.6f, 2.73f, 0);
        ShadowHandplayer.GetComponent<Player>().SetPartTag();
        ShadowHandplayer.GetComponent<Player>().SetOrderInLayer(10);
        Destroy(ShadowHandplayer.GetComponent<Player>());
        Destroy(ShadowHandplayer.GetComponent<Limb>());
        Destroy(ShadowHandplayer.GetComponent<Animation>());
        Animator ShadowHandAni = ShadowHandplayer.AddComponent<Animator>();
        ShadowHandplayer.GetComponent<Rigidbody2D>().simulated = false;

        ShadowHandAni.runtimeAnimatorController = con;
        ShadowHandAni.updateMode = AnimatorUpdateMode.UnscaledTime;

        yield return new WaitForSecondsRealtime(0.5f);

        if (PlateCure.transform.Find("renwu").childCount > 0)
        {
            Destroy(PlateCure.transform.Find("renwu").GetChild(0).gameObject);
        }
        GameObject Cureplayer = Instantiate(player, PlateCure.transform.Find("renwu"));

        Cureplayer.transform.localScale = Vector3.one;
        Cureplayer.transform.localPosition = new Vector3(-1.6f, 2.73f, 0);
        Cureplayer.GetComponent<Player>().SetPartTag();
        Cureplayer.GetComponent<Player>().SetOrderInLayer(12);
        Destroy(Cureplayer.GetComponent<Player>());
        Destroy(Cureplayer.GetComponent<Limb>());
        Cureplayer.GetComponent<Rigidbody2D>().simulated = false;

        Destroy(Cureplayer.GetComponent<Animation>());
        Animator CureAni = Cureplayer.AddComponent<Animator>();

        CureAni.runtimeAnimatorController = con;
        CureAni.updateMode = AnimatorUpdateMode.UnscaledTime;
    }

    /// <summary>
    ///随时间刷新一定范围的纵向武器
    /// </summary>
    /// <returns></returns>
    IEnumerator LevelVerIncrease()
    {
        // The condition is checked before each spawn, so a state change takes effect at most one
        // interval later. With VerIntervals 0.8, spawns fall at 0, 0.8 and 1.6 scaled seconds.
        while (gamestate == GameState.Game)
        {
            GenerateVerEnemy();
            yield return new WaitForSeconds(VerIntervals);

        }
        yield return null;


    }

    IEnumerator LevelObliqueIncrease()
    {
        // Runs once for each Start and never checks the state. Because WaitForSeconds uses scaled
        // time, a pause delays both flags.
        yield return new WaitForSeconds(20);

        isObliqueFalling = true;

        yield return new WaitForSeconds(5);
        isElasticityFalling = true;


        yield return null;
    }

    IEnumerator LevelEffectVerIncrease()
    {
        // After its delay this loop shares VerIntervals with the plain vertical loop, so each
        // interval adds one effect weapon and one plain weapon.
        yield return new WaitForSeconds(15);

        while (gamestate == GameState.Game)
        {
            GenerateEffectEnemy();
            yield return new WaitForSeconds(VerIntervals);

        }
        yield return null;
    }

    /// <summary>
    ///随时间刷新一定范围的横向武器
    /// </summary>
    IEnumerator LevelHorIncrease()
    {
        yield return new WaitForSeconds(10);
        while (gamestate == GameState.Game)
        {
            // Shrinks by twice the frame time at the moment the loop resumes, not by the wait
            // length. At 60 fps, 5 becomes about 4.967, so the interval falls slowly toward its
            // floor of 1 second.
            HorIntervals -= Time.deltaTime * 2;
            if (HorIntervals < 1)
            {
                HorIntervals = 1;
            }
            GenerateHorEnemy();
            yield return new WaitForSeconds(HorIntervals);

        }
        yield return null;
    }

    /// <summary>
    ///游戏秘技介绍界面表现
    /// </summary>
    public void SetPlate(SkillType type)
    {
        // Each case restarts its plate, freezes time, starts HidePlate to undo both, and fires the
        // animation on the copy under renwu. GeneratePlatePlayer must have created that copy
        // first, or the Find returns null.
        switch (type)
        {
            case SkillType.GoldenBell:

                PlateGoldenBell.SetActive(false);

                // Turning the plate off and on again restarts it when it is already showing.
                PlateGoldenBell.SetActive(true);

                Time.timeScale = 0;

                StartCoroutine(HidePlate());
                // The Animator is enabled explicitly before the trigger is set.
                PlateGoldenBell.transform.Find("renwu/Player(Clone)").GetComponent<Animator>().enabled = true;
                PlateGoldenBell.transform.Find("renwu/Player(Clone)").GetComponent<Animator>().SetTrigger("PlateJinzhongzhao");
                break;
            case SkillType.ShadowlessHand:
                PlateShadowlessHand.SetActive(false);

                PlateShadowlessHand.SetActive(true);

                Time.timeScale = 0;

                StartCoroutine(HidePlate());

                PlateShadowlessHand.transform.Find("renwu/Player(Clone)").GetComponent<Animator>().enabled = true;

                PlateShadowlessHand.transform.Find("renwu/Player(Clone)").GetComponent<Animator>().SetTrigger("PlateWuyingshou");
                break;
            case SkillType.Cure:
                PlateCure.SetActive(false);

                PlateCure.SetActive(true);

                Time.timeScale = 0;

                StartCoroutine(HidePlate());

                PlateCure.transform.Find("renwu/Player(Clone)").GetComponent<Animator>().enabled = true;

                PlateCure.transform.Find("renwu/Player(Clone)").GetComponent<Animator>().SetTrigger("PlateCure");
                break;
            default:
                break;

        }
    }


    IEnumerator HidePlate()
    {

        // Realtime waits are needed because timeScale is 0 here; a scaled wait would never finish.
        squre.SetActive(true);
        yield return new WaitForSecondsRealtime(1.5f);

        squre.SetActive(false);

        // Time resumes after 1.5 real seconds, while the plate stays visible for another 0.5
        // seconds.
        Time.timeScale = 1;
        yield return new WaitForSecondsRealtime(0.5f);

        // All three plates are hidden, whichever one was shown.
        PlateGoldenBell.SetActive(false);
        PlateShadowlessHand.SetActive(false);
        PlateCure.SetActive(false);
        yield return null;
    }

    /// <summary>
    /// 产生带特效的纵向武器
    /// </summary>
    public void GenerateEffectEnemy()
    {
        // A range of length 1 at a random index picks one Id. Random.Range with ints excludes the
        // max, so every index from 0 to Count-1 can come up. On an empty list GetRange(0,1) throws
        // ArgumentException.
        List<int> getrange = EffectVerWeapon.GetRange(Random.Range(0, EffectVerWeapon.Count), 1);
        // The Id serves as an index into GameData's weapon list, so Ids must equal their positions
        // there.
        GameObject enemy = ObjectPool.GetInstance().GetObj(GameData.instance.weapon.weapon[getrange[0]].prefabs);

        // The integer range -18 to 18 is the column that straight drops start from.
        enemy.transform.position = new Vector3(Random.Range(-18, 19), VerSpawner.position.y, 0);
        enemy.transform.localScale = new Vector3(weaponSize, weaponSize, 1);


        Enemy temp = enemy.GetComponent<Enemy>();
        temp.weaponId = GameData.instance.weapon.weapon[getrange[0]].Id;
        temp.track = GameData.instance.weapon.weapon[getrange[0]].track;
        if (temp.track == MotionTrack.RotateFalling)
        {
            temp.isRotate = true;
        }
        temp.power = GameData.instance.weapon.weapon[getrange[0]].power;
        temp.speed = GameData.instance.weapon.weapon[getrange[0]].speed;
        temp.isMutilation = GameData.instance.weapon.weapon[getrange[0]].isMutilation;

        // A roll of 0 gives an oblique track once isObliqueFalling is on, and a roll of 1 an
        // elastic track once isElasticityFalling is on. Any other roll, or a flag that is off,
        // keeps the weapon's configured track, so each special track has a one-in-four chance.
        int trackRoll = Random.Range(0, 4);

        //产生非笔直轨迹武器
        if (trackRoll == 0 && isObliqueFalling)
        {
            //轨迹类型 为 斜向坠落物

            temp.track = MotionTrack.ObliqueFalling;

            //设置斜向坠落的方向 oneDirection == -1左方 
            int oneDirection = Random.Range(0, 2);
            // Direction -1 starts the weapon to the right of the straight column, at x 19 to 27.
            // Direction 1 starts it on the negative side, so it always enters from outside that
            // column.
            if (oneDirection == 0)
            {

                oneDirection = -1;
                enemy.transform.position = new Vector3(Random.Range(19, 28), VerSpawner.position.y, 0);


            }
            else
            {
                enemy.transform.position = new Vector3(Random.Range(-19, -28), VerSpawner.position.y, 0);

            }

            temp.ObliqueDirection = oneDirection;
            // StartMoving is called in every branch, only after the track and position are final.
            temp.StartMoving();
        }
        else if (trackRoll == 1 && isElasticityFalling)
        {

            //轨迹类型 为 弹性坠落物
            temp.track = MotionTrack.ElasticityFalling;

            temp.StartMoving();
        }
        else
        {
            temp.StartMoving();
        }
    }

    /// <summary>
    /// 产生纵向坠击物，并随机产生道具
    /// </summary>
    public void GenerateVerEnemy()
    {

        //随机产生护甲
        int oneGenerate = Random.Range(0, 10);
        // One roll in ten spawns a pickup and the four kinds are equally likely, so each kind
        // comes on about one vertical spawn in 40. A weapon is spawned either way.
        if (oneGenerate == 0)
        {
            switch (Random.Range(0, 4))
            {
                case 0:
                    Instantiate(GoldenBell, new Vector3(Random.Range(-18, 19), VerSpawner.position.y, 0), Quaternion.identity);
                    break;
                case 1:
                    Instantiate(ShadowlessHand, new Vector3(Random.Range(-18, 19), VerSpawner.position.y, 0), Quaternion.identity);
                    break;
                case 2:
                    Instantiate(Cure, new Vector3(Random.Range(-18, 19), VerSpawner.position.y, 0), Quaternion.identity);
                    break;
                case 3:
                    // Armor pickups are instantiated rather than pooled, and their Enemy armor
                    // fields come from a random ArmorProp; GameData.instance.apd.ap must not be
                    // empty.
                    GameObject armor = Instantiate(PropArmor, new Vector3(Random.Range(-18, 19), VerSpawner.position.y, 0), Quaternion.identity);

                    Enemy temp = armor.GetComponent<Enemy>();

                    //获取防具属性
                    ArmorProp ap1 = GameData.instance.apd.ap[Random.Range(0, GameData.instance.apd.ap.Count)];

                    //设置防具属性ID
                    temp.ArmorId = ap1.armorId;
                    //设置防具类型
                    temp.apt = ap1.apt;
                    //设置防具形态
                    armor.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = ap1.sprite;
                    break;
                default:
                    break;
            }
        }

        // Uses the same selection as the effect generator, so VerWeapon must not be empty either.
        List<int> weapon = VerWeapon.GetRange(Random.Range(0, VerWeapon.Count), 1);

        GameObject enemy = ObjectPool.GetInstance().GetObj(GameData.instance.weapon.weapon[weapon[0]].prefabs);

        enemy.transform.position = new Vector3(Random.Range(-18, 19), VerSpawner.position.y, 0);
        enemy.transform.localScale = new Vector3(weaponSize, weaponSize, 1);


        Enemy temp2 = enemy.GetComponent<Enemy>();
        temp2.weaponId = GameData.instance.weapon.weapon[weapon[0]].Id;
        temp2.track = GameData.instance.weapon.weapon[weapon[0]].track;
        if (temp2.track == MotionTrack.RotateFalling)
        {
            temp2.isRotate = true;
        }
        temp2.power = GameData.instance.weapon.weapon[weapon[0]].power;
        temp2.speed = GameData.instance.weapon.weapon[weapon[0]].speed;
        temp2.isMutilation = GameData.instance.weapon.weapon[weapon[0]].isMutilation;

        int trackRoll = Random.Range(0, 4);

        //产生非笔直轨迹武器
        if (trackRoll == 0 && isObliqueFalling)
        {
            //轨迹类型 为 斜向坠落物

            temp2.track = MotionTrack.ObliqueFalling;

            //设置斜向坠落的方向 oneDirection == -1左方 
            int oneDirection = Random.Range(0, 2);
            if (oneDirection == 0)
            {

                oneDirection = -1;
                // Oblique starts here reach as far as x 34, wider than the effect generator's 27.
                enemy.transform.position = new Vector3(Random.Range(19, 35), VerSpawner.position.y, 0);


            }
            else
            {
                enemy.transform.position = new Vector3(Random.Range(-19, -35), VerSpawner.position.y, 0);

            }

            temp2.ObliqueDirection = oneDirection;
            temp2.StartMoving();
        }
        else if (trackRoll == 1 && isElasticityFalling)
        {

            //轨迹类型 为 弹性坠落物
            temp2.track = MotionTrack.ElasticityFalling;

            temp2.StartMoving();
        }
        else
        {
            temp2.StartMoving();
        }
    }
    /// <summary>
    /// 产生横向击杀物
    /// </summary>
    public void GenerateHorEnemy()
    {
        // HorWeapon must not be empty, for the same GetRange reason as the vertical generators.
        List<int> weapon = HorWeapon.GetRange(Random.Range(0, HorWeapon.Count), 1);


        GameObject enemy = ObjectPool.GetInstance().GetObj(GameData.instance.weapon.weapon[weapon[0]].prefabs);
        // The row is an integer y from -20 to 20, and x comes from HorSpawner.
        int y = Random.Range(-20, 21);

        enemy.transform.position = new Vector3(HorSpawner.position.x, y, 0);
        enemy.transform.localScale = new Vector3(weaponSize, weaponSize, 1);
        // A warning bar is placed under the scene object named Canvas at the weapon's screen-space
        // y, and the warning sound plays as the weapon starts moving.
        GameObject warnbar = Instantiate(Resources.Load<GameObject>("Prefabs/WarningBar"), GameObject.Find("Canvas").transform);
        warnbar.GetComponent<WarningBar>().StartWarning(Camera.main.WorldToScreenPoint(enemy.transform.position).y, 2,null);
        AudioController._instance.PlaySound(AudioController._instance.Warning);

        // Horizontal weapons keep their configured track, with no rotation flag and no track roll.
        Enemy temp = enemy.GetComponent<Enemy>();
        temp.weaponId = GameData.instance.weapon.weapon[weapon[0]].Id;
        temp.track = GameData.instance.weapon.weapon[weapon[0]].track;
        temp.power = GameData.instance.weapon.weapon[weapon[0]].power;
        temp.speed = GameData.instance.weapon.weapon[weapon[0]].speed;
        temp.isMutilation = GameData.instance.weapon.weapon[weapon[0]].isMutilation;
        temp.StartMoving();



    }


    /// <summary>
    /// 游戏失败
    /// </summary>
    public void GameFaild()
    {

        // The Fail panel appears after 1.5 scaled seconds; while timeScale is 0 that wait does not
        // complete.
        StartCoroutine(IEGameFaild());
    }
    IEnumerator IEGameFaild()
    {
        yield return new WaitForSeconds(1.5f);
        gamestate = GameState.Fail;
        yield return null;
    }

    public void AniSetBool()
    {
        // Needs an Animator on this same GameObject, and only clears its SlowMotion bool.
        gameObject.GetComponent<Animator>().SetBool("SlowMotion", false);
    }


    /// <summary>
    /// 设置游戏状态
    /// </summary>
    /// <param name="i"></param>
    public void SetGameState(int i)
    {
        // Ignored during an upward swipe on the start panel, so a button released at the end of
        // that swipe does not also change state. The int is cast straight to GameState; values
        // with no case only store the state.
        if (isOpenFashion == true)
        {
            return;
        }
        gamestate = (GameState)i;

    }

    /// <summary>
    /// P_FashionGround, P_RECPanel and the plates are not in this set and keep their state.
    /// </summary>
    public void HideAllPanel()
    {
        P_GameFaild.SetActive(false);
        P_GamePause.SetActive(false);
        P_GameArmor.SetActive(false);
        P_GameSetting.SetActive(false);
        P_GameFashion.SetActive(false);
        P_promptPanel.SetActive(false);
        purchasingLoading.SetActive(false);
        P_GameRanking.SetActive(false);
        P_GameShop.SetActive(false);
        P_GameStart.SetActive(false);
        P_UserAgreement.SetActive(false);
        P_Game.SetActive(false);
        UIManager.manager.Logo.SetActive(false);

    }

    /// <summary>
    /// 设置装备面板
    /// </summary>
    /// <param name="isEnable"></param>
    public void SetArmorPanelEnable(bool isEnable)
    {
        AudioController._instance.PlaySound(AudioController._instance.ButtonOnClick);

        if (isEnable == true)
        {

            HideAllPanel();
            P_GameArmor.SetActive(true);
            UIManager.manager.SetArmorPanel();
            // Both camera coroutines loop forever and pull the camera in opposite directions, so
            // the opposite one is stopped by name before the new one starts.
            StopCoroutine("MoveMainCameraToUp");
            StartCoroutine("MoveMainCameraToDown");
        }
        else
        {

            HideAllPanel();

            P_GameStart.SetActive(true);
            UIManager.manager.SetGamePanel();
            StopCoroutine("MoveMainCameraToDown");
            StartCoroutine("MoveMainCameraToUp");
        }

    }

    /// <summary>
    /// 设置排名面板
    /// </summary>
    /// <param name="isEnable"></param>
    public void SetRankingPanelEnable(bool isEnable)
    {
        AudioController._instance.PlaySound(AudioController._instance.ButtonOnClick);
        if (isEnable == true)
        {


            HideAllPanel();
             
            P_GameRanking.SetActive(true);
            P_GameRanking.GetComponent<GameRanking>().SetLeaderboard();
            StopCoroutine("MoveMainCameraToUp");
            StartCoroutine("MoveMainCameraToDown");


        }
        else
        {
            HideAllPanel();

            P_GameStart.SetActive(true);

            UIManager.manager.SetGamePanel();

            StopCoroutine("MoveMainCameraToDown");
            StartCoroutine("MoveMainCameraToUp");
        }

    }


    /// <summary>
    /// 设置设置面板
    /// </summary>
    /// <param name="isEnable"></param>
    public void SetSettingPanelEnable(bool isEnable)
    {
        // Settings does not move the camera, so it stays where the previous panel left it.
        AudioController._instance.PlaySound(AudioController._instance.ButtonOnClick);

        if (isEnable == true)
        {
            HideAllPanel();

            P_GameSetting.SetActive(true);
            UIManager.manager.SetSettingPanel();
        }
        else
        {

            HideAllPanel();

            P_GameStart.SetActive(true);

            UIManager.manager.SetGamePanel();
        }



    }


    /// <summary>
    /// 装备面板
    /// </summary>
    /// <param name="isEnable"></param>
    public void SetAssetPanelEnable(bool isEnable)
    {
        // Plays only the click sound; isEnable is not read.
        AudioController._instance.PlaySound(AudioController._instance.ButtonOnClick);
    }

    public void SetPlayerAssetEnable(bool isEnable)
    {

    }

    public void SetShopEnable(bool isEnable)
    {
        AudioController._instance.PlaySound(AudioController._instance.ButtonOnClick);
        // Every panel is hidden first, so the close branch rebuilds the screen from lastPanelName.
        HideAllPanel();
        if (isEnable == true)
        {
            P_GameShop.SetActive(true);
            UIManager.manager.SetShopPanel();
            StopCoroutine("MoveMainCameraToUp");
            StartCoroutine("MoveMainCameraToDown");
        }
        else
        {
            P_GameShop.SetActive(false);
            // Only the GameReady return moves the camera back up; the armor, fashion and ranking
            // returns, and the default, leave it where it is.
            switch (lastPanelName)
            {
                case "GameReady":
                    P_GameStart.SetActive(true);
                    UIManager.manager.SetGamePanel();
                    StopCoroutine("MoveMainCameraToDown");
                    StartCoroutine("MoveMainCameraToUp");
                    break;
                case "GameArmor":
                    P_GameArmor.SetActive(true);
                    UIManager.manager.SetArmorPanel();
                    break;
                case "GameFashion":
                    P_GameFashion.SetActive(true);

                    UIManager.manager.SetFashionPanel();
                    break;
                case "GameRanking":
                    P_GameRanking.SetActive(true);
                    P_GameRanking.GetComponent<GameRanking>().SetLeaderboard();
                    break;
                default:
                    P_GameStart.SetActive(true);

                    UIManager.manager.SetGamePanel();

                    break;
            }
        }

    }

    /// <summary>
    /// This overload only records where the shop should return to and does not open it.
    /// </summary>
    public void SetShopEnable(string name)
    {
        lastPanelName = name;
    }

    public void EffectDelayHide(GameObject obj, float time)
    {
        StartCoroutine(IE_EffectDelayHide(obj, time));
    }


    IEnumerator IE_EffectDelayHide(GameObject obj, float time)
    {
        // A realtime wait lets objects hide even while timeScale is 0. The null check covers
        // objects destroyed during the wait, which Unity compares as equal to null.
        yield return new WaitForSecondsRealtime(time);
        if (obj != null)
        {
            obj.SetActive(false);
        }
        yield return null;

    }

    /// <summary>
    /// 设置时装面板
    /// </summary>
    /// <param name="isEnable"></param>
    public void SetFashingEnable(bool isEnable)
    {

        AudioController._instance.PlaySound(AudioController._instance.ButtonOnClick);
        if (isEnable == true)
        {
            HideAllPanel();

            P_GameFashion.SetActive(true);
            P_GameFashion.GetComponent<Animation>().Play("FashionEnter");
            StopCoroutine("MoveMainCameraToUp");
            StartCoroutine("MoveMainCameraToDown");
            UIManager.manager.SetFashionPanel();
        }
        else
        {
            // P_GameFashion is not deactivated here; FashionExit plays on it while the start panel
            // is shown again.
            P_GameFashion.GetComponent<Animation>().Play("FashionExit");

            P_GameStart.SetActive(true);

            UIManager.manager.SetGamePanel();
            StopCoroutine("MoveMainCameraToDown");
            StartCoroutine("MoveMainCameraToUp");


        }
    }

    ///<summary>
    ///设置用户协议面板
    /// </summary>
    /// <param name="isEnable"></param>
    public void SetUserAgreementEnable(bool isEnable)
    {
        AudioController._instance.PlaySound(AudioController._instance.ButtonOnClick);
        // Toggled on top of whatever panel is showing, without HideAllPanel.
        P_UserAgreement.SetActive(isEnable);
    }

    public Vector3 PlayerScale;
    /// <summary>
    /// Restores the saved player scale and places the player for the device model, then eases the
    /// camera toward (0, 0, -10) until stopped by name.
    /// </summary>
    IEnumerator MoveMainCameraToUp()
    {
        GameObject.Find("Player").transform.localScale = PlayerScale;
        if (GameData.model == Model.ipad)
        {
            GameObject.Find("Player").transform.localPosition = new Vector3(0, -9.96f, 1);
        }
        else if (GameData.model == Model.iphone)
        {
            GameObject.Find("Player").transform.localPosition = new Vector3(0, -10.25f, 1);
        }
        else if (GameData.model == Model.iphoneX)
        {
            GameObject.Find("Player").transform.localPosition = new Vector3(0, -8.32f, 1);

        }
        while (true)
        {
            // After WaitForFixedUpdate, Time.deltaTime reports the fixed step. With a step of 0.02
            // the factor is 0.06, so from y -34 the camera moves to -31.96, then about -30.04,
            // nearing 0 but never quite reaching it.
            Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(0, 0, -10), Time.deltaTime * 3f);
            yield return new WaitForFixedUpdate();
        }
    }
    IEnumerator MoveMainCameraToDown()
    {
        // The 1.5 scale and these positions are the counterparts of the values set in
        // MoveMainCameraToUp.
        GameObject.Find("Player").transform.localScale = new Vector3(1.5f, 1.5f, 1);
        if (GameData.model == Model.ipad)
        {
            GameObject.Find("Player").transform.localPosition = new Vector3(0, -4.25f, 1);
        }
        else if (GameData.model == Model.iphone)
        {
            GameObject.Find("Player").transform.localPosition = new Vector3(0, -4.17f, 1);
        }
        else if (GameData.model == Model.iphoneX)

        {
            GameObject.Find("Player").transform.localPosition = new Vector3(0, -2.31f, 1);
        }
        while (true)
        {
            // Uses the same easing as MoveMainCameraToUp, with a target y of -34.
            Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(0, -34, -10), Time.deltaTime * 3f);
            yield return new WaitForFixedUpdate();
        }
    }
}
