/// <summary>
/// Walks the player through an upgrade in panels. ShowWindow resets to the first panel, and its
/// button runs SecondStep, which puts a working copy of the scene's upgrade button into this
/// window. The public ThirdStep then destroys that copy and shows the third panel, whose button
/// closes the window. ThirdStep uses the copy unchecked, so it needs SecondStep to have run first.
/// </summary>
public class UIGuidance10 : UIBaseWindow
{
	private UnityEngine.Transform _upgradeBtnCopy;

	private UnityEngine.GameObject _first;

	private UnityEngine.GameObject _firstBtn;

	private UnityEngine.GameObject _second;

	private UnityEngine.GameObject _thirdBtn;

	private UnityEngine.GameObject _four;

	private UnityEngine.GameObject _five;

	public override void InitWindowOnAwake()
	{
		base.InitWindowOnAwake();
		base.windowID = WindowID.WindowID_Guidance10;
		InitWindowData();
		_first = GameUtility.FindDeepChild(base.gameObject, "right/first/head").gameObject;
		_firstBtn = GameUtility.FindDeepChild(base.gameObject, "right/first/Button").gameObject;
		_second = GameUtility.FindDeepChild(base.gameObject, "right/second").gameObject;
		_thirdBtn = GameUtility.FindDeepChild(base.gameObject, "left/third/Button").gameObject;
		_four = GameUtility.FindDeepChild(base.gameObject, "topLeft/four").gameObject;
		_five = GameUtility.FindDeepChild(base.gameObject, "topLeft/five").gameObject;
		// Handlers are attached once on awake and reused by every later show.
		UIEventListener.Get(_firstBtn).onClick = delegate
		{
			SecondStep();
		};
		UIEventListener.Get(_thirdBtn).onClick = delegate
		{
			FourStep();
		};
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
		// Each show returns to the first panel by toggling the parents of the head and the third
		// button, so whole panels switch at once.
		_first.transform.parent.gameObject.SetActive(true);
		_second.SetActive(false);
		_thirdBtn.transform.parent.gameObject.SetActive(false);
		_four.SetActive(false);
		_five.SetActive(false);
	}

	public override void HideWindow(System.Action action = null)
	{
		base.HideWindow(action);
	}

	private void SecondStep()
	{
		// GameObject.Find only sees active objects, and the result is used unchecked, so the
		// upgrade button must be active when the first button is clicked.
		UnityEngine.Transform upgradeBtn = UnityEngine.GameObject.Find("Center/upgradeBtn").transform;
		_upgradeBtnCopy = UnityEngine.Object.Instantiate(upgradeBtn) as UnityEngine.Transform;
		// Taking the original's parent first makes the copied local values reproduce its world
		// pose. The parent setter keeps world position, so the later move under this window leaves
		// the copy right over the original.
		_upgradeBtnCopy.parent = upgradeBtn.parent;
		_upgradeBtnCopy.localPosition = upgradeBtn.localPosition;
		_upgradeBtnCopy.localRotation = upgradeBtn.localRotation;
		_upgradeBtnCopy.localScale = upgradeBtn.localScale;
		_upgradeBtnCopy.parent = base.transform;
		_first.transform.parent.gameObject.SetActive(false);
		_second.SetActive(true);
		// Clicks on the copy run the real upgrade on the upgrade window while this overlay covers
		// the original.
		UIEventListener.Get(_upgradeBtnCopy.gameObject).onClick = delegate
		{
			UIMilitaryUpgrade upgradeWindow = (UIMilitaryUpgrade)UIManager.GetInstance().GetGameWindow(WindowID.WindowID_MilitaryUpgrade);
			upgradeWindow.UpgradeMilitary();
		};
	}

	public void ThirdStep()
	{
		_second.SetActive(false);
		_thirdBtn.transform.parent.gameObject.SetActive(true);
		UnityEngine.Object.DestroyObject(_upgradeBtnCopy.gameObject);
	}

	private void FourStep()
	{
		UIManager.GetInstance().HideWindow(base.windowID);
	}

	private void FiveStep()
	{
	}
}
