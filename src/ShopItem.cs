/*
 * Displays one shop entry's icon, price, currency sprite and count, and later reads the price and
 * count back by parsing the label text.
 */
using UnityEngine;
public class ShopItem : MonoBehaviour
{
    //  要改变数量需要修改的数据
    public UILabel lblCount;
    public UISprite texIcon;
    public UISprite moneyIcon;
    //  钱
    public UILabel moneyText;
    public GameObject selectForm;
    //不需要动
    private MoneyType moneyType;
    private int itemId;

    /// <summary>
    /// Init also hides the selection frame, so each entry starts unselected until Selected(true) is
    /// called.
    /// </summary>
    public void Init(string icon, MoneyType type, string money, string count, int id)
    {
        if (type == MoneyType.MT_Rmb)
        {
            moneyIcon.spriteName = "icon_26";
        }
        else
        {
            moneyIcon.spriteName = "icon_13";
        }
        moneyText.text = money;
        lblCount.text = count;
        texIcon.spriteName = icon;
        moneyType = type;
        itemId = id;
        selectForm.SetActive(false);
    }

    public MoneyType GetMoneyType()
    {
        return moneyType;
    }

    /// <summary>
    /// Price and count are read from the label text, so int.Parse throws if Init was given
    /// non-numeric strings.
    /// </summary>
    public int GetMoney()
    {
        return int.Parse(moneyText.text);
    }
    public int GetItemId()
    {
        return itemId;
    }
    public int GetItemCount()
    {
        return int.Parse(lblCount.text);
    }
    public void Selected(bool select)
    {
        selectForm.SetActive(select);
    }
}
