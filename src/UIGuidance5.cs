/*
 * A tutorial overlay that walks the player through placing attacks. ShowWindow clones the scene's
 * "missile1" attack item onto this window; releasing that copy after its tooltip has shown selects
 * the item in the game window and reveals the First button. _step runs from 1 to 5: First-button
 * clicks spawn a military at a fixed point, and the fourth click moves to step 2; ShowThird
 * reveals the Second, Third or Four button for steps 2, 3 and 4, and each of those spawns once and
 * advances the step. A failed spawn, or the Four click, hides the window.
 */
using UnityEngine;

public class UIGuidance5 : UIBaseWindow
{
    private GameObject _btnCenter;
    private Transform _missileCopy;
	private GameObject _bottomLeft;
	private GameObject _btnThird;
	private GameObject _btnFour;
	private GameObject _btnFirst;
	/// <summary>
	/// Stays 1 while the missile copy and First button are in use; 2 to 4 choose which button
	/// ShowThird reveals; 5 after the last spawn.
	/// </summary>
	private int _step = 1;
	/// <summary>
	/// Counts First-button clicks since ShowWindow; the fourth click passes the &gt; 3 test, hides
	/// that button and sets step 2.
	/// </summary>
	private int _clickCount;

	public UIGuidance5() : base(){}
	
	public override void InitWindowOnAwake()
	{
		windowID = WindowID.WindowID_Guidance5;
		base.InitWindowOnAwake();
		InitWindowData();

		_btnCenter = GameUtility.FindDeepChild(gameObject, "Center/Second/Button").gameObject;
		_bottomLeft = GameUtility.FindDeepChild(gameObject, "BottomLeft").gameObject;
		_btnThird = GameUtility.FindDeepChild(gameObject, "Center/Third/Button").gameObject;
		_btnFour = GameUtility.FindDeepChild(gameObject, "Center/Four/Button").gameObject;
		_btnFirst = GameUtility.FindDeepChild(gameObject, "Center/First/Button").gameObject;

		UIEventListener.Get(_btnFirst).onClick = (a) => {
			// After the first click destroys the copy, Unity's overloaded null check makes later
			// clicks skip this.
			if (_missileCopy) {
				DestroyObject(_missileCopy.gameObject);
			}

			if (++_clickCount > 3) {
				_btnFirst.transform.parent.gameObject.SetActive(false);
				_step = 2;
			}

			var id = ModelBattlefield.Instance.AttackID;
			// If CreateMilitary reports failure, the guide closes at once instead of waiting on a
			// step.
			if (!ModelBattlefield.Instance.modelMilitary.CreateMilitary(id, new Vector3(39, 7, 0)))
			{
				UIManager.GetInstance().HideWindow(windowID);
			}
		};
		
		UIEventListener.Get(_btnCenter).onClick = (o) =>  {
			_step = 3;
			_btnCenter.transform.parent.gameObject.SetActive(false);
			
			var id = ModelBattlefield.Instance.AttackID;
			if (!ModelBattlefield.Instance.modelMilitary.CreateMilitary(id, new Vector3(27.2f, 32, 0)))
			{
				UIManager.GetInstance().HideWindow(windowID);
			}
		};
		
		UIEventListener.Get(_btnThird).onClick = (a) => {
			_step = 4;
			_btnThird.transform.parent.gameObject.SetActive(false);
			
			var id = ModelBattlefield.Instance.AttackID;
			if (!ModelBattlefield.Instance.modelMilitary.CreateMilitary(id, new Vector3(39, 7, 0)))
			{
				UIManager.GetInstance().HideWindow(windowID);	
			}
		};
		
		UIEventListener.Get(_btnFour).onClick = (a) => {
			_step = 5;
			var id = ModelBattlefield.Instance.AttackID;
			// The result is not checked here, so the window hides whether or not the spawn
			// succeeded.
			ModelBattlefield.Instance.modelMilitary.CreateMilitary(id, new Vector3(56, 12, 0));
            UIManager.GetInstance().HideWindow(WindowID.WindowID_Guidance5);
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
		// Reset on every showing, so a reopened guide starts at step 1 with no clicks counted.
		_step = 1;
		_clickCount = 0;
		base.ShowWindow(data);
		_bottomLeft.SetActive(true);
		_btnFirst.transform.parent.gameObject.SetActive(false);

		_btnCenter.transform.parent.gameObject.SetActive(false);
		_btnThird.transform.parent.gameObject.SetActive(false);
		_btnFour.transform.parent.gameObject.SetActive(false);

		// GameObject.Find only sees active objects, so the game's attack bar must be showing; a
		// null result makes .transform throw.
		Transform missile1 = GameObject.Find("BottomLeft/AttackItem/Table/missile1").transform;
		_missileCopy = Instantiate(missile1) as Transform;
		// The copy sits under the original's parent while the local values are copied, so they
		// match. It then moves under this window, and Unity keeps its world position when the
		// parent changes.
		_missileCopy.parent = missile1.parent;
		_missileCopy.localPosition = missile1.localPosition;
		_missileCopy.localRotation = missile1.localRotation;
		_missileCopy.localScale = missile1.localScale;
		_missileCopy.parent = transform;

		var attackItem = missile1.gameObject.GetComponent<AttackItem>();
		_missileCopy.gameObject.GetComponent<AttackItem>().Init(attackItem.GetId(), attackItem.GetCount(), attackItem.GetIcon(), false);
		_missileCopy.gameObject.GetComponent<AttackItem>().AddTooltipAc(ShowTooltip);
		_missileCopy.gameObject.GetComponent<AttackItem>().AddReleaseAc(ReleaseTooltip);
	}
	
	void ShowTooltip()
	{
		_bottomLeft.SetActive(false);
	}

	void ReleaseTooltip(int id)
	{
		// Acts only if ShowTooltip ran first and hid BottomLeft; a release with no tooltip before
		// it does nothing.
		if (!_bottomLeft.activeSelf)
		{
			BtnClick(_missileCopy.gameObject, id);
		}
	}

	void BtnClick(GameObject obj, int param)
	{
		// Only step 1 reacts; once the guide has moved on, further releases are ignored.
		if (_step > 1)
		{
			return;
		}

		_btnFirst.transform.parent.gameObject.SetActive(true);
		var attackItem = obj.GetComponent<AttackItem>();
		attackItem.Selected(true);
		var game = (UIManager.GetInstance().GetGameWindow(WindowID.WindowID_Game)) as UIGame;
		// Forwards the id to the game window's own attack table, so the real game state is
		// selected, not just the copy.
		game._attackItemTable.BtnClick(param);
	}

	public void ShowThird()
	{
		// Step 2 shows the Second button held in _btnCenter; any step other than 2 to 4 leaves all
		// buttons hidden.
		if (_step == 2)
		{
			_btnCenter.transform.parent.gameObject.SetActive(true);
		}
		else if (_step == 3)
		{
			_btnThird.transform.parent.gameObject.SetActive(true);
		}
		else if (_step == 4)
		{
			_btnFour.transform.parent.gameObject.SetActive(true);
		}
	}
}
