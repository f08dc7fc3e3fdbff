/// <summary>
/// Guides the first unit placement. ShowWindow clones the first attack item into this window and
/// hooks its tooltip and release callbacks. Opening the tooltip hides the first panel, and
/// releasing it shows the second button. That button spawns a unit of the current attack id at a
/// fixed position, and the window closes on the fourth press.
/// </summary>
public class UIGuidance2 : UIBaseWindow
{
	private UnityEngine.GameObject _btnSecond;

	private UnityEngine.Transform _militaryCopy;

	private UnityEngine.GameObject _objFirst;

	private int _clickCount;

	public override void InitWindowOnAwake()
	{
		base.InitWindowOnAwake();
		base.windowID = WindowID.WindowID_Guidance2;
		InitWindowData();
		_btnSecond = GameUtility.FindDeepChild(base.gameObject, "Center/second/Button").gameObject;
		// The second panel starts hidden until a tooltip is released. ShowWindow hides it again on
		// each show.
		_btnSecond.transform.parent.gameObject.SetActive(false);
		UIEventListener.Get(_btnSecond).onClick = delegate
		{
			int attackID = ModelBattlefield.Instance.AttackID;
			// Each press spawns the unit first, so the press that closes the window still creates
			// one.
			ModelBattlefield.Instance.modelMilitary.CreateMilitary(attackID, new UnityEngine.Vector3(51f, 14f, 0f));
			// _clickCount resets to 0 on each show. Presses 1 to 3 give counts of 3 or less, and
			// press 4 reaches 4 and hides, so four units are created.
			if (++_clickCount > 3)
			{
				UIManager.GetInstance().HideWindow(WindowID.WindowID_Guidance2);
			}
		};
		_objFirst = GameUtility.FindDeepChild(base.gameObject, "BottomLeft/first").gameObject;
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
		_btnSecond.transform.parent.gameObject.SetActive(false);
		_objFirst.SetActive(true);
		GameUtility.FindDeepChild(base.gameObject, "BottomLeft/first/head").gameObject.SetActive(true);
		UnityEngine.Transform item1 = UnityEngine.GameObject.Find("BottomLeft/AttackItem/Table/Item1").transform;
		_militaryCopy = UnityEngine.Object.Instantiate(item1) as UnityEngine.Transform;
		_militaryCopy.parent = item1.parent;
		_militaryCopy.localPosition = item1.localPosition;
		_militaryCopy.localRotation = item1.localRotation;
		_militaryCopy.localScale = item1.localScale;
		_militaryCopy.parent = base.transform;
		AttackItem attackItem = item1.gameObject.GetComponent<AttackItem>();
		// The clone is re-initialised from the original's id, count and icon so it shows the same
		// entry.
		_militaryCopy.gameObject.GetComponent<AttackItem>().Init(attackItem.GetId(), attackItem.GetCount(), attackItem.GetIcon(), true);
		_militaryCopy.gameObject.GetComponent<AttackItem>().AddTooltipAc(ShowTooltip);
		_militaryCopy.gameObject.GetComponent<AttackItem>().AddReleaseAc(ReleaseTooltip);
		_clickCount = 0;
	}

	public override void HideWindow(System.Action action = null)
	{
		base.HideWindow(action);
		// Removes the clone made by ShowWindow, which must have run before any hide.
		UnityEngine.Object.DestroyObject(_militaryCopy.gameObject);
	}

	private void ShowTooltip()
	{
		_objFirst.SetActive(false);
	}

	private void ReleaseTooltip(int id)
	{
		_btnSecond.transform.parent.gameObject.SetActive(true);
	}
}
