/*
 * Starts a level or an activity: both handlers initialise the battlefield model with the level id,
 * set up a controller group by number (1 for levels, 5 for activities), then raise
 * ChangeSceneBegin with the target scene and an extra string.
 */
using Core.MVC;
using System.Collections.Generic;
using UnityEngine;

public class CtrEnterLevel : Controller
{
    private static Dictionary<string, int> db;

    public CtrEnterLevel()
    {
    }

    //进入关卡
    private void EnterLevelHandler(params object[] objs)
    {
        string levelId = objs[0].ToString();

        switch (levelId)
        {
            // Level "1000" first plays a full-screen movie on a black background, which input can
            // cancel, before the battlefield is set up.
            case "1000":
                Handheld.PlayFullScreenMovie("manhua1.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
                break;
        }

        ModelBattlefield.Instance.Init(levelId);
        ManagerController.Instance.InitCTR(1);
        base.RaiseEvent(EventTypes.ChangeSceneBegin, new object[] {  SceneNames.SceneBattlefield, string.Empty });
    }

    public override void RegistEventHandle()
    {
        base.AddEventHandler(EventTypes.EnterLevel, new NotifyManager.StandardDelegate(this.EnterLevelHandler));
        base.AddEventHandler(EventTypes.EnterActivity, new NotifyManager.StandardDelegate(this.EnterActivityHandler));
    }

    public void EnterActivityHandler(params object[] objs)
    {
        string levelId = objs[0].ToString();
        // The second and third arguments must be boxed ints, or these unboxing casts throw.
        int arg1 = (int)objs[1];
        int arg2 = (int)objs[2];
        ModelBattlefield.Instance.Init(levelId);
        ManagerController.Instance.InitCTR(5);
        // The two ints are packed as "arg1|arg2", so 3 and 7 become "3|7".
        base.RaiseEvent(EventTypes.ChangeSceneBegin, new object[]{  SceneNames.SceneActivity, arg1.ToString() + "|" + arg2.ToString() });
    }
}
