/*
 * A fixed hint window with a single button that closes it; callers fill its label text and icon
 * sprite through SetWindowText and SetIcon.
 */
using UnityEngine;

public class UIGuidance7 : UIBaseWindow
{
	private GameObject closeBtn;
	private UILabel labelText;
	private UISprite texIcon;

	public UIGuidance7() : base(){}
	
	public override void InitWindowOnAwake()
	{
		windowID = WindowID.WindowID_Guidance7;
		base.InitWindowOnAwake();

		closeBtn = GameUtility.FindDeepChild(gameObject, "Center/Second/Button").gameObject;
		// The label and icon sit under the close button, so they belong to the clickable button's
		// hierarchy.
		labelText = GameUtility.FindDeepChild<UILabel>(gameObject, "Center/Second/Button/head/Label");
		texIcon = GameUtility.FindDeepChild<UISprite>(gameObject, "Center/Second/Button/icon");

		UIEventListener.Get(closeBtn).onClick = (a) => {
            UIManager.GetInstance().HideWindow(WindowID.WindowID_Guidance7);
		};
	}

	public override void InitWindowData()
	{
		base.InitWindowData();
		windowData.windowType = UIWindowType.Fixed;
		windowData.showMode = UIWindowShowMode.DoNothing;
		windowData.colliderMode = UIWindowColliderMode.Normal;
	}

	public void SetWindowText(string text)
	{
		labelText.text = text;
	}

	public void SetIcon(string icon)
	{
		texIcon.spriteName = icon;
	}

	public override void ShowWindow(object data=null)
	{
		base.ShowWindow(data);
	}
}
