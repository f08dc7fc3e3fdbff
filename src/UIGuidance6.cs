/*
 * A tutorial overlay: ShowWindow clones the scene's "Item2" attack item onto this window and shows
 * the Third button. Clicking Third selects and then clears the archer tower in the scene and shows
 * the First hint. Clicking the cloned item selects it in the game window and switches to the
 * Second hint, whose button closes the guide. HideWindow destroys the clone, so each showing makes
 * a fresh one.
 */
using UnityEngine;
using Core.MVC;

public class UIGuidance6 : UIBaseWindow
{
	private GameObject _firstObj;
	private GameObject _secondObj;
	private Transform _militaryCopy;
	private GameObject _secondBtn;
	private GameObject _thirdBtn;
	
	public UIGuidance6() : base(){}
	
	public override void InitWindowOnAwake()
	{
		windowID = WindowID.WindowID_Guidance6;
		base.InitWindowOnAwake();
		InitWindowData();
		
		_firstObj = GameUtility.FindDeepChild(gameObject, "BottomLeft/First").gameObject;
		_secondObj = GameUtility.FindDeepChild(gameObject, "Center/Second").gameObject;
		_secondBtn = GameUtility.FindDeepChild(gameObject, "Center/Second/Button").gameObject;
		_thirdBtn = GameUtility.FindDeepChild(gameObject, "Center/Third/Button").gameObject;
		
		UIEventListener.Get(_secondBtn).onClick = (a) => {
			_secondObj.SetActive(false);
            UIManager.GetInstance().HideWindow(WindowID.WindowID_Guidance6);
		};
		
		UIEventListener.Get(_thirdBtn).onClick = (a) => {
			_firstObj.SetActive(true);
			_thirdBtn.transform.parent.gameObject.SetActive(false);

			// Finds the spawned tower by its clone name; with no tower in the scene, only the hint
			// change happens.
			var tower = GameObject.Find("ArcherTower(Clone)");
			if (tower) {
				var viewB = tower.GetComponentInChildren<ViewBlock>();
				IndicatorManager.SelectTower(viewB);
				IndicatorManager.ClearSelectedTower();
			}
		};
	}

	public override void InitWindowData()
	{
		base.InitWindowData();
		windowData.windowType = UIWindowType.Fixed;
		windowData.showMode = UIWindowShowMode.DoNothing;
		windowData.colliderMode = UIWindowColliderMode.Normal;
	}
	
	public override void ShowWindow(object data=null)
	{
		base.ShowWindow(data);
		_firstObj.SetActive(false);
		_secondObj.SetActive(false);
		_thirdBtn.transform.parent.gameObject.SetActive(true);
		
		Transform item2 = GameObject.Find("BottomLeft/AttackItem/Table/Item2").transform;
		_militaryCopy = Instantiate(item2) as Transform;
		// Placed under the original's parent first, so the copied local values line up, then moved
		// under this window, which keeps its world position.
		_militaryCopy.parent = item2.parent;

		_militaryCopy.localPosition = item2.localPosition;
		_militaryCopy.localRotation = item2.localRotation;
		_militaryCopy.localScale = item2.localScale;
		_militaryCopy.parent = transform;
		
		var attackItem = item2.gameObject.GetComponent<AttackItem>();
		
		var listener = UIBtnListener.Get(_militaryCopy.gameObject);
	    // Clicks pass the id read from the original item, not from the copy.
	    listener.SetClickListener(BtnClick, attackItem.GetId());
	}
	
	void BtnClick(GameObject obj, int param)
	{
		_firstObj.SetActive(false);
		_secondObj.SetActive(true);
		var attackItem = obj.GetComponent<AttackItem>();
		attackItem.Selected(true);
		var game = (UIManager.GetInstance().GetGameWindow(WindowID.WindowID_Game)) as UIGame;
		game._attackItemTable.BtnClick(param);
	}
	
	public override void HideWindow(System.Action action=null)
	{
		base.HideWindow(action);
		// Runs after base.HideWindow and expects ShowWindow to have created _militaryCopy.
		DestroyObject(_militaryCopy.gameObject);
	}
}
