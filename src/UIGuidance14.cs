/// <summary>
/// Pop-up guide with a background collider. It runs two public steps that outside code must call.
/// FirstStep copies the battle return button into this window, pins the first pointer to it and
/// returns to the level UI on click. SecondStep removes that copy and copies the activity button
/// under the bottom-right anchor. Clicking the activity copy swaps this window for the activity
/// window. HideWindow clears any remaining activity copy.
/// </summary>
public class UIGuidance14 : UIBaseWindow
{
	private UnityEngine.Transform _returnBtnCopy;

	private UnityEngine.Transform _activityBtnCopy;

	private UnityEngine.GameObject _first;

	private UnityEngine.GameObject _second;

	private UnityEngine.Transform _bottomRight;

	public override void InitWindowOnAwake()
	{
		base.InitWindowOnAwake();
		InitWindowData();
		base.windowID = WindowID.WindowID_Guidance14;
		_first = GameUtility.FindDeepChild(base.gameObject, "first").gameObject;
		_second = GameUtility.FindDeepChild(base.gameObject, "bottomRight/second").gameObject;
		_bottomRight = GameUtility.FindDeepChild(base.gameObject, "bottomRight");
	}

	public override void InitWindowData()
	{
		base.InitWindowData();
		base.windowData.windowType = UIWindowType.PopUp;
		base.windowData.showMode = UIWindowShowMode.DoNothing;
		base.windowData.colliderMode = UIWindowColliderMode.WithBg;
	}

	public override void HideWindow(System.Action action = null)
	{
		base.HideWindow(action);
		// The bool conversion of a UnityEngine.Object is false for destroyed objects as well as
		// null ones, so a hide before SecondStep skips this.
		if ((bool)_activityBtnCopy)
		{
			UnityEngine.Object.DestroyObject(_activityBtnCopy.gameObject);
		}
	}

	public void FirstStep()
	{
		_first.SetActive(true);
		_second.SetActive(false);
		UnityEngine.Transform returnBtn = UnityEngine.GameObject.Find("Battle/BtnReturn").transform;
		_returnBtnCopy = UnityEngine.Object.Instantiate(returnBtn) as UnityEngine.Transform;
		_returnBtnCopy.parent = returnBtn.parent;
		_returnBtnCopy.localPosition = returnBtn.localPosition;
		_returnBtnCopy.localRotation = returnBtn.localRotation;
		_returnBtnCopy.localScale = returnBtn.localScale;
		_returnBtnCopy.parent = base.transform;
		// Parenting the pointer to the copy at zero offset keeps it on the button wherever the
		// copy sits.
		_first.transform.parent = _returnBtnCopy;
		_first.transform.localPosition = UnityEngine.Vector3.zero;
		UIEventListener.Get(_returnBtnCopy.gameObject).onClick = delegate
		{
			ManagerBattlefield.Instance.ReturnUILevel();
		};
	}

	public void SecondStep()
	{
		if ((bool)_returnBtnCopy)
		{
			UnityEngine.Object.DestroyObject(_returnBtnCopy.gameObject);
		}
		_first.SetActive(false);
		_second.SetActive(true);
		UnityEngine.Transform activityBtn = UnityEngine.GameObject.Find("BottomRight/BtnActivity").transform;
		_activityBtnCopy = UnityEngine.Object.Instantiate(activityBtn) as UnityEngine.Transform;
		// Local values are copied from an object under a different parent, so the copy gets the
		// same offset from this window's bottom-right anchor, not the same world position.
		_activityBtnCopy.parent = _bottomRight;
		_activityBtnCopy.localPosition = activityBtn.localPosition;
		_activityBtnCopy.localRotation = activityBtn.localRotation;
		_activityBtnCopy.localScale = activityBtn.localScale;
		UIEventListener.Get(_activityBtnCopy.gameObject).onClick = delegate
		{
			UIManager.GetInstance().HideWindow(windowID);
			UIManager.GetInstance().ShowWindow(WindowID.WindowID_Activity);
		};
	}
}
