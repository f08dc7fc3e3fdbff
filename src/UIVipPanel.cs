/*
 * Runs the VIP purchase pop-up. The recharge button starts a device payment with code "005" and
 * amount "10" unless the "VIP" flag in PlayerPrefs is already set. When the Msg callback returns
 * "0", the flag is set and the window closes. If the game is in attack item selection at that
 * moment, the game window's selection and table are updated. ShowWindow disables recharge for
 * players who are already VIP.
 */
using UnityEngine;
using Core.MVC;
public class UIVipPanel : UIBaseWindow,IWindowAnimation
{
	private GameObject _btnRecharge;
	private GameObject _btnClose;
	private TweenScale _twScale;
	public override void InitWindowOnAwake ()
	{
		base.InitWindowOnAwake ();
		this.windowID = WindowID.WindowID_VipPanel;
		InitWindowData();
		
		_btnRecharge = GameUtility.FindDeepChild (gameObject, "recharge").gameObject;
		_btnClose = GameUtility.FindDeepChild (gameObject, "close").gameObject;
		
		
		UIEventListener.Get (_btnRecharge).onClick = (GameObject a) => {
			// Stops a second purchase once the flag is non-zero.
			if (PlayerPrefs.GetInt ("VIP", 0) > 0)
				return;
			
			// Replaces any handler set by the shop, so the next result comes here.
			Msg.Instance.onCallBack=OnCallBack;
			CallDeviceAPI.GetInStance().PayMoney("005","10",0);
			
		};	
		
		UIEventListener.Get (_btnClose).onClick = (GameObject a) => {
			
			UIManager.GetInstance().HideWindow(windowID,null);
		};	
	}

	private void OnCallBack(string mesg)
	{
		if (mesg == "0") {
			UIManager.GetInstance().HideWindow(windowID,null);
			PlayerPrefs.SetInt ("VIP", 1);
			
			// The game window is updated only while the state is GS_Select_AttackItem.
			if(ManagerGameState.Instance.GetState==GameState.GS_Select_AttackItem)
			{
				UIGame _UIGame=UIManager.GetInstance().GetGameWindow(WindowID.WindowID_Game) as UIGame;
				if(_UIGame)
				{
					_UIGame._attackItemSelect.UpdateVip();
					_UIGame._attackItemTable.AddAttackItem();
				}
			}
			
		}
		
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
		// The button is enabled only while the flag is still 0.
		_btnRecharge.GetComponent<UIButton>().isEnabled=PlayerPrefs.GetInt ("VIP", 0)==0;
		
		EnterAnimation (()=>{
			
		});

	}
	public override void HideWindow (System.Action action)
	{
		QuitAnimation (() => {
			NGUITools.SetActive (gameObject, false);
			if (action != null) {
				action ();
			}
		});
	}
	
	public void EnterAnimation (EventDelegate.Callback onComplete)
	{
		if (_twScale == null) {
			// Looked up on first use from the first TweenScale among the children.
			_twScale = gameObject.GetComponentInChildren<TweenScale>();
		}
		
		_twScale.PlayForward ();
		EventDelegate.Set (_twScale.onFinished, onComplete);
	}
	
	public void QuitAnimation (EventDelegate.Callback onComplete)
	{
		if (_twScale == null) {
			_twScale = gameObject.GetComponentInChildren<TweenScale>();
		}
		_twScale.PlayReverse ();
		EventDelegate.Set (_twScale.onFinished, onComplete);
	}
	
	public void ResetAnimation ()
	{
		if (_twScale != null) {
			_twScale.ResetToBeginning ();
		}
	}
}
