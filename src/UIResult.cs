/*
 * End-of-battle popup: it fills the BattleResult panel from the game window's target count,
 * decides which buttons show, clones the HUD game-target widget into the panel when the room core
 * was destroyed, then slides the panel in with a position tween. After the slide it shows rewards
 * and the guidance marker and may raise ShowGameResult. Buttons forward to ManagerBattlefield for
 * return, next level and restart; the share button captures a screenshot and calls the device
 * share API. The remaining methods build share-SDK content and log share-SDK callback results.
 */
using UnityEngine;
using System;
using System.Collections;

/**
 * 战斗结束界面
 */
public class UIResult : UIBaseWindow, IWindowAnimation
{
    #region 变量
	private TweenPosition _twPosition;
    private GameObject _objAnimation;	//动画对象
    private BattleResult _battleResult; //结算面板控制器
    private GameObject _btnReturn;		//返回主地图按钮
	private GameObject _btnShare;		//分享按钮
	private GameObject _btnNextLevel;	//下一关地图按钮
    private GameObject _btnRestart;		//重玩按钮
	
    #region 胜利面板变量
    private Transform _gameTarget;		//胜利条件面板
    private Transform _gameTargetCopy;	//胜利条件副本
    #endregion
    #region 其他变量
    private GameObject _guidance;	// 引导标识
    #endregion
	
    #endregion

    #region 初始化
    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_Result;
        base.InitWindowOnAwake();
        InitWindowData();

        _objAnimation = GameUtility.FindDeepChild(gameObject, "Battle").gameObject;
        // BattleResult is set up once here, before any ShowWindow calls Result on it.
        _battleResult = _objAnimation.GetComponent<BattleResult>();
        _battleResult.InitOnAwake();

        // 按钮
        _btnReturn = GameUtility.FindDeepChild(gameObject, "Battle/BtnReturn").gameObject;
        _btnShare = GameUtility.FindDeepChild(gameObject, "Battle/share").gameObject;
        _btnNextLevel = GameUtility.FindDeepChild(gameObject, "Battle/NextLevel").gameObject;
        _btnRestart = GameUtility.FindDeepChild(gameObject, "Battle/Restart").gameObject;
        _gameTarget = GameUtility.FindDeepChild(gameObject, "Battle/GameTarget");
        _guidance = GameUtility.FindDeepChild(gameObject, "Battle/guidance").gameObject;

        #region 按钮点击事件
        UIEventListener.Get(_btnReturn).onClick = (GameObject a) =>
        {
            ManagerBattlefield.Instance.ReturnUILevel();
        };
        UIEventListener.Get(_btnNextLevel).onClick = (GameObject a) =>
        {
            ManagerBattlefield.Instance.NextLevel();
        };
        UIEventListener.Get(_btnRestart).onClick = (GameObject a) =>
        {
            ManagerBattlefield.Instance.Restart();
        };
        UIEventListener.Get(_btnShare).onClick = (GameObject a) =>
        {
            // Captures to screen.png, the same file name that ShareInfomation points its image
            // entry at.
            Application.CaptureScreenshot("screen.png");
            CallDeviceAPI.GetInStance().Share();
        };

