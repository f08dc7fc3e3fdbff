/*
 * UIManager.ShowMessageBox shows this popup and then calls SetCenter or SetLeftRight, which fill
 * the text and switch on only that layout's buttons, so one box serves both the one-button and
 * two-button forms.
 */
using UnityEngine;

/// <summary>
/// The message box: a text with one button in the centre, or two buttons left and right. Each
/// button runs the callback it was given.
/// </summary>
public class UIMessageBox : UIBaseWindow
{
	private UILabel _text;
	private GameObject _btnCenter;
	private GameObject _btnLeft;
	private GameObject _btnRight;

	public override void InitWindowOnAwake()
	{
		windowID = WindowID.WindowID_MessageBox;
		base.InitWindowOnAwake();
		InitWindowData();

		// The children are found once under Center, so SetCenter and SetLeftRight can run on any
		// later showing.
		_text = GameUtility.FindDeepChild<UILabel>(gameObject, "Center/Text");
		_btnCenter = GameUtility.FindDeepChild(gameObject, "Center/BtnCenter").gameObject;
		_btnLeft = GameUtility.FindDeepChild(gameObject, "Center/BtnLeft").gameObject;
		_btnRight = GameUtility.FindDeepChild(gameObject, "Center/BtnRight").gameObject;
	}

	public override void InitWindowData()
	{
		base.InitWindowData();
		// As a popup it is closed by the back key, and its background makes IsMouseOverUI true
		// while it is shown; DoNothing leaves other windows shown.
		windowData.windowType = UIWindowType.PopUp;
		windowData.showMode = UIWindowShowMode.DoNothing;
		windowData.colliderMode = UIWindowColliderMode.WithBg;
	}

	public void SetCenter(string msg, string centerStr, UIEventListener.VoidDelegate callBack)
	{
		_text.text = msg;
		SetButton(_btnCenter, centerStr, callBack);
		_btnLeft.SetActive(false);
		_btnRight.SetActive(false);
	}

	public void SetLeftRight(string msg, string leftStr, UIEventListener.VoidDelegate leftCallBack, string rightStr, UIEventListener.VoidDelegate rightCallBack)
	{
		_text.text = msg;
		_btnCenter.SetActive(false);
		SetButton(_btnLeft, leftStr, leftCallBack);
		SetButton(_btnRight, rightStr, rightCallBack);
	}

	private void SetButton(GameObject button, string text, UIEventListener.VoidDelegate callBack)
	{
		button.SetActive(true);
		button.GetComponentInChildren<UILabel>().text = text;
		// Assigned rather than added, so a reused button drops the callback from its previous
		// showing.
		UIEventListener.Get(button).onClick = callBack;
	}
}
