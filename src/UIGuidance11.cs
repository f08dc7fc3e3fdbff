/// <summary>
/// Overlay that shows a copy of the unit list. Only the unit that NewMilitary points at gets a
/// click handler.
/// </summary>
public class UIGuidance11 : UIBaseWindow
{
	private UnityEngine.Transform selectUI;

	private UnityEngine.Transform militoryListCopy;

	private UnityEngine.Transform labelCopy;

	private UnityEngine.Transform first;

	private UnityEngine.GameObject secondBtn;

	public override void InitWindowOnAwake()
	{
		base.windowID = WindowID.WindowID_Guidance11;
		base.InitWindowOnAwake();
		InitWindowData();
		selectUI = GameUtility.FindDeepChild(base.gameObject, "BottomLeft/SelectUI");
		first = GameUtility.FindDeepChild(base.gameObject, "BottomLeft/First");
		secondBtn = GameUtility.FindDeepChild(base.gameObject, "BottomLeft/Second/Button").gameObject;
		UIEventListener.Get(secondBtn).onClick = delegate
		{
			UIManager.GetInstance().HideWindow(WindowID.WindowID_Guidance11);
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
		UnityEngine.Transform transform = UnityEngine.GameObject.Find("BottomLeft/SelectUI/MilitoryList").transform;
		militoryListCopy = UnityEngine.Object.Instantiate(transform) as UnityEngine.Transform;
		militoryListCopy.parent = selectUI;
		militoryListCopy.localPosition = transform.localPosition;
		militoryListCopy.localRotation = transform.localRotation;
		militoryListCopy.localScale = transform.localScale;
		// Instantiate copies the list's components, but each item's id is copied across
		// explicitly. The loop assumes the live list has at least as many children as the copy.
		for (int i = 0; i < militoryListCopy.childCount; i++)
		{
			UnityEngine.Transform child = militoryListCopy.GetChild(i);
			int id = transform.GetChild(i).gameObject.GetComponent<AttackSelect>().GetId();
			child.gameObject.GetComponent<AttackSelect>().SetId(id);
		}
		first.gameObject.SetActive(value: true);
		secondBtn.transform.parent.gameObject.SetActive(value: false);
	}

	private void BtnClick(UnityEngine.GameObject obj, int param)
	{
		AttackSelect component = obj.GetComponent<AttackSelect>();
		component.Selected(selected: true);
		UIGame uIGame = (UIGame)UIManager.GetInstance().GetGameWindow(WindowID.WindowID_Game);
		// The selection is forwarded to the real game screen, so the battle state changes just as
		// it would from a real tap.
		uIGame._attackItemSelect.BtnClick(obj, param);
		uIGame._attackItemSelect.SelectItem(param);
		// Each call replaces the copy of the label that HideWindow destroys.
		if (labelCopy != null)
			UnityEngine.Object.DestroyObject(labelCopy.gameObject);
		UnityEngine.Transform transform = UnityEngine.GameObject.Find("BottomLeft/SelectUI/describe").transform;
		labelCopy = UnityEngine.Object.Instantiate(transform) as UnityEngine.Transform;
		labelCopy.parent = selectUI;
		labelCopy.localPosition = transform.localPosition;
		labelCopy.localRotation = transform.localRotation;
		labelCopy.localScale = transform.localScale;
		first.gameObject.SetActive(value: false);
		secondBtn.transform.parent.gameObject.SetActive(value: true);
	}

	/// <summary>
	/// Works out the grid cell of the item with the given id and moves the hint there. It assumes a
	/// left-to-right layout that wraps after maxPerLine items. Example: with maxPerLine 3, the
	/// fifth item sits at (cellWidth*1, -cellHeight*1).
	/// </summary>
	public void NewMilitary(int id)
	{
		UIGrid component = militoryListCopy.gameObject.GetComponent<UIGrid>();
		int num = 0;
		int num2 = 0;
		for (int i = 0; i < militoryListCopy.childCount; i++)
		{
			UnityEngine.Transform child = militoryListCopy.GetChild(i);
			UnityEngine.Vector3 localPosition = new UnityEngine.Vector3(component.cellWidth * (float)num, (0f - component.cellHeight) * (float)num2, 0f);
			AttackSelect component2 = child.gameObject.GetComponent<AttackSelect>();
			if (component2.GetId() == id)
			{
				first.localPosition = localPosition;
				UIBtnListener uIBtnListener = UIBtnListener.Get(child.gameObject);
				uIBtnListener.SetClickListener(BtnClick, component2.GetId());
				break;
			}
			// A maxPerLine of 0 or less means a single unbroken row.
			if (++num >= component.maxPerLine && component.maxPerLine > 0)
			{
				num = 0;
				num2++;
			}
		}
	}

	public override void HideWindow(System.Action action = null)
	{
		base.HideWindow(action);
		UnityEngine.Object.DestroyObject(militoryListCopy.gameObject);
		// labelCopy only exists after an item has been clicked.
		if (labelCopy != null)
			UnityEngine.Object.DestroyObject(labelCopy.gameObject);
	}
}
