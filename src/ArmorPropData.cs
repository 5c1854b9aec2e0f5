/*
 * Lists armor pickup entries, each pairing an armor id and product type with the sprite shown for
 * that pickup.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 掉落护甲道具的数据。
/// </summary>
[CreateAssetMenu(fileName = "ArmorProp", menuName = "ArmorProp", order = 6)]
public class ArmorPropData : ScriptableObject
{
    public List<ArmorProp> ap;
}

[System.Serializable]
public class ArmorProp
{
    public int armorId;
    public ArmorProductType apt;
    public Sprite sprite;
}
