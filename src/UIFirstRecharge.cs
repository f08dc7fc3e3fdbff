/*
 * Shows the first-recharge reward popup and lets the player buy diamonds or claim the reward.
 * InitWindowOnAwake builds one RechargeItem per FirstRechargeConfig row. The buttons compare the
 * PlayerPrefs value "FirstRecharge" against three FirstRechargeType states. Claiming first marks
 * the reward as taken; GetRewardItem then adds every row's count to PlayerPrefs and raises
 * GoldUpdate.
 */
using UnityEngine;
using Core.MVC;

public class UIFirstRecharge : UIBaseWindow,IWindowAnimation 
{
	public GameObject _itemPrefab;
	private UIGrid _itemGrid;

	private GameObject _btnRecharge;
	private GameObject _btnGetReward;
	private GameObject _btnClose;

	private TweenScale _twScale;

	public override void InitWindowOnAwake()
	{
		base.InitWindowOnAwake();
        windowID = WindowID.WindowID_FirstRecharge;

        InitWindowData();

		_itemGrid = GameUtility.FindDeepChild<UIGrid>(gameObject,"Grid");

		int length = FirstRechargeConfig.Instance().num();

		for(int i = 0; i < length; ++i)
		{
			// Rows are added in config order, and Reposition after the loop lays them out in the
			// grid.
			GameObject item = NGUITools.AddChild(_itemGrid.gameObject,_itemPrefab);
			item.SetActive(true);

			item.GetComponent<RechargeItem>()
				.Init(FirstRechargeConfig.Instance().get(i,"icon"),FirstRechargeConfig.Instance().get(i,"count"));
		}

		_itemGrid.Reposition();

		_btnRecharge = GameUtility.FindDeepChild(gameObject,"recharge").gameObject;
		_btnGetReward = GameUtility.FindDeepChild(gameObject,"getReward").gameObject;
		_btnClose = GameUtility.FindDeepChild(gameObject,"close").gameObject;

		UIEventListener.Get(_btnRecharge).onClick = (GameObject a) =>{
            UIManager.GetInstance().HideWindow(windowID);
			ShowWindowData showData = new ShowWindowData();
			// The shop opens with ShopItem_Diamond as its data.
			showData.data = ShopItemID.ShopItem_Diamond;
			UIManager.GetInstance().ShowWindow(WindowID.WindowID_Shop,showData);
		};

        UIEventListener.Get(_btnGetReward).onClick = (GameObject a) =>{

			// Any state other than RT_ReadyGetReward, including the default used when the key is
			// unset, gets the prompt instead of the reward.
			if(PlayerPrefs.GetInt("FirstRecharge",0) != (int)FirstRechargeType.RT_ReadyGetReward)
			{
				UIManager.GetInstance().ShowMessageBox("充值购买任意金额的钻石后即可领取奖励，是否要去购买钻石？", "是", (GameObject b) =>
				{
					ShowWindowData showData = new ShowWindowData();
					showData.data = ShopItemID.ShopItem_Diamond;
					UIManager.GetInstance().ShowWindow(WindowID.WindowID_Shop, showData);
					UIManager.GetInstance().HideWindow(windowID);
					UIManager.GetInstance().CloseMessageBox(null);
				}, "否", (GameObject d) => { UIManager.GetInstance().CloseMessageBox(null); });

				return;
			}
			else
				PlayerPrefs.SetInt("FirstRecharge", (int)FirstRechargeType.RT_AlReadyGetReward);

			GetRewardItem();
			UIManager.GetInstance().HideWindow(windowID);
		 };

		UIEventListener.Get(_btnClose).onClick = (GameObject a) => {
            UIManager.GetInstance().HideWindow(windowID);
		 };
	}

	public override void InitWindowData ()
	{
		base.InitWindowData ();
		windowData.windowType = UIWindowType.PopUp;
		windowData.showMode = UIWindowShowMode.DoNothing;
		windowData.colliderMode = UIWindowColliderMode.WithBg;
	}
	
	public override void ShowWindow (object data = null)
	{
		base.ShowWindow (data);

		// Claiming stays enabled until RT_AlReadyGetReward is stored, and recharging is enabled
		// only while the state is RT_NoRecharge.
		_btnGetReward.GetComponent<UIButton>().isEnabled = PlayerPrefs.GetInt("FirstRecharge",0) 
			!= (int)FirstRechargeType.RT_AlReadyGetReward;
		_btnRecharge.GetComponent<UIButton>().isEnabled = PlayerPrefs.GetInt("FirstRecharge",0) 
			== (int)FirstRechargeType.RT_NoRecharge;

		EnterAnimation(delegate{});
	}
	
	public override void HideWindow (System.Action action)
	{
		// The window is deactivated and the caller's action runs only after the scale tween has
		// played back.
		QuitAnimation(delegate{NGUITools.SetActive(gameObject,false);if(action != null)action();});
	}

	#region 动画
	public void EnterAnimation(EventDelegate.Callback onComplete)
	{
		if(_twScale == null)
		   _twScale = this.gameObject.GetComponentInChildren<TweenScale>();
		
		_twScale.PlayForward();
		// Set replaces any earlier onFinished callback, so the enter and quit callbacks on the
		// shared tween do not accumulate.
		EventDelegate.Set(_twScale.onFinished,onComplete);

	}
	
	public void QuitAnimation(EventDelegate.Callback onComplete)
	{
		if(_twScale == null)
		   _twScale = this.gameObject.GetComponentInChildren<TweenScale>();
		
		_twScale.PlayReverse();
		EventDelegate.Set(_twScale.onFinished,onComplete);
	}
	
	public void ResetAnimation()
	{
		if(_twScale != null)
		   _twScale.ResetToBeginning();
	}
	#endregion

	void GetRewardItem()
	{
		int length = FirstRechargeConfig.Instance().num();

		for(int i = 0; i < length; ++i)
		{
			string itemId = FirstRechargeConfig.Instance().get(i,"itemId");
			// Each row's count is added to the current PlayerPrefs value under that row's itemId,
			// starting from 0 when the key is absent.
			PlayerPrefs.SetInt(itemId,PlayerPrefs.GetInt(itemId,0) + FirstRechargeConfig.Instance().getInt(i,"count"));
		}

		NotifyManager.RaiseEvent(EventTypes.GoldUpdate);
	}
}
