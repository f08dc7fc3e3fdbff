/*
 * A tutorial that teaches picking attacks in the selection list. Clicking First clones the scene's
 * MilitoryList under SelectUI and wires its first three entries: entry 2 to ThirdStep, entry 1 to
 * FourStep and entry 0 to FiveStep. The step field enforces the order: ThirdStep sets 2 and shows
 * a cloned description and the Third hint, the Third button sets 3, FourStep needs 3 and sets 4,
 * and FiveStep needs 4 and then closes the window. Each pick is forwarded to the game window's
 * selection list.
 */
using UnityEngine;

public class UIGuidance8 : UIBaseWindow
{
	private Transform militoryListCopy;
	private Transform labelCopy;
	private Transform selectUI;
	private GameObject firstObj;
	private GameObject secondObj;
	private GameObject thirdObj;
	private GameObject fourObj;
	private GameObject fiveObj;
	private GameObject firstBtn;
	private GameObject thirdBtn;
	/// <summary>
	/// 1 on show, 2 after ThirdStep, 3 after the Third button and 4 after FourStep; FiveStep leaves
	/// it unchanged.
	/// </summary>
	private int step = 1;
	
	public UIGuidance8() : base(){}
	
	public override void InitWindowOnAwake()
	{
		windowID = WindowID.WindowID_Guidance8;
		base.InitWindowOnAwake();
		InitWindowData();

		selectUI = GameUtility.FindDeepChild(gameObject, "BottomLeft/SelectUI");
		firstObj = GameUtility.FindDeepChild(gameObject, "Center/First").gameObject;
		secondObj = GameUtility.FindDeepChild(gameObject, "BottomLeft/Second").gameObject;
		thirdObj = GameUtility.FindDeepChild(gameObject, "BottomLeft/Third").gameObject;
		fourObj = GameUtility.FindDeepChild(gameObject, "BottomLeft/Four").gameObject;
		fiveObj = GameUtility.FindDeepChild(gameObject, "BottomLeft/Five").gameObject;

		firstBtn = GameUtility.FindDeepChild(gameObject, "Center/First/Button").gameObject;
		thirdBtn = GameUtility.FindDeepChild(gameObject, "BottomLeft/Third/Button").gameObject;

		UIEventListener.Get(firstBtn).onClick = (a) => {
			firstObj.SetActive(false);
			secondObj.SetActive(true);
			SecondStep();
		};

		UIEventListener.Get(thirdBtn).onClick = (a) => {
			thirdObj.SetActive(false);
			fourObj.SetActive(true);
			step = 3;
		};
	}
	
	public override void InitWindowData()
	{
		base.InitWindowData();
		windowData.windowType = UIWindowType.Fixed;
		windowData.showMode = UIWindowShowMode.DoNothing;
		windowData.colliderMode = UIWindowColliderMode.WithBg;
	}
	
	public override void ShowWindow(object data=null)
	{
		base.ShowWindow(data);
		firstObj.SetActive(true);
		secondObj.SetActive(false);
		thirdObj.SetActive(false);
		fourObj.SetActive(false);
		fiveObj.SetActive(false);
		step = 1;
	}

	void SecondStep()
	{
		// GameObject.Find ignores inactive objects, so the selection list must be active in the
		// scene when First is clicked.
		Transform militoryList = GameObject.Find("BottomLeft/SelectUI/MilitoryList").transform;
		militoryListCopy = Instantiate(militoryList) as Transform;
		// The copy goes straight under SelectUI, so the local values copied next are relative to
		// SelectUI.
		militoryListCopy.parent = selectUI;
		
		militoryListCopy.localPosition = militoryList.localPosition;
		militoryListCopy.localRotation = militoryList.localRotation;
		militoryListCopy.localScale = militoryList.localScale;

		for (int i = 0; i < militoryListCopy.childCount; ++i)
		{
			// Only the first three entries get tutorial listeners; the remaining copied entries
			// get none.
			if (i > 2) {
				break;
			}

			var copyChild = militoryListCopy.GetChild(i);
			// The id comes from the matching original entry, not from the copy.
			var attackSelect = militoryList.GetChild(i).gameObject.GetComponent<AttackSelect>();
			var listener = UIBtnListener.Get(copyChild.gameObject);
			// The order runs backwards: the third entry is picked first and the first entry last.
			if (i == 0)
			{
				listener.SetClickListener(FiveStep, attackSelect.GetId());
			}
			else if (i == 1)
			{
				listener.SetClickListener(FourStep, attackSelect.GetId());
			}
			else if (i == 2)
			{
				listener.SetClickListener(ThirdStep, attackSelect.GetId());
			}
		}
	}
	
	void ThirdStep(GameObject obj, int param)
	{
		var attackSelect = obj.GetComponent<AttackSelect>();
		// ThirdStep has no step check; IsSelect only stops it from acting twice on an already
		// selected entry.
		if (attackSelect.IsSelect())
		{
			return;
		}
		step = 2;
		BtnClick(obj, param);
		
		Transform describe = GameObject.Find("BottomLeft/SelectUI/describe").transform;
		// labelCopy lives until FourStep destroys it.
		labelCopy = Instantiate(describe) as Transform;
		labelCopy.parent = selectUI;
		
		labelCopy.localPosition = describe.localPosition;
		labelCopy.localRotation = describe.localRotation;
		labelCopy.localScale = describe.localScale;

		thirdObj.SetActive(true);
		secondObj.SetActive(false);
	}
	
	void BtnClick(GameObject obj, int param)
	{
		var attackSelect = obj.GetComponent<AttackSelect>();
		attackSelect.Selected(true);
		var game = (UIManager.GetInstance().GetGameWindow(WindowID.WindowID_Game)) as UIGame;
		game._attackItemSelect.BtnClick(obj, param);
		// The game's selection list receives the same id through both BtnClick and SelectItem.
		game._attackItemSelect.SelectItem(param);
	}
	
	void FourStep(GameObject obj, int param)
	{
		// Ignored until the Third button has set step 3.
		if (step != 3)
		{
			return;
		}
		var attackSelect = obj.GetComponent<AttackSelect>();
		if (attackSelect.IsSelect())
		{
			return;
		}

		step = 4;
		BtnClick(obj, param);
		fourObj.SetActive(false);
		fiveObj.SetActive(true);
		// Step 3 is reached only through the Third hint that ThirdStep shows, so labelCopy was
		// created by then.
		DestroyObject(labelCopy.gameObject);
	}
	
	void FiveStep(GameObject obj, int param)
	{
		if (step != 4) {
			return;
		}

		BtnClick(obj, param);

        UIManager.GetInstance().HideWindow(WindowID.WindowID_Guidance8);
	}
	
	public override void HideWindow(System.Action action=null)
	{
		base.HideWindow(action);
		// Only the list copy from SecondStep is destroyed here; labelCopy has already gone in
		// FourStep.
		DestroyObject(militoryListCopy.gameObject);
	}
}
