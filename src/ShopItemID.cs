/*
 * Shop item IDs in groups: the 50000s for diamonds, money and stuff, the 55000s for stamina, and
 * 60000 alone.
 */
using UnityEngine;

public enum ShopItemID
{
    ShopItem_Diamond = 50000,
    ShopItem_Money = 50001,
    ShopItem_Stuff1 = 50002,
    ShopItem_Stuff2 = 50003,
    ShopItem_Stuff3 = 50004,

    ShopItem_MaxStamina = 55000,
    ShopItem_Stamina = 55001,

    ShopItem_Yuanbing = 60000
}