        #endregion
    }
    /// <summary>
    /// Builds a share-SDK content table and opens the share menu; the image entry points to
    /// screen.png under persistentDataPath, captured just before, and results arrive in
    /// ShareResultHandler.
    /// </summary>
    public void ShareInfomation()
    {
        Debug.Log("ShareInfomation!!!!!");
        Hashtable content = new Hashtable ();
		Debug.Log ("Hashtable实例化!!!!!");
        Application.CaptureScreenshot("screen.png");
        content["image"] = Application.persistentDataPath + "/" + "screen.png";
        content["content"] = "最喜欢《天降萌兵》了，小伙伴们一起保卫家园，和萌兵并肩作战吧!!!";
        content["url"] = "http://file.liqucn.com/upload/2015/xiuxian/bydg16010t00.apk";
        content["siteUrl"] = "http://file.liqucn.com/upload/2015/xiuxian/bydg16010t00.apk";
        content["title"] = "《天降萌兵》";
        content["description"] = "test description";
        // The type entry is stored as the string form of 2, not as an int.
        content["type"] = Convert.ToString (2);
        content["site"] = "《天降萌兵》";

        cn.sharesdk.unity3d.ShareResultEvent result = new cn.sharesdk.unity3d.ShareResultEvent (ShareResultHandler);

        // The menu is opened at 100,100 with an upward arrow, and its outcome is delivered through
        // the result delegate.
        cn.sharesdk.unity3d.ShareSDK.showShareMenu (null, content, 100, 100, cn.sharesdk.unity3d.MenuArrowDirection.Up, result);
        Debug.Log ("ShareInformation分享内容生成!!!!!");
    }
    public override void InitWindowData()
    {
        base.InitWindowData();
        windowData.windowType = UIWindowType.PopUp;
        windowData.showMode = UIWindowShowMode.NeedBack;
        windowData.colliderMode = UIWindowColliderMode.WithBg;
    }
    #endregion

   # region 方法

    #region 接口实现
    public override void ShowWindow(object data = null)
    {
		// Resetting before base.ShowWindow returns the slide tween to its start, so a second
		// showing slides in again instead of starting from where the last quit left it.
		ResetAnimation();
        base.ShowWindow(data);
        _guidance.SetActive(false);
		UIGame game = (UIGame) UIManager.GetInstance().GetGameWindow(WindowID.WindowID_Game);
		// Result is fed the number of finished targets read from the game window, so the game
		// window must already exist when this window shows.
		_battleResult.Result(game.GameTarget.GetTargetFinishCount());
        // 关闭游戏界面倒计时
        game.HideCountdown();
        // Next level shows only when the current index is below the max and the core was
        // destroyed; index 4 with max 5 and a destroyed core shows it, index 5 hides it.
        _btnNextLevel.SetActive(ToolSingleton<LevelManager>.Instance.SelSmallLevel < ToolSingleton<LevelManager>.Instance.GetMaxLevel() && ModelBattlefield.Instance.modelCastle.RoomCoreDestory);
        
        // 关闭场景核心拆掉标识
        if (_gameTargetCopy != null)
            Destroy(_gameTargetCopy.gameObject);
		// The clone is made only for a destroyed core; any clone from an earlier showing was
		// destroyed just above, so at most one copy sits under the panel.
		if (ModelBattlefield.Instance.modelCastle.RoomCoreDestory)
        {
            // The HUD widget is found globally by path and cloned under the panel's target slot
            // with zero offset and the slot's own rotation and scale.
            Transform hudTarget = GameObject.Find("TopRight/GameTarget").transform;
            _gameTargetCopy = Instantiate(hudTarget) as Transform;
            _gameTargetCopy.parent = _gameTarget;
            _gameTargetCopy.localPosition = Vector3.zero;
            _gameTargetCopy.localRotation = _gameTarget.localRotation;
            _gameTargetCopy.localScale = _gameTarget.localScale;

        }
		// The in-game target widget is hidden after cloning, so only the panel copy stays visible.
		game.GameTarget.gameObject.SetActive(false);

        EnterAnimation(() =>
        {
	         // 播放结算面板动画
            _battleResult.ShowReward();
            // Guidance shows for ActiveLevel 2 or lower, once the slide finishes.
            _guidance.SetActive(ToolSingleton<LevelManager>.Instance.ActiveLevel <= 2);
            IsLock = false;
            // ActivityGuidance reads 0 when unset, so ShowGameResult with 1 is raised for a
            // destroyed core until a non-zero value is stored.
            if (PlayerPrefs.GetInt("ActivityGuidance", 0) == 0)
            {
                if (ModelBattlefield.Instance.modelCastle.RoomCoreDestory)
                {
                    Core.MVC.NotifyManager.RaiseEvent(EventTypes.ShowGameResult, 1);
                }
            }
        });


	}
    /// <summary>
    /// Locks the window for the reverse slide; deactivation and the caller's action follow only
    /// after it finishes.
    /// </summary>
    public override void HideWindow(Action action)
    {
        IsLock = true;
        QuitAnimation(() =>
        {
            IsLock = false;
            NGUITools.SetActive(gameObject, false);
            if (action != null)
                action();
        });
    }
	public void EnterAnimation(EventDelegate.Callback onComplete) {
		if(_twPosition == null)
			_twPosition = _objAnimation.GetComponent<TweenPosition>();
		_twPosition.PlayForward();
		// Set replaces any finish callback left by the previous enter or quit.
		EventDelegate.Set(_twPosition.onFinished, onComplete);
	}

	public void QuitAnimation(EventDelegate.Callback onComplete) {
		if(_twPosition == null)
			_twPosition = _objAnimation.GetComponent<TweenPosition>();
		_twPosition.PlayReverse();
		EventDelegate.Set(_twPosition.onFinished, onComplete);

	}

	public void ResetAnimation() {
		if(_twPosition != null)
		{
			// A reverse play leaves the tween pointing back, so it is turned forward first.
			_twPosition.Play(true);
			_twPosition.ResetToBeginning();
		}
	}

    #endregion





  #endregion

    #region - SharedMethod -
    // 授权结果回调
    void AuthResultHandler (cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, Hashtable error) {
        // Each handler here logs its header, then the success data, the failure code and message,
        // or the cancel; any other state logs only the header.
        print(" =============== AuthResultHandler");
        // 可以通过遍历Enum.GetValues(typeof(ResponseState))来得到全部枚举值
        if (state == cn.sharesdk.unity3d.ResponseState.Success) {
            print("success !");
        } else if (state == cn.sharesdk.unity3d.ResponseState.Fail) {
            // On Fail the error table is read by the error_code and error_msg keys.
            print("fail! " + "error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        } else if (state == cn.sharesdk.unity3d.ResponseState.Cancel) {
            print("cancel !");
        }
    }

    // 获取用户信息回调
    void GetUserInfoResultHandler (cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, Hashtable user, Hashtable error) {
        print(" =============== GetUserInfoResultHandler");
        if (state == cn.sharesdk.unity3d.ResponseState.Success) {
            print("get user result :");
            // The user table is logged as JSON through MiniJSON.
            print(MiniJSON.jsonEncode(user));
        } else if (state == cn.sharesdk.unity3d.ResponseState.Fail) {
            print("fail! " + "error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        } else if (state == cn.sharesdk.unity3d.ResponseState.Cancel) {
            print("cancel !");
        }
    }

    // 分享结果回调
    void ShareResultHandler (cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, Hashtable shareInfo, Hashtable error, bool end) {
        print(" =============== ShareResultHandler");
        if (state == cn.sharesdk.unity3d.ResponseState.Success) {
            print("share result :");
            print(MiniJSON.jsonEncode(shareInfo));
        } else if (state == cn.sharesdk.unity3d.ResponseState.Fail) {
            print("fail! " + "error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        } else if (state == cn.sharesdk.unity3d.ResponseState.Cancel) {
            print("cancel !");
        }
    }

    // 获取朋友列表回调
    void GetFriendsResultHandler (cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, ArrayList friends, Hashtable error) {
        print(" =============== GetFriendsResultHandler");
        if (state == cn.sharesdk.unity3d.ResponseState.Success) {
            print("share result :");
            print(MiniJSON.jsonEncode(friends));
        } else if (state == cn.sharesdk.unity3d.ResponseState.Fail) {
            print("fail! " + "error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        } else if (state == cn.sharesdk.unity3d.ResponseState.Cancel) {
            print("cancel !");
        }
    }

    // 获取令牌回调
    void GetTokenResultHandler (cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, Hashtable credential, Hashtable error) {
        print(" =============== GetTokenResultHandler");
        if (state == cn.sharesdk.unity3d.ResponseState.Success) {
            print("share result :");
            print(MiniJSON.jsonEncode(credential));
        } else if (state == cn.sharesdk.unity3d.ResponseState.Fail) {
            print("fail! " + "error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        } else if (state == cn.sharesdk.unity3d.ResponseState.Cancel) {
            print("cancel !");
        }
    }
    #endregion


}
