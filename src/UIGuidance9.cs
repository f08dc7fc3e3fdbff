/*
 * A fixed hint window with a background collider; SetIconAndText fills its sprite and label, and
 * its one button hides it.
 */
using UnityEngine;

public class UIGuidance9 : UIBaseWindow 
{
	private GameObject button;
	private UISprite spIcon;
	private UILabel lbText;

	public UIGuidance9() : base(){}

	public override void InitWindowOnAwake()
	{
		base.InitWindowOnAwake();
		windowID = WindowID.WindowID_Guidance9;
		InitWindowData();

		button = GameUtility.FindDeepChild(gameObject, "Center/Button").gameObject;
		// The icon and text sit under "background", apart from the button at "Center/Button".
		spIcon = GameUtility.FindDeepChild<UISprite>(gameObject, "background/Sprite");
		lbText = GameUtility.FindDeepChild<UILabel>(gameObject, "background/Label");

		UIEventListener.Get(button).onClick = (a) => {
            UIManager.GetInstance().HideWindow(WindowID.WindowID_Guidance9);
		};
	}

	public override void InitWindowData() 
	{
		base.InitWindowData();
		windowData.windowType = UIWindowType.Fixed;
		windowData.showMode = UIWindowShowMode.DoNothing;
		windowData.colliderMode = UIWindowColliderMode.WithBg;
	}

	public void SetIconAndText(string icon, string text)
	{
		spIcon.spriteName = icon;
		lbText.text = text;
	}
}
