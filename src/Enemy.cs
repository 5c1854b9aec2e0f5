/*
 * Drives one falling weapon or pickup in a 2D scene and settles what happens when it touches the
 * player. StartMoving gets the rigidbody and collider, starts one movement coroutine picked by
 * track, and starts an 8-second removal timer; Start calls it for pickups, while weapons wait for
 * an outside call. Each movement coroutine follows its pattern while Moving is true, and when a
 * deflect clears Moving the same coroutine switches to a knock-away arc. Update bounces the
 * sideways pattern off the walls and raises speed with the UI timer. Collisions deal damage, wear
 * armor down or kill the player, and triggers grant skills and armor.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy : MonoBehaviour {
    public int weaponId;    //武器id
    public WeaponType wt;   //武器种类
    public MotionTrack track;   //运动模式
    public bool isRotate;   //是否自旋
    public int RotateArround;   //自旋方向 -1左 1右
    /// <summary>
    /// ObliqueMove uses this value directly as the x part of the velocity, while any value other
    /// than -1 picks the mirrored, right-facing pose.
    /// </summary>
    public int ObliqueDirection;//倾斜方向 -1左 1右

    [HideInInspector]
    public Rigidbody2D rb2D;   //碰撞体刚体

    [HideInInspector]
    public PolygonCollider2D pgc2D;//碰撞多边形

    /// <summary>
    /// True from StartMoving on. The armor or golden-bell branch of OnCollisionEnter2D clears it,
    /// which ends each pattern loop and RotateItself and starts the knock-away arc.
    /// </summary>
    public bool Moving;//是否在移动

    public EnemyType eType;//区分普通敌人还是道具


    public GameObject EffectPoKong;//破空特效
    public GameObject EffectFangYu;//防御特效

    public int power;   //威力
    public float speed; //速度
    public float speedLevel; //速度倍数

    /// <summary>
    /// When set, the physics parts and the spin live on the first child, and DelayDestroy destroys
    /// the object instead of returning it to the pool.
    /// </summary>
    public Transform Child; //组成飞镖的子物体

    [HideInInspector]
    public bool isMutilation;//是否致残

    private void OnEnable()
    {
        speedLevel = 0;
        //池中复用时恢复被格挡关闭的碰撞体
        if (pgc2D != null)
        {
            pgc2D.enabled = true;
        }
    }

    public int ArmorId; //装备id
    public ArmorProductType apt;//装备类型

    [HideInInspector]
    public Player player;   //玩家

    void Start () {
       
        // Start runs once per instance, so a pooled object keeps the player it found on its first
        // activation.
        player = LevelManager.manager.player.GetComponent<Player>();


        //非普通武器类在生成时直接开始移动
        if (eType != EnemyType.NormalWeapon)
        {
            StartMoving();
        }
		
	}

    //物体可以开始移动
    public void StartMoving()
    {
        // Set first, since every coroutine started below loops only while Moving stays true.
        Moving = true;

        //获取飞镖自身的刚体与碰撞体
        if (Child != null)
        {
            // Reads the first child rather than Child; RotateItself also spins the first child,
            // while the trail effect follows Child.
            rb2D = transform.GetChild(0).GetComponent<Rigidbody2D>();
            pgc2D = transform.GetChild(0).GetComponent<PolygonCollider2D>();
        }
        else
        {
            rb2D = transform.GetComponent<Rigidbody2D>();
            pgc2D = transform.GetComponent<PolygonCollider2D>();
        }

        // One pattern starts per call. A track value with no branch starts no movement, only the
        // removal timer.
        if (track == MotionTrack.RotateFalling)
        {
            StartCoroutine(RotateItself());
            // Started by name so StopCoroutine("VerticalMove") can stop it; a coroutine started by
            // name can only be stopped by name.
            StartCoroutine("VerticalMove");
        }
        else if (track == MotionTrack.VerticalFalling)
        {
            if (eType == EnemyType.NormalWeapon)
            {
                // Weapons on this track are turned to 90 degrees about z before they fall, while
                // pickups keep their rotation.
                transform.eulerAngles = new Vector3(0, 0, 90);
            }
            StartCoroutine("VerticalMove");
        }
        else if (track == MotionTrack.HorizontalFalling)
        {
            StartCoroutine(HorizontalMove());

        }   
        else if (track == MotionTrack.ElasticityFalling)
        {
            if (isRotate)
            {
                StartCoroutine(RotateItself());
            }
            // Stops any vertical motion by name so it cannot overwrite the velocity this pattern
            // sets on each physics step.
            StopCoroutine("VerticalMove");
            // With int bounds Random.Range excludes the upper one, so this gives 0 (left) or 1
            // (right).
            ElasticityRan = UnityEngine.Random.Range(0, 2);
            StartCoroutine("ElasticityMove");
        }
        else if (track == MotionTrack.ObliqueFalling)
        {
            if (isRotate)
            {
                StartCoroutine(RotateItself());
            }
            StopCoroutine("VerticalMove");
            StartCoroutine(ObliqueMove());
        }

        // Started by name so the body-hit branch can cancel it once the weapon sticks to the
        // player.
        StartCoroutine("DelayDestroy");
    }

    /// <summary>
    /// Horizontal sign for ElasticityMove. It is set to 0 or 1 before each start, and
    /// ElasticityMove turns 0 into -1 so the value can serve as the velocity's x part.
    /// </summary>
    private int ElasticityRan;

    private void Update()
    {
        // Bounce off the side walls: at x <= -19 force rightward, at x >= 19 force leftward, then
        // restart the move so the new direction and rotation take effect. A knocked-away weapon
        // no longer bounces, so its arc is not restarted at the wall.
        if (track == MotionTrack.ElasticityFalling && Moving)
        {
            if (transform.position.x <= -19f)
            {
                ElasticityRan = 1;
                StopCoroutine("ElasticityMove");
                // While the object stays past the wall, this branch restarts the coroutine every
                // frame and applies the same direction again until the object is back inside.
                StartCoroutine("ElasticityMove");
            }
            else if (transform.position.x >= 19f)
            {
                ElasticityRan = 0;
                StopCoroutine("ElasticityMove");
                StartCoroutine("ElasticityMove");
            }
        }
        // Speed ramps every 5 timer units after 30: at 30 it rises 5%, at 35 another 5%, and so
        // on. speedLevel is reset in OnEnable, and the spawners set speed from the weapon table
        // before StartMoving, so a pooled object replays the steps from its base speed.
        if (UIManager.manager.timer > 30 + speedLevel * 5)
        {
            // Only one step is taken per frame, so a timer that jumps past several thresholds is
            // caught up over the following frames.
            speedLevel++;
            speed *= 1.05f;
        }
    }

    //销毁自身
    IEnumerator DelayDestroy()
    {
        // Eight seconds after StartMoving the object leaves play. A knocked-away weapon keeps this
        // timer, so its endless arc also ends here.
        yield return new WaitForSeconds(8);
        if (Child == null)
        {
            // Plain objects go back to the pool, where OnEnable resets them for reuse; objects
            // with a Child are destroyed.
            ObjectPool.GetInstance().RecycleObj(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
        
        yield return null;
    }

    //自旋转
    IEnumerator RotateItself()
    {
        while (Moving)
        {
            // Turns 10 degrees per physics step, which is 500 degrees a second at 50 steps a
            // second.
            transform.GetChild(0).Rotate(Vector3.forward * 10);
            yield return new WaitForFixedUpdate();
        }
        yield return null;
    }


    IEnumerator ObliqueMove()
    {
        //-1 指向左方 | 1 指向右方
        if (ObliqueDirection == -1)
        {
            // A value of -1 tilts the object 30 degrees about z, and any other value adds a
            // 180-degree y flip to mirror the pose.
            transform.localEulerAngles = new Vector3(0, 0, 30);
        }
        else
        {
            transform.localEulerAngles = new Vector3(0, 180, 30);
        }


        while (Moving)
        {
            // Speed scales with frame time. With speed 5 and a 0.02 s step, each axis gets 5 *
            // 0.02 * 100 = 10 units per second, so the diagonal speed is about 14.1.
            rb2D.velocity = new Vector2(ObliqueDirection, -1) * Time.deltaTime * speed * 100;

            //特效跟随与隐藏
            if (EffectPoKong != null && Child != null)
            {
                // With spin on, the trail only copies the child's local position, so it follows
                // without turning. Without spin it is parented to the child, and setting the same
                // parent again on each step changes nothing.
                if (isRotate)
                {
                    EffectPoKong.transform.localPosition = Child.transform.localPosition;
                }
                else
                {
                    EffectPoKong.transform.parent = Child;
                }
            }
            yield return new WaitForFixedUpdate();
        }


        //竖直的参数
        float h = 500f;
        float v = 200f;
        float rotatePath = 10f;
        bool isDrop = false;

        // Knock-away arc, entered once Moving turns false: the object moves away from the player,
        // leftward (h = -500, spin -10) when it is left of the player and rightward otherwise.
        if (transform.position.x < player.transform.position.x)
        {
            h = -500f;
            rotatePath = -10;
        }

        // This loop has no exit while Moving stays false; the DelayDestroy timer removes the
        // object.
        while (!Moving)
        {

            // v rises by 5 per step while it is at most 300, so from 200 it takes 21 steps to
            // reach 305. The next step sets isDrop, and from then on v falls by 50 per step (255,
            // 205, ...) with no lower bound.
            if (!isDrop && v <= 300f)
            {
                v += 5f;
            }
            else
            {
                isDrop = true;
                v -= 50f; //速度
            }

            try
            {
                rb2D.transform.Rotate(Vector3.back * rotatePath);
                // h and v are scaled by frame time, so at a 0.02 s step h = 500 gives 10 units per
                // second sideways.
                rb2D.velocity = new Vector2(h * Time.deltaTime, v * Time.deltaTime);
            }
            catch (System.Exception)
            {
            }

            yield return new WaitForFixedUpdate();
        }
        yield return null;

    }

    IEnumerator ElasticityMove()
    {
        //-1 指向左方 | 1 指向右方
        if (ElasticityRan == 0)//指向左
        {
            ElasticityRan = -1;//设置为向左
            transform.localEulerAngles = new Vector3(0, 0, 30);
        }
        else
        {
            transform.localEulerAngles = new Vector3(0, 180, 30);
        }


        while (Moving)
        {
            // Same diagonal speed as ObliqueMove, with ElasticityRan as the x sign.
            rb2D.velocity = new Vector2(ElasticityRan, -1) * Time.deltaTime * speed * 100;

            //特效跟随与隐藏
            if (EffectPoKong!=null&&Child!=null)
            {
                if(isRotate)
                {
                    EffectPoKong.transform.localPosition = Child.transform.localPosition;
                }
                else
                {
                    EffectPoKong.transform.parent = Child;
                }
            }
            yield return new WaitForFixedUpdate();
        }


        //竖直的参数
        float h = 500f;
        float v = 200f;
        float rotatePath = 10f;
        bool isDrop = false;

        // Same knock-away arc as in ObliqueMove, away from the player.
        if (transform.position.x < player.transform.position.x)
        {
            h = -500f;
            rotatePath = -10;
        }

        while (!Moving)
        {

            if (!isDrop && v <= 300f)
            {
                v += 5f;
            }
            else
            {
                isDrop = true;
                v -= 50f; //速度
            }
       
            try
            {
                rb2D.transform.Rotate(Vector3.back * rotatePath);
                rb2D.velocity = new Vector2(h * Time.deltaTime, v * Time.deltaTime);
            }
            catch (System.Exception)
            {
            }
   
            yield return new WaitForFixedUpdate();
        }
    }

    IEnumerator VerticalMove()
    {
        while (Moving)
        {
            // Moves straight down at speed * deltaTime * 100 units per second, for example 10 with
            // speed 5 and a 0.02 s step.
            rb2D.velocity = Vector2.down * Time.deltaTime * speed * 100;

            //特效跟随
            if (EffectPoKong != null&&Child!=null)
            {
                // Here the trail always copies the child's local position, whether or not the
                // object spins.
                EffectPoKong.transform.localPosition = Child.transform.localPosition;
            }
            yield return new WaitForFixedUpdate();
        }

        //竖直的参数
        float h = 500;
        float v = 200;
        float rotatePath = 10f;
        bool isDrop = false;

        // Same knock-away arc as in ObliqueMove.
        if (transform.position.x < player.transform.position.x)
        {
            h = -500f;
            rotatePath = -10;
        }

        while (!Moving)
        {

            if (!isDrop && v <= 300)
            {
                v += 5f;
            }
            else
            {
                isDrop = true;
                v -= 50f; //速度
            }
            try
            {
                rb2D.transform.Rotate(Vector3.back * rotatePath);
                rb2D.velocity = new Vector2(h * Time.deltaTime, v * Time.deltaTime);
            }
            catch (System.Exception)
            {
            }
            
            yield return new WaitForFixedUpdate();
        }
        yield return null;
    }

    //横向飞行
    IEnumerator HorizontalMove()
    {
        // For the first 2 seconds this coroutine sets no velocity; after that it drives the object
        // left only.
        yield return new WaitForSeconds(2f);

        while (Moving)
        {
            rb2D.velocity = Vector2.left * Time.deltaTime * speed * 100;
            yield return new WaitForFixedUpdate();
        }

        //竖直的参数
        float h = 500f;
        float v = 200f;
        bool isDrop = false;
        float rotatePath = 10f;

        // Same knock-away arc as in ObliqueMove.
        if (transform.position.x < player.transform.position.x)
        {
            h = -500f;
            rotatePath = -10;
        }

        while (!Moving)
        {

            if (!isDrop && v <= 300)
            {
                v += 5f;
            }
            else
            {
                isDrop = true;
                v -= 50f; //速度
            }

            try
            {
                rb2D.transform.Rotate(Vector3.back * rotatePath);
                rb2D.velocity = new Vector2(h * Time.deltaTime, v * Time.deltaTime);
            }
            catch (System.Exception)
            {
            }

            yield return new WaitForFixedUpdate();
        }
        yield return null;
    }

    //碰撞体碰撞检测
    private void OnCollisionEnter2D(Collision2D other)
    {
        //向玩家发起攻击
        if(eType == EnemyType.NormalWeapon)
        {
            //碰到玩家碰撞体
            if (other.transform.CompareTag("Player"))
            {
                // Every Player-tagged collider is read as having a Limb and a HingeJoint2D. The
                // three checks below are separate ifs: a stick-in hit, a deflect off armor or the
                // golden bell, and a head kill.
                Limb limb = other.transform.GetComponent<Limb>();

                // A limb whose hinge is disabled, as the mutilation step below leaves it, takes no
                // damage.
                if (limb.part!=PartType.Head&& limb.isArmor == false   
                    && other.transform.GetComponent<HingeJoint2D>().enabled == true
                    && player.isGoldenBell == false)
                {
                    float dis = Vector3.Distance(player.transform.position, other.transform.position);
                    // Measured from the player's root to the struck limb, so a limb more than 12
                    // units away takes no damage.
                    if (dis <= 12)
                    {
                        //飞镖依附在玩家身上
                        transform.parent = other.transform;

                        AudioController._instance.PlaySound(AudioController._instance.HitBody);

                        player.isHurt = true;
                        player.HurtPlayer(limb.Damage);
                        player.SetHitEffect(wt, transform.localRotation, transform.position);

                        if (EffectPoKong != null)
                        {
                            EffectPoKong.SetActive(false);
                        }

                        // Stopping the timer keeps the stuck weapon on the player instead of
                        // letting it be removed 8 seconds after launch.
                        StopCoroutine("DelayDestroy");

                        if (rb2D != null)
                        {
                            // Once its rigidbody and collider are gone, the weapon stops
                            // simulating and moves with the limb.
                            Destroy(rb2D);
                        }

                        if (pgc2D !=null)
                        {
                            Destroy(pgc2D);
                        }

                        player.weapons.Add(gameObject);
                        player.UpdateBlood();

                        // Destroy takes effect at the end of the frame, so the mutilation code
                        // below still runs in this call.
                        Destroy(GetComponent<Enemy>());

                      
                        if (isMutilation)
                        {
                            // Turning off the hinge and reparenting the limb to the InputManager
                            // object takes it out of the player's hierarchy.
                            other.transform.GetComponent<HingeJoint2D>().enabled = false;
                            other.transform.SetParent(GameObject.Find("InputManager").transform);
                            // Each name branch also moves a fixed set of other player children to
                            // the same parent. Transform.Find without a path looks only at the
                            // player's direct children, and names it cannot find are skipped.
                            if (other.transform.name == "左胳膊1")
                            {
                                //取消物体组件
                                if (player.transform.Find("左胳膊2") != null)
                                {
                                    player.transform.Find("左胳膊2").SetParent(GameObject.Find("InputManager").transform);
                                }
                            }
                            else if (other.transform.name == "右胳膊1")
                            {
                                if (player.transform.Find("右胳膊2") != null)
                                {
                                    player.transform.Find("右胳膊2").SetParent(GameObject.Find("InputManager").transform);
                                }
                            }
                            else if (other.transform.name == "左腿")
                            {
                                //取消物体组件
                                if (player.transform.Find("初始人物_0000s_0005s_0001_图层-27") != null)
                                {
                                    player.transform.Find("初始人物_0000s_0005s_0001_图层-27").SetParent(GameObject.Find("InputManager").transform);
                                }
                                if (player.transform.Find("脚") != null)
                                {
                                    player.transform.Find("脚").SetParent(GameObject.Find("InputManager").transform);
                                }
                            }
                            else if (other.transform.name == "初始人物_0000s_0005s_0001_图层-27")
                            {
                                if (player.transform.Find("脚") != null)
                                {
                                    player.transform.Find("脚").SetParent(GameObject.Find("InputManager").transform);
                                }
                            }
                            else if (other.transform.name == "左腿 (1)")
                            {
                                if (player.transform.Find("初始人物_0000s_0005s_0001_图层-27 (1)") != null)
                                {
                                    player.transform.Find("初始人物_0000s_0005s_0001_图层-27 (1)").SetParent(GameObject.Find("InputManager").transform);
                                }
                                if (player.transform.Find("脚 (1)") != null)
                                {
                                    player.transform.Find("脚 (1)").SetParent(GameObject.Find("InputManager").transform);
                                }
                            }
                            else if (other.transform.name == "初始人物_0000s_0005s_0001_图层-27 (1)")
                            {
                                if (player.transform.Find("脚 (1)") != null)
                                {
                                    player.transform.Find("脚 (1)").SetParent(GameObject.Find("InputManager").transform);
                                }
                            }
                            else if (other.transform.name == "屁股")
                            {
                                if (player.transform.Find("初始人物_0000s_0005s_0001_图层-27") != null)
                                {
                                    player.transform.Find("初始人物_0000s_0005s_0001_图层-27").SetParent(GameObject.Find("InputManager").transform);
                                }
                                if (player.transform.Find("脚") != null)
                                {
                                    player.transform.Find("脚").SetParent(GameObject.Find("InputManager").transform);
                                }
                                if (player.transform.Find("初始人物_0000s_0005s_0001_图层-27 (1)") != null)
                                {
                                    player.transform.Find("初始人物_0000s_0005s_0001_图层-27 (1)").SetParent(GameObject.Find("InputManager").transform);
                                }
                                if (player.transform.Find("脚 (1)") != null)
                                {
                                    player.transform.Find("脚 (1)").SetParent(GameObject.Find("InputManager").transform);
                                }

                                if (player.transform.Find("左腿") != null)
                                {
                                    player.transform.Find("左腿").SetParent(GameObject.Find("InputManager").transform);
                                }
                                if (player.transform.Find("左腿 (1)") != null)
                                {
                                    player.transform.Find("左腿 (1)").SetParent(GameObject.Find("InputManager").transform);
                                }
                            }
                        }
                    }
                }
          
                // Deflect: clearing Moving sends the running movement coroutine into its
                // knock-away arc, and the disabled collider ignores further contacts.
                if (limb.isArmor == true || player.isGoldenBell == true)
                {
                    Moving = false;
                    pgc2D.enabled = false;
                    if (EffectPoKong != null)
                    {
                        EffectPoKong.SetActive(false);
                    }
                    EffectFangYu.SetActive(true);
                    LevelManager.manager.EffectDelayHide(EffectFangYu, 1);

                    // Armor wears down one grade only when the golden bell is off; for example,
                    // ArmorGrade 3 on the body calls SetArmorBody(2). Arm armor is spared while
                    // isShadowlessHand is set, and other armored parts stay unchanged.
                    if (limb.isArmor && player.isGoldenBell == false)
                    {
                        if(limb.part== PartType.Body)
                        {
                            player.SetArmorBody(limb.ArmorGrade - 1);
                        }
                        else if(limb.part== PartType.LeftArmUp || limb.part == PartType.LeftArmDown|| limb.part == PartType.RightArmUp || limb.part == PartType.RightArmDown)
                        {
                            if(player.isShadowlessHand == false)
                            {
                                player.SetArmorArm(limb.ArmorGrade - 1);
                            }                       
                        }
                        else if(limb.part == PartType.LeftCalf|| limb.part == PartType.RightCalf)
                        {
                            player.SetArmorLeg(limb.ArmorGrade - 1);
                        }
                    }
                    AudioController._instance.PlaySound(AudioController._instance.HitArmor);
                }

                // A head hit without the golden bell sets isDeath whether or not the head has
                // armor. The head effect is placed at the weapon and hidden after 2 seconds.
                if (limb.part == PartType.Head && player.isGoldenBell == false)
                {
                    AudioController._instance.PlaySound(AudioController._instance.HitHead);
                    player.isDeath = true;
                    pgc2D.enabled = false;
                    player.Effect_HeadHit.SetActive(true);
                    player.Effect_HeadHit.transform.position = transform.position;
                    LevelManager.manager.EffectDelayHide(player.Effect_HeadHit, 2f);
                }
            }
        }
    }


    //碰撞器碰撞检测
    private void OnTriggerEnter2D(Collider2D other)
    {
     
        //道具类
        if (eType != EnemyType.NormalWeapon)
        {
            //玩家检测
            if (other.transform.CompareTag("Player"))
            {
                //如果玩家已经死亡了
                if (player.isDeath)
                {
                    return;
                }

                //如果与物品碰撞的是玩家
                //自身距离玩家12以内才能获取道具
                float dis = Vector3.Distance(player.transform.position, other.transform.position);

                if (dis <= 12)
                {
                    //停止下降（任何轨迹的移动协程）
                    StopAllCoroutines();
                    // rb2D is set at this point because Start calls StartMoving for every
                    // non-weapon type.
                    rb2D.velocity = Vector2.zero;
                    // Skill pickups only set player.skill and fall through to the shared ending
                    // below. Armor pickups finish inside their case. Any other type returns after
                    // being stopped, so it stays where it touched the player.
                    switch (eType)
                    {
                        case EnemyType.P_GoldenBell:
                            player.skill = SkillType.GoldenBell;
                            break;
                        case EnemyType.P_ShadowlessHand:
                            player.skill = SkillType.ShadowlessHand;
                            break;
                        case EnemyType.P_Cure:
                            player.skill = SkillType.Cure;
                            break;
                        case EnemyType.PropArmor:
                            switch (apt)
                            {
                                case ArmorProductType.Arm:
                                    AudioController._instance.PlaySound(AudioController._instance.GetArmor);
                                    player.SetArmorArm(ArmorId);
                                    break;
                                case ArmorProductType.body:
                                    AudioController._instance.PlaySound(AudioController._instance.GetArmor);
                                    player.SetArmorBody(ArmorId);
                                    break;
                                case ArmorProductType.Leg:
                                    AudioController._instance.PlaySound(AudioController._instance.GetArmor);
                                    player.SetArmorLeg(ArmorId);
                                    break;
                                // A kit sets arm, leg and body to the same ArmorId.
                                case ArmorProductType.Kit:
                                    AudioController._instance.PlaySound(AudioController._instance.GetArmor);
                                    player.SetArmorArm(ArmorId);
                                    player.SetArmorLeg(ArmorId);
                                    player.SetArmorBody(ArmorId);
                                    break;
                                default:
                                    break;
                            }
                            // Armor pickups show child 2 instead of child 1, then are destroyed
                            // after 2 seconds without changing the skill.
                            GetComponent<CircleCollider2D>().enabled = false;
                            transform.GetChild(0).gameObject.SetActive(false);
                            transform.GetChild(1).gameObject.SetActive(false);
                            transform.GetChild(2).gameObject.SetActive(true);
                            Destroy(gameObject, 2f);
                            return;
                        default:
                            return;
                    }

                    // The collider is disabled so the pickup cannot fire again during its 2-second
                    // removal delay.
                    GetComponent<CircleCollider2D>().enabled = false;
                    transform.GetChild(0).gameObject.SetActive(false);
                    transform.GetChild(1).gameObject.SetActive(true);
                    Destroy(gameObject, 2f);
                    // SetPlate gets the skill chosen by the switch above.
                    LevelManager.manager.SetPlate(player.skill);
                    player.SetSkill();
                }
            }
            
        }
        else
        {
            // Weapons only log on a trigger contact; their hits go through OnCollisionEnter2D.
            if (other.transform.CompareTag("Player"))
            {
                print("命中金钟罩");
            }
        }
        
        }
}
