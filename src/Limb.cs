using UnityEngine;

/// <summary>
/// 身体部位组件。Player 的根物体就是头，也带一个。
/// </summary>
public class Limb : MonoBehaviour
{
    public PartType part;       //部位
    public int Damage = 10;     //武器插在该部位时每次造成的伤害
    public bool isArmor;        //是否有护甲
    public int ArmorHP;         //护甲血量
    public int ArmorGrade;      //护甲等级（护甲id），被击中时降一级

    Player player;

    void Awake()
    {
        // Player must sit on the root object; otherwise player is null and SetArmor fails whenever
        // isArmor is set.
        player = transform.root.GetComponent<Player>();
    }

    /// <summary>
    /// 有护甲时把护甲血量加到玩家的生命和生命上限上。
    /// </summary>
    public void SetArmor()
    {
        if (isArmor)
        {
            player.SetHealth(ArmorHP);
        }
    }
}
