/*
 * Preview window that fades its background in with an alpha tween and, once the fade finishes,
 * raises UnitStartTalk with the "10000" argument. The tween is fetched from the background child
 * on the first enter or quit call.
 */
using UnityEngine;

/**
 * UI_预览界面
 */
public class UIPreview : UIBaseWindow, IWindowAnimation
{
	private TweenAlpha twAlpha;
	private GameObject objAni;

	public override void InitWindowOnAwake() {
		windowID = WindowID.WindowID_Preview;
		base.InitWindowOnAwake();
		InitWindowData();

		objAni = GameUtility.FindDeepChild (gameObject, "background").gameObject;
    }

	public override void InitWindowData() {
		base.InitWindowData();
		windowData.windowType = UIWindowType.Normal;
		windowData.showMode = UIWindowShowMode.HideOther;
		windowData.colliderMode = UIWindowColliderMode.Normal;
	}

	public override void ShowWindow(object data = null) {
		base.ShowWindow(data);

		// 播放显示动画

		EnterAnimation(() => {
			Core.MVC.NotifyManager.RaiseEvent(EventTypes.UnitStartTalk, "10000");
		});
	}

	public void EnterAnimation(EventDelegate.Callback onComplete) {
		if(twAlpha == null)
			twAlpha = objAni.GetComponent<TweenAlpha>();
		twAlpha.PlayForward();
		// Set replaces earlier finish callbacks on the tween.
		EventDelegate.Set(twAlpha.onFinished, onComplete);
	}

	public void QuitAnimation(EventDelegate.Callback onComplete) {
		if(twAlpha == null)
			twAlpha = objAni.GetComponent<TweenAlpha>();
		twAlpha.PlayReverse();
		EventDelegate.Set(twAlpha.onFinished, onComplete);
	}

	/// <summary>
	/// ResetAnimation does nothing until a tween has been fetched by an enter or quit call.
	/// </summary>
	public void ResetAnimation() {
		if(twAlpha != null)
			twAlpha.ResetToBeginning();
	}

}
