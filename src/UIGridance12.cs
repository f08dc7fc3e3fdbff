/*
 * A fixed guidance window whose single button, found at Center/Second/Button, hides it through
 * UIManager.
 */
using UnityEngine;

public class UIGridance12 : UIBaseWindow {

	private GameObject button;

	#region interface
	public override void InitWindowOnAwake ()
	{
		base.InitWindowOnAwake ();
		windowID = WindowID.WindowID_Guidance12;
		this.InitWindowData();

		button = GameUtility.FindDeepChild(gameObject, "Center/Second/Button").gameObject;

		UIEventListener.Get(button).onClick = (GameObject a) => 
		{ 
			UIManager.GetInstance().HideWindow(WindowID.WindowID_Guidance12);
		};
	}
	
	public override void InitWindowData ()
	{
		base.InitWindowData ();

		// Uses UIWindowColliderMode.Normal where Guidance1 uses WithBg; its window type and show
		// mode match Guidance1.
		windowData.windowType = UIWindowType.Fixed;
		windowData.showMode = UIWindowShowMode.DoNothing;
		windowData.colliderMode = UIWindowColliderMode.Normal;
	}
	
	#endregion
}
