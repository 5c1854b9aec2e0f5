// 游戏中用到的枚举。成员名会拼进 PlayerPrefs 的键里，不可改名。

//身体部位
public enum PartType
{
    /// <summary>
    /// Names are part of PlayerPrefs keys, so renaming a member loses saved data even though its
    /// number stays the same.
    /// </summary>
    Head, Phiz, Body, HipForward, HipBack, LeftArmUp, LeftArmDown, RightArmUp, RightArmDown,
    LeftThigh, LeftCalf, LeftFoot, RightThigh, RightCalf, RightFoot
}

//护甲部位
public enum ArmorType
{
    body, LeftArm, LeftUpArm, LeftCalf, RightArm, RightUpArm, RightCalf
}

//护甲商品类型 0头 1上身 2套装 3手臂 4腿
public enum ArmorProductType
{
    Head, body, Kit, Arm, Leg
}

//时装商品类型，从1开始（fpp[(int)fpt - 1]）
public enum FashionProductType
{
    /// <summary>
    /// Kit takes 4, one past LowerBody, so subtracting one maps Head through Kit to indexes 0 to 3.
    /// </summary>
    Head = 1, Body = 2, LowerBody = 3, Kit
}

//技能
public enum SkillType
{
    None, GoldenBell, ShadowlessHand, Cure
}

//游戏状态，按钮传入其整数值
public enum GameState
{
    /// <summary>
    /// Buttons pass these integers, so the order fixes each state's number: Start is 0 and Game is
    /// 5. Reordering changes which state a button selects.
    /// </summary>
    Start, Pause, Ready, Fail, Restart, Game
}

//机型
public enum Model
{
    iphone, ipad, iphoneX
}

//运动轨迹
public enum MotionTrack
{
    RotateFalling, VerticalFalling, HorizontalFalling, ElasticityFalling, ObliqueFalling
}

//武器种类
public enum WeaponType
{
    Sharp, Blunt
}

//敌人种类：普通武器或道具
public enum EnemyType
{
    NormalWeapon, P_GoldenBell, P_ShadowlessHand, P_Cure, PropArmor
}
