/// <summary>
/// Guides unit selection over a clone of the scene's unit list. Only the clone's first two items
/// respond. Item 0 selects its unit and closes the window at once. Item 1 selects its unit, adds a
/// copy of the description label and shows the third panel. The panel buttons step on from first to
/// second and from third to four, and the third button also removes the label copy.
/// </summary>
public class UIGuidance4 : UIBaseWindow
{
	private UnityEngine.Transform militoryListCopy;

	private UnityEngine.Transform labelCopy;

	private UnityEngine.Transform selectUI;

	private UnityEngine.GameObject firstObj;

	private UnityEngine.GameObject secondObj;

	private UnityEngine.GameObject thirdObj;

	private UnityEngine.GameObject firstBtn;

	private UnityEngine.GameObject thirdBtn;

	private UnityEngine.GameObject fourObj;

	public override void InitWindowOnAwake()
	{
		base.windowID = WindowID.WindowID_Guidance4;
		base.InitWindowOnAwake();
		InitWindowData();
		selectUI = GameUtility.FindDeepChild(base.gameObject, "BottomLeft/SelectUI");
		firstObj = GameUtility.FindDeepChild(base.gameObject, "BottomLeft/First").gameObject;
		secondObj = GameUtility.FindDeepChild(base.gameObject, "BottomLeft/Second").gameObject;
		thirdObj = GameUtility.FindDeepChild(base.gameObject, "BottomLeft/Third").gameObject;
		firstBtn = GameUtility.FindDeepChild(base.gameObject, "BottomLeft/First/Button").gameObject;
		thirdBtn = GameUtility.FindDeepChild(base.gameObject, "BottomLeft/Third/Button").gameObject;
		fourObj = GameUtility.FindDeepChild(base.gameObject, "BottomLeft/Four").gameObject;
		UIEventListener.Get(firstBtn).onClick = delegate
		{
			secondObj.SetActive(true);
			firstObj.SetActive(false);
		};
		UIEventListener.Get(thirdBtn).onClick = delegate
		{
			thirdObj.SetActive(false);
			fourObj.SetActive(true);
			// The third panel is only turned on by SecondStep after the label copy exists, so this
			// button always has a copy to destroy.
			UnityEngine.Object.DestroyObject(labelCopy.gameObject);
		};
	}

	public override void InitWindowData()
	{
		base.InitWindowData();
		base.windowData.windowType = UIWindowType.Fixed;
		base.windowData.showMode = UIWindowShowMode.DoNothing;
		base.windowData.colliderMode = UIWindowColliderMode.WithBg;
	}

	public override void ShowWindow(object data = null)
	{
		base.ShowWindow(data);
		UnityEngine.Transform militoryList = UnityEngine.GameObject.Find("BottomLeft/SelectUI/MilitoryList").transform;
		militoryListCopy = UnityEngine.Object.Instantiate(militoryList) as UnityEngine.Transform;
		militoryListCopy.parent = selectUI;
		militoryListCopy.localPosition = militoryList.localPosition;
		militoryListCopy.localRotation = militoryList.localRotation;
		militoryListCopy.localScale = militoryList.localScale;
		// Stops after index 1, so only the first two clones get listeners. Their ids come from the
		// original list's AttackSelect components.
		for (int i = 0; i < militoryListCopy.childCount; i++)
		{
			// Later items are still copied but stay unwired.
			if (i > 1)
			{
				break;
			}
			UnityEngine.Transform child = militoryListCopy.GetChild(i);
			AttackSelect attackSelect = militoryList.GetChild(i).gameObject.GetComponent<AttackSelect>();
			UIBtnListener listener = UIBtnListener.Get(child.gameObject);
			if (i == 0)
			{
				listener.SetClickListener(FourStep, attackSelect.GetId());
			}
			else if (i == 1)
			{
				listener.SetClickListener(SecondStep, attackSelect.GetId());
			}
		}
		firstObj.SetActive(true);
		secondObj.SetActive(false);
		thirdObj.SetActive(false);
		fourObj.SetActive(false);
	}

	private void SecondStep(UnityEngine.GameObject obj, int param)
	{
		AttackSelect attackSelect = obj.GetComponent<AttackSelect>();
		// Acting only on an unselected item keeps repeated clicks from making more label copies or
		// rerunning the panel change.
		if (!attackSelect.IsSelect())
		{
			BtnClick(obj, param);
			UnityEngine.Transform describe = UnityEngine.GameObject.Find("BottomLeft/SelectUI/describe").transform;
			labelCopy = UnityEngine.Object.Instantiate(describe) as UnityEngine.Transform;
			labelCopy.parent = selectUI;
			labelCopy.localPosition = describe.localPosition;
			labelCopy.localRotation = describe.localRotation;
			labelCopy.localScale = describe.localScale;
			thirdObj.SetActive(true);
			secondObj.SetActive(false);
		}
	}

	/// <summary>
	/// Can be reached from any panel, since item 0 is wired regardless of progress.
	/// </summary>
	private void FourStep(UnityEngine.GameObject obj, int param)
	{
		BtnClick(obj, param);
		UIManager.GetInstance().HideWindow(WindowID.WindowID_Guidance4);
	}

	private void BtnClick(UnityEngine.GameObject obj, int param)
	{
		AttackSelect attackSelect = obj.GetComponent<AttackSelect>();
		attackSelect.Selected(true);
		UIGame gameWindow = (UIGame)UIManager.GetInstance().GetGameWindow(WindowID.WindowID_Game);
		// The selection is applied both to the clone's AttackSelect and to the game window's
		// attack selector, so the real game state follows the guided click.
		gameWindow._attackItemSelect.BtnClick(obj, param);
		gameWindow._attackItemSelect.SelectItem(param);
	}

	public override void HideWindow(System.Action action = null)
	{
		base.HideWindow(action);
		// Only the list copy is removed here. The label copy is removed by the third button.
		UnityEngine.Object.DestroyObject(militoryListCopy.gameObject);
	}
}
