/*
 * Terms-of-service popup with a close button that asks UIManager to hide it. Showing plays a scale
 * tween forward, and hiding plays it back and deactivates the object when it finishes.
 */
using UnityEngine;
using System;
/**
 * 服务条款界面
 */
public class UIService : UIBaseWindow,IWindowAnimation {

    #region 变量
    //界面上控件
    private TweenScale _twScale;
    private GameObject _btnClose;
    #endregion

	public override void InitWindowOnAwake() {
		windowID = WindowID.WindowID_Service;
		base.InitWindowOnAwake();
		InitWindowData();

        _btnClose = GameUtility.FindDeepChild(gameObject, "Center/Close").gameObject;

        #region 按钮点击事件
        UIEventListener.Get(_btnClose).onClick = (GameObject a) =>
        {
            UIManager.GetInstance().HideWindow(WindowID.WindowID_Service);

        };

        #endregion
    }


    #region 窗口数据初始化
    public override void InitWindowData() {
		base.InitWindowData();
		windowData.windowType = UIWindowType.PopUp;
		windowData.showMode = UIWindowShowMode.DoNothing;
		windowData.colliderMode = UIWindowColliderMode.WithBg;
	}
    #endregion

	#region 接口实现
	public override void ShowWindow(object data = null) {
		// The enter tween is started with an empty callback, which still replaces any finish
		// callback left by a quit.
		base.ShowWindow(data);
			// 播放显示动画
		EnterAnimation(() => {
			
		});
	}

	public override void HideWindow(Action action) {

		// The object is deactivated and the action invoked only after the reverse scale tween
		// finishes; a null action is skipped.
		QuitAnimation(() => {
		                   NGUITools.SetActive(gameObject, false);
		                   if (action != null)
		                   		action();
		});
	}

	public void EnterAnimation(EventDelegate.Callback onComplete) {
		if(_twScale == null)
			_twScale = gameObject.GetComponent<TweenScale>();
		_twScale.PlayForward();
		EventDelegate.Set(_twScale.onFinished, onComplete);
	}

	public void QuitAnimation(EventDelegate.Callback onComplete) {
		if(_twScale == null)
			_twScale = gameObject.GetComponent<TweenScale>();
		_twScale.PlayReverse();
		EventDelegate.Set(_twScale.onFinished, onComplete);
	}

	/// <summary>
	/// Only resets once a tween has been fetched by an enter or quit call.
	/// </summary>
	public void ResetAnimation() {
		if(_twScale  != null)
			_twScale .ResetToBeginning();
	}
	#endregion

}
