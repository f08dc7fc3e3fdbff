/*
 * Routes scene-change events. On begin it parses objs[0] as a SceneNames name, starts an async
 * load with objs[1] as an extra string, and notifies UIManager. On finish it parses the name again
 * and hands it, with the same extra string, to UIManager.
 */
using UnityEngine;

/// <summary>
/// 改变场景的控制器
/// </summary>
public class CtrScreenChange : Core.MVC.Controller {

    public CtrScreenChange()
    {
 
    }

    override public void RegistEventHandle()
    {
        this.AddEventHandler(EventTypes.ChangeSceneBegin, SceneChangeBeginHandle);
        this.AddEventHandler(EventTypes.ChangeSceneFinish, ChangeSceneFinishHandle);
    }

    /// <summary>
    /// 场景改变，开始处理
    /// </summary>
    void SceneChangeBeginHandle(params object[] objs)
    {
        // Parsing ToString() accepts either a boxed SceneNames value or its name; an unknown name
        // throws ArgumentException.
        SceneNames scenName = (SceneNames)System.Enum.Parse(typeof(SceneNames),objs[0].ToString());
        ToolScene.LoadNewSceneAnsy(scenName, (string)objs[1]);

        UIManager.GetInstance().SceneChangeBegin();
    }
    
    /// <summary>
    /// 场景改变，结束处理
    /// </summary>
    void ChangeSceneFinishHandle(params object[] objs)
    {
        SceneNames scenName = (SceneNames)System.Enum.Parse(typeof(SceneNames), objs[0].ToString());
        UIManager.GetInstance().SceneChangeFinish(scenName, (string)objs[1]);
    }
}
