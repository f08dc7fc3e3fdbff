/*
 * Pause popup shown during a level: its buttons resume play, restart, return to the map, or toggle
 * music and sound preferences. Init finds the child controls by path and wires the click handlers;
 * ShowWindow refreshes the toggle icons and level label, then plays a scale tween. IsLock is held
 * true while the enter or quit tween runs and is cleared in the tween's finish callback. The
 * toggles use the same MusicSet and SoundSet PlayerPrefs keys as the settings window.
 */
using UnityEngine;
using Core.MVC;
using System;

/**
 * 游戏中暂停
 */
public class UIPause: UIBaseWindow, IWindowAnimation
{
    private TweenScale twScale;
    private GameObject continueGame;	//继续游戏
    private GameObject restartGame;		//重玩游戏
    private GameObject returnMap;		//返回地图
    private UIButton btnMusic;	//音乐开关按钮
    private UIButton btnSound;	//音效开关按钮
    private UILabel levelCount;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_Pause;
        base.InitWindowOnAwake();
        InitWindowData();
        continueGame = GameUtility.FindDeepChild(gameObject, "Center/Continue").gameObject;
        restartGame = GameUtility.FindDeepChild(gameObject, "Center/Restart").gameObject;
        returnMap = GameUtility.FindDeepChild(gameObject, "Center/Return").gameObject;
        btnMusic = GameUtility.FindDeepChild<UIButton>(gameObject, "Center/BtnMusic");
        btnSound = GameUtility.FindDeepChild<UIButton>(gameObject, "Center/BtnSound");
        levelCount = GameUtility.FindDeepChild<UILabel>(gameObject, "Center/Level");
        UIEventListener.Get(continueGame).onClick = (GameObject a) =>
        {
            // Each of these three buttons sets Time.timeScale back to 1 before acting, so normal
            // game time runs again after leaving the pause.
            Time.timeScale = 1;
            ToolSingleton<ManagerGameState>.Instance.NextState = GameState.GS_Game_Play;
            UIManager.GetInstance().HideWindow(WindowID.WindowID_Pause);
        };
        UIEventListener.Get(restartGame).onClick = (GameObject a) =>
        {
            Time.timeScale = 1;
			// Restart goes to the battlefield manager when one exists, otherwise to the activity
			// manager; with neither, only the time scale changes.
			if (ManagerBattlefield.Instance) {
				ManagerBattlefield.Instance.Restart ();
			} else if (ManagerActivity.Instance) {
				ManagerActivity.Instance.Restart ();
			}
		};
		UIEventListener.Get(returnMap).onClick = (GameObject a) =>
		{
			Time.timeScale = 1;
			NotifyManager.RaiseEvent(EventTypes.ReturnMap);
		};

        UIEventListener.Get(btnMusic.gameObject).onClick = (GameObject a) =>
        {
            // A missing key reads as 1 (on); the toggle turns any positive value into 0 and 0 or
            // below into 1, so an unset key becomes 0 on the first click and the icon switches.
            int mState = PlayerPrefs.GetInt("MusicSet", 1);
            mState = mState > 0 ? 0 : 1;
            PlayerPrefs.SetInt("MusicSet", mState);
            UpdateSoundBtn();
        };
        UIEventListener.Get(btnSound.gameObject).onClick = (GameObject a) =>
        {
            int sState = PlayerPrefs.GetInt("SoundSet", 1);
            sState = sState > 0 ? 0 : 1;
            PlayerPrefs.SetInt("SoundSet", sState);
            UpdateSoundBtn();
        };
    }

    public override void InitWindowData()
    {
        base.InitWindowData();
        windowData.windowType = UIWindowType.PopUp;
        windowData.showMode = UIWindowShowMode.NeedBack;
        windowData.colliderMode = UIWindowColliderMode.WithBg;
    }

    public override void ShowWindow(object data = null)
    {
        base.ShowWindow(data);
        IsLock = true;
        UpdateSoundBtn();
        // SelSmallLevel is shown plus one, so index 0 displays as level 1, and the label is
        // visible only when a battlefield manager exists.
        levelCount.text = string.Format("第{0}关", ToolSingleton<LevelManager>.Instance.SelSmallLevel + 1);
        levelCount.gameObject.SetActive (ManagerBattlefield.Instance != null);
        // 播放显示动画
        EnterAnimation(() =>
        {
            IsLock = false;
        });
    }
    public override void HideWindow(Action action)
    {
        IsLock = true;
        // The window is deactivated and the caller's action invoked only after the reverse tween
        // finishes.
        QuitAnimation(() =>
        {
            IsLock = false;
            NGUITools.SetActive(gameObject, false);
            if (action != null)
                action();
        });
    }

    public void EnterAnimation(EventDelegate.Callback onComplete)
    {
        if (twScale == null)
            twScale = gameObject.GetComponent<TweenScale>();
        twScale.PlayForward();
        // EventDelegate.Set replaces the tween's existing finish callbacks, so only the latest
        // enter or quit callback runs.
        EventDelegate.Set(twScale.onFinished, onComplete);
    }

    public void QuitAnimation(EventDelegate.Callback onComplete)
    {
        if (twScale == null)
            twScale = gameObject.GetComponent<TweenScale>();
        twScale.PlayReverse();
        EventDelegate.Set(twScale.onFinished, onComplete);
    }

    public void ResetAnimation()
    {
        if (twScale != null)
            twScale.ResetToBeginning();
    }


    private void UpdateSoundBtn()
    {
        if (PlayerPrefs.GetInt("MusicSet", 1) > 0)
        {
            btnMusic.normalSprite = "icon_17";
        }
        else
        {
            btnMusic.normalSprite = "icon_9";
        }

        if (PlayerPrefs.GetInt("SoundSet", 1) > 0)
        {
            btnSound.normalSprite = "icon_17";
        }
        else
        {
            btnSound.normalSprite = "icon_9";
        }
    }
}
