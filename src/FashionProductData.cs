/*
 * Asset that groups fashion entries by FashionProductType. Each entry holds a fashion ID, an icon,
 * and the isUnclock and isTryOut flags, all serialized for editing in the Inspector.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "FashionProductData", menuName = "FashionProductData", order = 6)]
public class FashionProductData : ScriptableObject
{
    public List<FashionProducPart> fpp;

}


[System.Serializable]
public class FashionProducPart
{

    public FashionProductType fpt;

    public FashionProductInfo[] fpi;
}

/// <summary>
///存储UI
/// </summary>
[System.Serializable]
public class FashionProductInfo
{
    public int fashionId;
    public Sprite fashionIcon;
    public bool isUnclock;
    public bool isTryOut;
    
}
