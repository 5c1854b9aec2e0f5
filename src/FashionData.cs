/*
 * Asset that lists outfits by ID, each giving a sprite per body part type; nothing here checks
 * that IDs or part types are unique.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Fashion", menuName = "Fashion", order = 6)]
public class FashionData : ScriptableObject
{
    public List<Fashion> fashion;
}

[System.Serializable]
public class Fashion
{
    public int ID;
    public FashionPart[] fashionPart;
}
                                                                            
[System.Serializable]
public class FashionPart
{
    public PartType type;
    public Sprite sprite;
}
