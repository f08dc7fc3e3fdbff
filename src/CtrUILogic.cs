/*
 * Handles two UI events. StaminaExchange computes a diamond price and opens the exchange window.
 * Its confirm callback checks the diamond balance in PlayerPrefs and sends the player to the shop
 * if it is too low; otherwise it adds stamina, deducts diamonds and updates the top bar.
 * GoldUpdate reads the gold count from PlayerPrefs and pushes it to whichever of the top bar,
 * money-exchange and military-upgrade windows are open.
 */
using Core.CSV;
using Core.MVC;
using UnityEngine;

public class CtrUILogic : Core.MVC.Controller {
    public CtrUILogic() {
    }

    override public void RegistEventHandle() {
        this.AddEventHandler(EventTypes.StaminaExchange, StaminaExchange);
        this.AddEventHandler (EventTypes.GoldUpdate, UpdateGoldHandle);
    }

    /*
     * 体力兑换
     */
    private void StaminaExchange(params object[] objs) {
        int stamina = (int)objs [0];

        int scale = StaminaConfig.Instance().getInt("buyCount");

        // This is ceiling division. With buyCount 10, 25 stamina gives div 2 and mod 5, so 3
        // diamonds, while 20 stamina gives exactly 2. A buyCount of 0 throws
        // DivideByZeroException.
        int div = stamina / scale;
        int mod = stamina % scale;

        int needDiamond = div + (mod == 0 ? 0 : 1);

        UIManager.GetInstance().ShowStaminaExchange(stamina, needDiamond, delegate (GameObject obj) {
            // 关闭窗口
            UIManager.GetInstance().HideWindow(WindowID.WindowID_StaminaExchange);
            
			// PlayerPrefs keys are the int values of ShopItemID written as strings.
			int diamondKey = (int)ShopItemID.ShopItem_Diamond;

			// The balance is read when the player confirms, not when the window opened.
			int diamondCount = PlayerPrefs.GetInt(diamondKey.ToString(), 0);
			if(needDiamond > diamondCount) {			
				ShowWindowData swd = new ShowWindowData();
				swd.data = (int)ShopItemID.ShopItem_Diamond;
				UIManager.GetInstance().ShowWindow(WindowID.WindowID_Shop, swd);
				return;
			}
			//执行体力兑换
			int staminaKey = (int)ShopItemID.ShopItem_Stamina;		
			
			// Both writes happen only after the balance check has passed.
			PlayerPrefs.SetInt(staminaKey.ToString(), PlayerPrefs.GetInt(staminaKey.ToString(), 0) + stamina);
		
			PlayerPrefs.SetInt(diamondKey.ToString(), diamondCount - needDiamond);

			// 刷新数据
			UITopbar topbar = (UITopbar)UIManager.GetInstance().GetGameWindow(WindowID.WindowID_TopBar);
			if(topbar) {
				// Only the diamond count on the top bar is refreshed here.
				topbar.SetDiamondCount(diamondCount - needDiamond);
			}
        });
    }

	/// <summary>
    /// 金币更改时处理
    /// </summary>   
	private void UpdateGoldHandle(params object[] objs) {
		// Gold is read from storage, not from the event arguments, so objs is not used.
		int curGoldCount = PlayerPrefs.GetInt (((int)ShopItemID.ShopItem_Money).ToString (), 0);

       // 在topbar显示金币数
		UITopbar topbar = (UITopbar)UIManager.GetInstance().GetGameWindow(WindowID.WindowID_TopBar);
       if (topbar) {
			topbar.GoldCount = curGoldCount.ToString();
       }
       // 金币兑换界面
       UIMoneyExchange exchange = (UIMoneyExchange)UIManager.GetInstance ().GetGameWindow (WindowID.WindowID_MoneyExchange);
       if (exchange) {
			exchange.GoldCount = curGoldCount.ToString();
       }
		//兵种升级界面
		UIMilitaryUpgrade militaryUpgrade = (UIMilitaryUpgrade)UIManager.GetInstance ().GetGameWindow (WindowID.WindowID_MilitaryUpgrade);
		if (militaryUpgrade) {
			militaryUpgrade.UpdateAllStuffCount ();
		}
    }   
}
