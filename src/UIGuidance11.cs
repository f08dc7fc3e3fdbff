/// <summary>
/// Guides the player through picking a unit. ShowWindow clones the scene's unit list into SelectUI
/// and copies each item's id onto its clone. NewMilitary then finds the clone with a given id,
/// moves the pointer panel to it and wires its click to BtnClick. BtnClick forwards the selection
/// to the game window, adds a copy of the description label and swaps in the closing panel. The
/// clones are destroyed on hide, so NewMilitary must come after ShowWindow.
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
		UnityEngine.Transform militoryList = UnityEngine.GameObject.Find("BottomLeft/SelectUI/MilitoryList").transform;
		militoryListCopy = UnityEngine.Object.Instantiate(militoryList) as UnityEngine.Transform;
		militoryListCopy.parent = selectUI;
		militoryListCopy.localPosition = militoryList.localPosition;
		militoryListCopy.localRotation = militoryList.localRotation;
		militoryListCopy.localScale = militoryList.localScale;
		// Clone and original are walked by the same child index, so they must have the same child
		// count and order.
		for (int i = 0; i < militoryListCopy.childCount; i++)
		{
			UnityEngine.Transform child = militoryListCopy.GetChild(i);
			int id = militoryList.GetChild(i).gameObject.GetComponent<AttackSelect>().GetId();
			child.gameObject.GetComponent<AttackSelect>().SetId(id);
		}
		first.gameObject.SetActive(true);
		secondBtn.transform.parent.gameObject.SetActive(false);
	}

	private void BtnClick(UnityEngine.GameObject obj, int param)
	{
		AttackSelect attackSelect = obj.GetComponent<AttackSelect>();
		attackSelect.Selected(true);
		UIGame gameWindow = (UIGame)UIManager.GetInstance().GetGameWindow(WindowID.WindowID_Game);
		gameWindow._attackItemSelect.BtnClick(obj, param);
		gameWindow._attackItemSelect.SelectItem(param);
		// Each call replaces the copy of the label that HideWindow destroys.
		if (labelCopy != null)
			UnityEngine.Object.DestroyObject(labelCopy.gameObject);
		UnityEngine.Transform describe = UnityEngine.GameObject.Find("BottomLeft/SelectUI/describe").transform;
		labelCopy = UnityEngine.Object.Instantiate(describe) as UnityEngine.Transform;
		labelCopy.parent = selectUI;
		labelCopy.localPosition = describe.localPosition;
		labelCopy.localRotation = describe.localRotation;
		labelCopy.localScale = describe.localScale;
		first.gameObject.SetActive(false);
		secondBtn.transform.parent.gameObject.SetActive(true);
	}

	public void NewMilitary(int id)
	{
		// Each item's offset is rebuilt from the grid's cell size, filling left to right and
		// wrapping after maxPerLine. For example, with maxPerLine 3, cellWidth 100 and cellHeight
		// 120, index 4 is column 1, row 1, giving (100, -120, 0).
		UIGrid grid = militoryListCopy.gameObject.GetComponent<UIGrid>();
		int column = 0;
		int row = 0;
		for (int i = 0; i < militoryListCopy.childCount; i++)
		{
			UnityEngine.Transform child = militoryListCopy.GetChild(i);
			UnityEngine.Vector3 localPosition = new UnityEngine.Vector3(grid.cellWidth * column, -grid.cellHeight * row, 0f);
			AttackSelect attackSelect = child.gameObject.GetComponent<AttackSelect>();
			// Only the first match is wired and placed. If no child has the id, the pointer stays
			// put and no click is hooked.
			if (attackSelect.GetId() == id)
			{
				first.localPosition = localPosition;
				UIBtnListener listener = UIBtnListener.Get(child.gameObject);
				listener.SetClickListener(BtnClick, attackSelect.GetId());
				break;
			}
			// A maxPerLine of 0 or less never wraps, so every item stays in row 0.
			if (++column >= grid.maxPerLine && grid.maxPerLine > 0)
			{
				column = 0;
				row++;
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
