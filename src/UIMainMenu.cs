/*
 * Main menu window. Start opens the level window with a forced reset plus the top bar, and on
 * first play it fills stamina to the configured maximum. The service button opens the service
 * window. The edit button begins a change to the castle-edit scene. Showing the menu hides the top
 * bar, and going back quits the application.
 */
using UnityEngine;
using Core.MVC;

public class UIMainMenu : UIBaseWindow
{
	private GameObject btnStart;
	private GameObject btnEdit;
    private GameObject _btnService;
	public override void InitWindowOnAwake ()
	{
		this.windowID = WindowID.WindowID_MainMenu;
		
		base.InitWindowOnAwake();
		
		this.InitWindowData();
		
		RegisterReturnLogic(RetrunPreLogic);
		
		btnStart = GameUtility.FindDeepChild(this.gameObject,"Start").gameObject;
		btnEdit = GameUtility.FindDeepChild(this.gameObject,"Edit").gameObject;
        _btnService = GameUtility.FindDeepChild(this.gameObject, "bottomRight/kefu").gameObject;
		UIEventListener.Get(btnStart).onClick = delegate(GameObject a)
		{
            ShowWindowData data = new ShowWindowData();

            data.forceResetWindow = true;
            // forceResetWindow is set on the data passed to ShowWindow for the level window.
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Level, data);

            UIManager.GetInstance().ShowWindow(WindowID.WindowID_TopBar);
            //第一次进入时粮草设为上限
            if (ToolSingleton<LevelManager>.Instance.ActiveLevel == 0)
            {
                // Applies only while ActiveLevel is 0.
                PlayerPrefs.SetInt(((int)ShopItemID.ShopItem_Stamina).ToString(), StaminaConfig.Instance().getInt("max"));
            }
		};
		btnEdit.SetActive(true);
		// The edit button ends up hidden, so its click handler below fires only if something
		// reactivates it.
		btnEdit.SetActive(false);

        UIEventListener.Get(btnEdit).onClick = delegate(GameObject a)
        {
            NotifyManager.RaiseEvent(EventTypes.ChangeSceneBegin, SceneNames.SceneCastleEdit, string.Empty);
        };
		
        UIEventListener.Get(_btnService).onClick = delegate(GameObject a)
        {
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Service);
        };
	}
	
	public override void InitWindowData()
	{
		base.InitWindowData();
		
		windowData.windowType = UIWindowType.Normal;
		windowData.showMode = UIWindowShowMode.HideOther;
		windowData.colliderMode = UIWindowColliderMode.None;
		
	}
	
	public override void ShowWindow (object data = null)
	{
		// Activates the object directly instead of calling base.ShowWindow, then hides the top bar
		// that Start opens.
		gameObject.SetActive(true);
        UIManager.GetInstance().HideWindow(WindowID.WindowID_TopBar);
	}
	
	bool RetrunPreLogic()
	{
		// Going back from the main menu quits the application.
		Application.Quit();
		return true;
	}
}
