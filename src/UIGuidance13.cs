/// <summary>
/// Runs a two-step guide over level selection. ShowWindow runs FirstStep, which copies the JinZhan
/// level button into this window and forwards clicks on it to the activity window. The public
/// SecondStep destroys that copy and does the same for the first difficulty item. Clicking that
/// item ends the guide and stores ActivityGuidance as 1 in PlayerPrefs.
/// </summary>
public class UIGuidance13 : UIBaseWindow
{
	private UnityEngine.GameObject _first;

	private UnityEngine.GameObject _second;

	private UnityEngine.Transform _typeCopy;

	private UnityEngine.Transform _difficultCopy;

	public override void InitWindowOnAwake()
	{
		base.InitWindowOnAwake();
		base.windowID = WindowID.WindowID_Guidance13;
		InitWindowData();
		_first = GameUtility.FindDeepChild(base.gameObject, "first").gameObject;
		_second = GameUtility.FindDeepChild(base.gameObject, "second").gameObject;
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
		FirstStep();
	}

	private void FirstStep()
	{
		UnityEngine.Transform jinZhan = UnityEngine.GameObject.Find("SelectLevel/JinZhan").transform;
		_typeCopy = UnityEngine.Object.Instantiate(jinZhan) as UnityEngine.Transform;
		// Setting the original's parent before copying local values, and relying on the parent
		// setter keeping world position, places the copy over the original once it moves under
		// this window.
		_typeCopy.parent = jinZhan.parent;
		_typeCopy.localPosition = jinZhan.localPosition;
		_typeCopy.localRotation = jinZhan.localRotation;
		_typeCopy.localScale = jinZhan.localScale;
		_typeCopy.parent = base.transform;
		_first.SetActive(true);
		_second.SetActive(false);
		UIBtnListener listener = UIBtnListener.Get(_typeCopy.gameObject);
		// The parameter 0 is ignored by BtnClick.
		listener.SetClickListener(BtnClick, 0);
	}

	private void BtnClick(UnityEngine.GameObject gameObj, int param)
	{
		UIActivity activity = (UIActivity)UIManager.GetInstance().GetGameWindow(WindowID.WindowID_Activity);
		activity.ClickJinZhan();
	}

	public void SecondStep()
	{
		_first.SetActive(false);
		_second.SetActive(true);
		UnityEngine.Object.DestroyObject(_typeCopy.gameObject);
		UnityEngine.Transform difficultItem = UnityEngine.GameObject.Find("SelectDifficulty/ItemGrid/DiafficultyItem1").transform;
		_difficultCopy = UnityEngine.Object.Instantiate(difficultItem) as UnityEngine.Transform;
		_difficultCopy.parent = difficultItem.parent;
		_difficultCopy.localPosition = difficultItem.localPosition;
		_difficultCopy.localRotation = difficultItem.localRotation;
		_difficultCopy.localScale = difficultItem.localScale;
		_difficultCopy.parent = base.transform;
		// The clone is re-initialised with the original's level type and difficulty id, so it
		// describes the same entry.
		_difficultCopy.GetComponent<DifficultItem>().Init(difficultItem.GetComponent<DifficultItem>().LevelType, difficultItem.GetComponent<DifficultItem>().DifficultID);
		UIEventListener.Get(_difficultCopy.gameObject).onClick = delegate
		{
			// Destroying the copy before hiding matters, because HideWindow here does not remove
			// it.
			UnityEngine.Object.DestroyObject(_difficultCopy.gameObject);
			UIManager.GetInstance().HideWindow(windowID);
			UnityEngine.PlayerPrefs.SetInt("ActivityGuidance", 1);
		};
	}
}
