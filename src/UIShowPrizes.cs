/*
 * A popup that shows one prize amount and icon; UILottery opens it and fills it through Init, and
 * its close button hides it.
 */
using UnityEngine;

public class UIShowPrizes : UIBaseWindow
{
	private GameObject _btnClose;
	private UILabel _count;
	private UISprite _icon;

	public UIShowPrizes() : base(){}
	
	public override void InitWindowOnAwake()
	{
		windowID = WindowID.WindowID_UIShowPrizes;
		base.InitWindowOnAwake();
		InitWindowData();

		_btnClose = GameUtility.FindDeepChild(gameObject, "Btnclose").gameObject;
		_count = GameUtility.FindDeepChild<UILabel>(gameObject, "count");
		_icon = GameUtility.FindDeepChild<UISprite>(gameObject, "Icon");
		UIEventListener.Get(_btnClose).onClick = (a) => {
			UIManager.GetInstance().HideWindow(WindowID.WindowID_UIShowPrizes);
		};
	}
	
	public override void InitWindowData()
	{
		base.InitWindowData();
		windowData.windowType = UIWindowType.PopUp;
		windowData.showMode = UIWindowShowMode.NeedBack;
		windowData.colliderMode = UIWindowColliderMode.WithBg;
	}

	/// <summary>
	/// The count arrives as text that is already formatted, so no number handling happens here.
	/// </summary>
	public void Init(string count, string icon)
	{
		_count.text = count;
		_icon.spriteName = icon;
	}
}
