/// <summary>
/// Shows a fixed guidance overlay whose centre button closes it through the UIManager. The handler
/// is attached once on awake and kept across shows.
/// </summary>
public class UIGuidance3 : UIBaseWindow
{
	private UnityEngine.GameObject btnCenter;

	public override void InitWindowOnAwake()
	{
		base.windowID = WindowID.WindowID_Guidance3;
		base.InitWindowOnAwake();
		InitWindowData();
		btnCenter = GameUtility.FindDeepChild(base.gameObject, "Center/Button").gameObject;
		UIEventListener.Get(btnCenter).onClick = delegate
		{
			UIManager.GetInstance().HideWindow(WindowID.WindowID_Guidance3);
		};
	}

	public override void InitWindowData()
	{
		base.InitWindowData();
		base.windowData.windowType = UIWindowType.Fixed;
		base.windowData.showMode = UIWindowShowMode.DoNothing;
		base.windowData.colliderMode = UIWindowColliderMode.Normal;
	}
}
