/*
 * Runs the fixed top bar. It shows diamond and gold totals read from PlayerPrefs, and has buttons
 * to go back, open the shop on tab 50000, open money exchange and request stamina. ShowWindow sets
 * the counts without animation. Other windows call SetDiamondCount or GoldCount to roll the
 * numbers through UpdateNum.
 */
using UnityEngine;
using Core.MVC;
public class UITopbar : UIBaseWindow
{
	private GameObject _btnReturn;
	private UpdateNum _diamondCount;
	private GameObject _btnAddDiamond;

	private UpdateNum _allGold;
	private GameObject _btnMoney;

	private GameObject _btnAddStamina;

	public override void InitWindowOnAwake ()
	{
		windowID = WindowID.WindowID_TopBar;
		base.InitWindowOnAwake ();

		InitWindowData ();
		_btnReturn = GameUtility.FindDeepChild (gameObject, "topleft/Return").gameObject;

		_diamondCount = GameUtility.FindDeepChild<UpdateNum> (gameObject, "topRight/Diamond");
		_btnAddDiamond = GameUtility.FindDeepChild (gameObject, "topRight/Diamond/button").gameObject;

		_allGold = GameUtility.FindDeepChild<UpdateNum> (gameObject, "topRight/Gold");
		_btnMoney = GameUtility.FindDeepChild (gameObject, "topRight/Gold/add").gameObject;

		_btnAddStamina = GameUtility.FindDeepChild (gameObject, "topRight/Stamina/add").gameObject;

		UIEventListener.Get (_btnReturn).onClick = (GameObject a) => {
			UIManager.GetInstance ().ReturnWindow ();
		};

		UIEventListener.Get (_btnAddDiamond).onClick = (GameObject a) => {
			ShowWindowData data=new ShowWindowData();
			// The shop's ShowWindow selects the tab with this id once its enter animation ends.
			data.data=50000;
			UIManager.GetInstance ().ShowWindow (WindowID.WindowID_Shop,data);
		};

		UIEventListener.Get (_btnMoney).onClick = (GameObject a) => {
			UIManager.GetInstance ().ShowWindow (WindowID.WindowID_MoneyExchange, null);
		};
		UIEventListener.Get (_btnAddStamina).onClick = (GameObject a) => {
			// Maximum stamina is the stored bonus (0 if missing) plus the config "max". For
			// example 5 + 20 gives 25, and a current value of 25 makes the click do nothing.
			int maxValue=PlayerPrefs.GetInt( ((int)ShopItemID.ShopItem_MaxStamina).ToString(),0) + StaminaConfig.Instance().getInt("max");
			int staminaKey=(int)ShopItemID.ShopItem_Stamina;
			int current=PlayerPrefs.GetInt(staminaKey.ToString(),0);
			if(current>= maxValue )
				return;
			// Only raises the event with the configured amount. The exchange is carried out by
			// listeners.
			Core.MVC.NotifyManager.RaiseEvent (EventTypes.StaminaExchange, StaminaConfig.Instance().getInt("staminaCount"));
		};

	}

	public override void InitWindowData ()
	{
		base.InitWindowData ();
		windowData.windowType = UIWindowType.Fixed;
	}
	public override void ShowWindow (object data = null)
	{
		base.ShowWindow (data);
		int key=(int)ShopItemID.ShopItem_Diamond;
		// Init sets the text directly, so opening the bar doesn't animate the count.
		_diamondCount.Init (PlayerPrefs.GetInt (key.ToString ()));
		_allGold.Init (PlayerPrefs.GetInt (((int)ShopItemID.ShopItem_Money).ToString (), 0));
	}
	public void SetDiamondCount (int count)
	{
		_diamondCount.SetCount (count);
	}

	public string GoldCount {
		set {
			// The value is parsed with int.Parse, so non-numeric text throws FormatException.
			_allGold.SetCount (int.Parse (value));
		}
	}

}
