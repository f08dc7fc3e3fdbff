/*
 * Shows one purchasable item tab whose displayed count comes from PlayerPrefs under the item id,
 * and keeps the shop template's count, currency and explanation for callers to read.
 */
using UnityEngine;

/**
 * UI_道具砖石购买组件
 */
public class ShopTab : MonoBehaviour
{
//数量
    public UILabel lblCount;

    public UISprite texIcon; //图标
    public GameObject selectedFrame;

    private int itemId;
    private string count;
    private MoneyType moneyType;
    private string explain;

    public void Init(TemplateShop shop, bool isSelect)
    {
        itemId = int.Parse(shop.itemId);
        // PlayerPrefs.GetInt returns 0 when no value is stored, so an item never bought shows 0.
        lblCount.text = PlayerPrefs.GetInt(shop.itemId).ToString();
        selectedFrame.SetActive(isSelect);
        texIcon.spriteName = shop.icon;
        count = shop.count;
        moneyType = (MoneyType)shop.type;
        explain = shop.explain;
    }

    /// <summary>
    /// Re-reads the stored count after a purchase changes it, keyed by the parsed id turned back
    /// into a string.
    /// </summary>
    public void UpdateCount()
    {
        lblCount.text = PlayerPrefs.GetInt(itemId.ToString()).ToString();
    }

    public void Selected(bool isSelect)
    {
        selectedFrame.SetActive(isSelect);
    }

    public int GetItemId
    {
        get { return itemId; }
    }

    public string GetCount
    {
        get { return count; }
    }

    public string GetIcon
    {
        get { return texIcon.spriteName; }
    }

    public MoneyType GetMoneyType()
    {
        return moneyType;
    }

    public string GetExplain
    {
        get { return explain; }
    }
}
