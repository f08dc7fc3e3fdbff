/*
 * A window whose only behaviour is AniEnd, which hides it and sets the game's next state to
 * GS_Game_Over.
 */
using UnityEngine;

public class UIManhua2 : UIBaseWindow
{
	public UIManhua2():base(){}
	
	public override void InitWindowOnAwake()
	{
		base.InitWindowOnAwake();
        windowID = WindowID.WindowID_Guidance15;
		InitWindowData();
	}
	
	public override void InitWindowData()
	{
		base.InitWindowData();
	}
	
	public override void ShowWindow(object data = null)
	{
		base.ShowWindow(data);
	}

    public void AniEnd()
    {
        UIManager.GetInstance().HideWindow(WindowID.WindowID_Guidance15);
        // The window is hidden before the state change is requested.
        ToolSingleton<ManagerGameState>.Instance.NextState = GameState.GS_Game_Over;
    }
}
