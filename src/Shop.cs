using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Purchasing;

[System.Serializable]
public class ShopItemData
{
    public string name;
    /// <summary>
    /// Defaults to false for newly created items.
    /// </summary>
    public bool isOwn;      // 보유했는지
}

[System.Serializable]
class BuyItemList
{
    public int BuyBlockCount;
    public List<ShopItemData> BuyList;
}
