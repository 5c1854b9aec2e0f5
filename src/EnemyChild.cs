/*
 * Handles player collisions for the child collider of a multi-part weapon and applies the results
 * to the parent Enemy. It runs the same three checks as Enemy's handler: stick in and deal damage,
 * deflect off armor or the golden bell, or kill on a head hit. parentEnemy must be set, and the
 * parent must already have run Start and StartMoving, because player, pgc2D and rb2D are read from
 * it.
 */
using UnityEngine;

public class EnemyChild : MonoBehaviour {

    public Enemy parentEnemy;
	// Use this for initialization
	void Start () {
		
	}

    /// <summary>
    /// 碰撞体碰撞监测
    /// </summary>
    /// <param name="other"></param>
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.transform.CompareTag("Player"))
        {
            Limb limb = other.transform.GetComponent<Limb>();

            if (limb.part != PartType.Head && limb.isArmor == false
                && other.transform.GetComponent<HingeJoint2D>().enabled == true
                && parentEnemy.player.isGoldenBell == false)
            {
                float dis = Vector3.Distance(parentEnemy.player.transform.position, other.transform.position);
                if (dis <= 12)
                {
                    //飞镖依附在玩家身上
                    transform.parent = other.transform;
              
                    // Clearing the parent's Moving ends its pattern loops and its spin.
                    parentEnemy.Moving = false;
                    AudioController._instance.PlaySound(AudioController._instance.HitBody);
                    parentEnemy.player.isHurt = true;
                    parentEnemy.player.HurtPlayer(limb.Damage);

                    if (parentEnemy.EffectPoKong != null)
                    {
                        parentEnemy.EffectPoKong.SetActive(false);
                    }

                    StopCoroutine("DelayDestroy");

                    if (parentEnemy.rb2D != null)
                    {
                        Destroy(parentEnemy.rb2D);
                    }

                    if (parentEnemy.pgc2D != null)
                    {
                        Destroy(parentEnemy.pgc2D);
                    }

                    // The player keeps this child, not the parent.
                    parentEnemy.player.weapons.Add(gameObject);
                    parentEnemy.player.UpdateBlood();

                    Destroy(GetComponent<Enemy>());
                    // The child was reparented to the limb first, so destroying the parent object
                    // does not take the child with it.
                    Destroy(parentEnemy.gameObject);
                }
            }

            if (limb.isArmor == true || parentEnemy.player.isGoldenBell == true)
            {
                // A deflect works as in Enemy: the parent starts its knock-away arc and its
                // collider is disabled.
                parentEnemy.Moving = false;
                parentEnemy.pgc2D.enabled = false;
                if (parentEnemy.EffectPoKong != null)
                {
                    parentEnemy.EffectPoKong.SetActive(false);
                }
                parentEnemy.EffectFangYu.SetActive(true);
                LevelManager.manager.EffectDelayHide(parentEnemy.EffectFangYu, 1);

                if (limb.isArmor && parentEnemy.player.isGoldenBell == false)
                {
                    if (limb.part == PartType.Body)
                    {
                        // Same wear rule as in Enemy: ArmorGrade 2 on the body calls
                        // SetArmorBody(1).
                        parentEnemy.player.SetArmorBody(limb.ArmorGrade - 1);
                    }
                    else if (limb.part == PartType.LeftArmUp || limb.part == PartType.LeftArmDown || limb.part == PartType.RightArmUp || limb.part == PartType.RightArmDown)
                    {
                        if (parentEnemy.player.isShadowlessHand == false)
                        {
                            parentEnemy.player.SetArmorArm(limb.ArmorGrade - 1);
                        }
                    }
                    else if (limb.part == PartType.LeftCalf || limb.part == PartType.RightCalf)
                    {
                        parentEnemy.player.SetArmorLeg(limb.ArmorGrade - 1);
                    }
                }
                AudioController._instance.PlaySound(AudioController._instance.HitArmor);
            }

            if (limb.part == PartType.Head && parentEnemy.player.isGoldenBell == false)
            {
                AudioController._instance.PlaySound(AudioController._instance.HitHead);
                parentEnemy.player.isDeath = true;
                parentEnemy.pgc2D.enabled = false;
                parentEnemy.player.Effect_HeadHit.SetActive(true);
                parentEnemy.player.Effect_HeadHit.transform.position = transform.position;
                // Here the head effect is hidden after 1 second.
                LevelManager.manager.EffectDelayHide(parentEnemy.player.Effect_HeadHit,1f);
            }
        }
    }
}
