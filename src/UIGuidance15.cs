/// <summary>
/// Counts two side choices that must alternate, starting left, and closes itself after both.
/// </summary>
public class UIGuidance15 : UIBaseWindow
{
	private UnityEngine.GameObject _first;

	private UnityEngine.GameObject _second;

	private bool _bLeft;

	private int _step;

	public override void InitWindowOnAwake()
	{
		base.InitWindowOnAwake();
		base.windowID = WindowID.WindowID_Guidance15;
		InitWindowData();
		_first = GameUtility.FindDeepChild(base.gameObject, "First").gameObject;
		_second = GameUtility.FindDeepChild(base.gameObject, "Second").gameObject;
	}

	public override void InitWindowData()
	{
		base.InitWindowData();
		base.windowData.windowType = UIWindowType.Fixed;
		base.windowData.showMode = UIWindowShowMode.DoNothing;
		base.windowData.colliderMode = UIWindowColliderMode.Normal;
	}

	public override void ShowWindow(object data = null)
	{
		base.ShowWindow(data);
		_bLeft = true;
		_step = 0;
		_first.SetActive(_bLeft);
		_second.SetActive(_step > 0);
	}

	public void UpdateStep(bool bLeft)
	{
		if (_bLeft == bLeft)
		{
			_step++;
			// Example: the first matching call passes true, so _step becomes 1 and the second
			// panel shows. The next call must pass false; _step becomes 2 and the window hides.
			// Calls from the wrong side are ignored.
			_bLeft = (_step == 0);
			_first.SetActive(_bLeft);
			_second.SetActive(!_bLeft);
			if (_step >= 2)
			{
				UIManager.GetInstance().HideWindow(windowID);
			}
		}
	}
}
