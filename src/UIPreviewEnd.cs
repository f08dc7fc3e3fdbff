/*
 * Preview-ending window that fades in its background and, once the fade finishes, tears down the
 * battlefield and requests a switch to the level scene. The teardown destroys the battlefield
 * model, releases controller 4 and cleans the prefab factory before ChangeSceneBegin is raised
 * with the level scene name and "Level".
 */
using UnityEngine;
using Core.MVC;

/**
 * UI_预览结束界面
 */
public class UIPreviewEnd : UIBaseWindow
{
	private TweenAlpha twAlpha;
	private GameObject objAni;

	public override void InitWindowOnAwake() {
		windowID = WindowID.WindowID_PreviewEnd;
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

		// The teardown runs in the tween's finish callback, so the battlefield stays in place
		// while the fade plays.
		EnterAnimation(() => {
			ModelBattlefield.Instance.DestorySelf();
            ManagerController.Instance.ReleaseCTR(4);
            ToolSingleton<Core.Asset.AssetPrefabFactory>.Instance.Clean();
            NotifyManager.RaiseEvent(EventTypes.ChangeSceneBegin, SceneNames.SceneLevel, "Level");
		});
    }
    public void EnterAnimation(EventDelegate.Callback onComplete) {
		if(twAlpha == null)
			twAlpha = objAni.GetComponent<TweenAlpha>();
		twAlpha.PlayForward();
		EventDelegate.Set(twAlpha.onFinished, onComplete);
	}

	public void QuitAnimation(EventDelegate.Callback onComplete) {
		if(twAlpha == null)
			twAlpha = objAni.GetComponent<TweenAlpha>();
		twAlpha.PlayReverse();
		EventDelegate.Set(twAlpha.onFinished, onComplete);
	}

	public void ResetAnimation() {
		if(twAlpha != null)
			twAlpha.ResetToBeginning();
	}

}
