/*
 * Battle scene controller for activity mode, built on BattleBase. Awake stores the instance and
 * runs Init, which adds a background prefab under this object and moves the game state to
 * attack-item selection. Restart releases controller group 5, rebuilds the model on a random
 * configured map after a game over or on the current map otherwise, registers the group again, and
 * raises a scene change back into SceneActivity. GameOver shows the result window two seconds
 * later, and ReturnUIActivity tears everything down and goes to the level scene.
 */
using UnityEngine;
using Core.Asset;
using Core.MVC;

public class ManagerActivity : BattleBase
{
    private static ManagerActivity _instance;

    #region Public

    ///1.游戏场景入口
    public static ManagerActivity Instance
    {
        get { return _instance;}
    }
    #endregion
    

    #region Func

    void Awake()
    {
        _instance = this;
        // Init runs inside Awake, so the view and game state exist before any Start runs.
        _instance.Init();
    }

    // Use this for initialization
    void Start()
    {
    }

    override public void Init()
    {
        base.Init();
        
        string prefab_name = "BackGround/Prefab/BackGround2";
        GameObject go = ToolSingleton<AssetPrefabFactory>.Instance.GetAsset(prefab_name);
        go.transform.parent = transform;

        ToolSingleton<ManagerGameState>.Instance.NextState = GameState.GS_Select_AttackItem;
    }

    //开始游戏
    override public void Restart()
    {
        base.Restart();

        // Group 5 is released before the model is rebuilt and registered again only after
        // ModelBattlefield.Init.
        ManagerController.Instance.ReleaseCTR(5);

        if(ToolSingleton<ManagerGameState>.Instance.GetState == GameState.GS_Game_Over)
        {
            //分数：1;关卡类型：3;难度等级：1;关卡id：411;
            string[] ids = ActivityConfig.Instance().get(ToolSingleton<ManagerGameState>.Instance.LevelType, ToolSingleton<ManagerGameState>.Instance.DifficultType, "mapId").Split(new char[]{ '<' });
            int rand = UnityEngine.Random.Range(0, ids.Length);
            ModelBattlefield.Instance.Init(ids[rand]);
        }
        else
        {
            ModelBattlefield.Instance.Init(ModelBattlefield.Instance.CurMapID);
        }

        ManagerController.Instance.InitCTR(5);

        // The extra scene argument is "LevelType|DifficultType".
        NotifyManager.RaiseEvent(EventTypes.ChangeSceneBegin, SceneNames.SceneActivity, ToolSingleton<ManagerGameState>.Instance.LevelType + "|" + ToolSingleton<ManagerGameState>.Instance.DifficultType);
    }

    /// <summary>
    /// 13.结束游戏(挑战失败)
    /// </summary>
    override public void GameOver()
    {
        base.GameOver();
        // Invoke is not a coroutine, so the StopAllCoroutines in base.GameOver does not cancel it.
        Invoke("ShowResult", 2f);
    }
    
    void ShowResult()
    {
        ManagerController.Instance.ReleaseCTR(5);
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_ActivityResult);
    }

    /// <summary>
    ///退出关卡，进入关卡选择界面
    /// </summary>
    public void ReturnUIActivity()
    {
        ModelBattlefield.Instance.DestorySelf();
        ManagerController.Instance.ReleaseCTR(5);

        ToolSingleton<AssetPrefabFactory>.Instance.Clean();

        // "Activity" is passed as the extra string for the level scene.
        NotifyManager.RaiseEvent(EventTypes.ChangeSceneBegin, SceneNames.SceneLevel, "Activity");
    }

    #endregion
}
