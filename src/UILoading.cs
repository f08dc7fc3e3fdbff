/*
 * Loading window: sets its ID, runs base setup, then sets the show mode to NoNeedBack.
 */
using UnityEngine;
using Core.MVC;

public class UILoading:UIBaseWindow
{

    public override void InitWindowOnAwake()
    {
        this.windowID = WindowID.WindowID_Loading;

        base.InitWindowOnAwake();

        this.InitWindowData();
    }

    public override void InitWindowData()
    {
        base.InitWindowData();

        windowData.showMode = UIWindowShowMode.NoNeedBack;
    }

}
