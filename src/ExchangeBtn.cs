/*
 * One exchange button: spends a stored count of one material and adds a fixed amount of gold, with
 * both balances kept in PlayerPrefs under their ids as keys.
 */
using UnityEngine;

public class ExchangeBtn : MonoBehaviour 
{
	public UISprite _icon;
	public UILabel _itemCount;
    private int _exchangeCount; //返回的数量
	private string _itemId;
	public void Init(string count, int exchangeCount, string itemId)
	{
        _exchangeCount = exchangeCount;
		// The sprite comes from the StuffExchange row at itemId minus the money id.
		_icon.spriteName = StuffExchange.Instance().get(int.Parse(itemId) - (int)ShopItemID.ShopItem_Money, "icon");
		_itemCount.text = count;
		_itemId = itemId;
	}
	public void OnClick()
	{
		int curHasItem = PlayerPrefs.GetInt(_itemId, 0);
		// The cost is read back from the label text set in Init, so that text must be an integer.
		if(int.Parse(_itemCount.text) > curHasItem)
		{
			//材料不足
            UIManager.GetInstance().ShowMessageBox(string.Format("可兑换金币:{0},需要消耗材料:{1}", _exchangeCount, int.Parse(_itemCount.text)) + "\n[ff0000]材料不足", "取消", delegate(GameObject obj)
                {
                    UIManager.GetInstance().CloseMessageBox();
                });
            return;
		}
		curHasItem -= int.Parse(_itemCount.text);
		PlayerPrefs.SetInt(_itemId, curHasItem);
		int curHasMoney = PlayerPrefs.GetInt(((int)ShopItemID.ShopItem_Money).ToString(), 0);
        curHasMoney += _exchangeCount;
		PlayerPrefs.SetInt(((int)ShopItemID.ShopItem_Money).ToString(), curHasMoney);
        Core.MVC.NotifyManager.RaiseEvent(EventTypes.GoldUpdate);
	}
	public void UpdateBtnState()
	{

	}	
}
