/*
 * Holds armor sets as a list of Armor, each an array of ArmorPart pairing a body part type with a
 * sprite and hit points.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 护甲数据：按护甲id排列，每套由各部位的图片与血量组成。
/// </summary>
[CreateAssetMenu(fileName = "Armor", menuName = "Armor", order = 6)]
public class ArmorData : ScriptableObject
{
    public List<Armor> armor;
}

[System.Serializable]
public class Armor
{
    public ArmorPart[] armorPart;
}

[System.Serializable]
public class ArmorPart
{
    public ArmorType type;
    public Sprite sprite;
    public int HP;
}
