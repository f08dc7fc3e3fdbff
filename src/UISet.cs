/*
 * Settings popup with music and sound toggles stored as the MusicSet and SoundSet PlayerPrefs
 * ints, plus a close button routed through UIManager. Each toggle flips its stored value and then
 * refreshes both button icons. ShowWindow refreshes the icons before the scale tween plays, and
 * IsLock stays true until the enter or quit tween finishes.
 */
using UnityEngine;
using System;
/**
 * 设置界面
 */
public class UISet : UIBaseWindow, IWindowAnimation {
    private TweenScale twScale;
    private UIButton btnMusic;	//音乐开关按钮
    private UIButton btnSound;	//音效开关按钮
    private GameObject btnClose;
	public override void InitWindowOnAwake() {
		windowID = WindowID.WindowID_Set;
		base.InitWindowOnAwake();
		InitWindowData();
		//业务代码控件部分
		btnMusic = GameUtility.FindDeepChild<UIButton>(gameObject, "Center/BtnMusic");
		btnSound = GameUtility.FindDeepChild<UIButton>(gameObject, "Center/BtnSound");
        btnClose = GameUtility.FindDeepChild(gameObject, "Center/Close").gameObject;

		UIEventListener.Get(btnMusic.gameObject).onClick = (GameObject a) =>
		{
            // An unset key reads as 1; any positive value becomes 0, and 0 or below becomes 1, so
            // a stored 1 turns to 0 on click.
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
		UIEventListener.Get(btnClose).onClick = (GameObject a) =>
		{
            UIManager.GetInstance().HideWindow(WindowID.WindowID_Set);

		};
    }


	public override void InitWindowData() {
		base.InitWindowData();
		windowData.windowType = UIWindowType.PopUp;
		windowData.showMode = UIWindowShowMode.DoNothing;
		windowData.colliderMode = UIWindowColliderMode.WithBg;
	}

	public override void ShowWindow(object data = null) {
		base.ShowWindow(data);
		IsLock = true;
        // Icons are refreshed on every showing, since the pause window writes the same keys.
        UpdateSoundBtn();
		EnterAnimation(() => {
			IsLock = false;
		});
	}

	public override void HideWindow(Action action) {
		IsLock = true;
		QuitAnimation(() => {
			IsLock = false;
			// Deactivation and the caller's action wait until the reverse tween finishes.
			NGUITools.SetActive(gameObject, false);
			if (action != null)
				action();
		});
	}

    /// <summary>
    /// Positive values pick one sprite and zero or negative the other, for each button
    /// independently.
    /// </summary>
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

    public void EnterAnimation(EventDelegate.Callback onComplete)
    {
        if (twScale == null)
            twScale = gameObject.GetComponent<TweenScale>();
        twScale.PlayForward();
        EventDelegate.Set(twScale.onFinished, onComplete);
    }

    public void QuitAnimation(EventDelegate.Callback onComplete)
    {
        if (twScale == null)
            twScale = gameObject.GetComponent<TweenScale>();
        twScale.PlayReverse();
        EventDelegate.Set(twScale.onFinished, onComplete);
    }

    /// <summary>
    /// Does nothing until a tween has been looked up by an enter or quit call.
    /// </summary>
    public void ResetAnimation()
    {
        if (twScale != null)
            twScale.ResetToBeginning();
    }

}
