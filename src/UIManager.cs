using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes, shows and hides the windows. Each window is made once from its prefab under
/// UserInterface/Prefab/ and put under the root of its window type. A HideOther window hides the
/// others but the fixed ones (the top bar) and remembers them, so that going back shows them
/// again. The back key goes to the top window: its own back logic first, else it closes (a popup)
/// or returns to what it hid.
/// </summary>
public class UIManager : MonoBehaviour
{
	private static UIManager _instance;

	private Dictionary<WindowID, string> _prefabs = new Dictionary<WindowID, string>();

	private Dictionary<WindowID, UIBaseWindow> _allWindows = new Dictionary<WindowID, UIBaseWindow>();

	private List<WindowID> _shownWindows = new List<WindowID>();

	private Stack<BackWindowSequenceData> _backSequence = new Stack<BackWindowSequenceData>();

	private Dictionary<UIWindowType, Transform> _roots = new Dictionary<UIWindowType, Transform>();

	private UILabel _errorMessage;

	public static UIManager GetInstance()
	{
		return _instance;
	}

	void Awake()
	{
		_instance = this;
		DontDestroyOnLoad(gameObject);
		foreach (UIWindowType type in Enum.GetValues(typeof(UIWindowType)))
		{
			GameObject root = new GameObject(type.ToString() + "Root");
			root.layer = gameObject.layer;
			root.transform.SetParent(transform, false);
			_roots[type] = root.transform;
		}
		GameObject error = new GameObject("ErrorMessage");
		error.transform.SetParent(_roots[UIWindowType.PopUp], false);
		_errorMessage = error.AddComponent<UILabel>();
		error.SetActive(false);
		AddPrefabs();
	}

	/// <summary>
	/// The prefab of each window, by its id.
	/// </summary>
	private void AddPrefabs()
	{
		_prefabs.Add(WindowID.WindowID_Loading, "UILoading");
		_prefabs.Add(WindowID.WindowID_Level, "UILevelWindow");
		_prefabs.Add(WindowID.WindowID_Game, "UIGame");
		_prefabs.Add(WindowID.WindowID_Pause, "UIPause");
		_prefabs.Add(WindowID.WindowID_MainMenu, "UIMainMenu");
		_prefabs.Add(WindowID.WindowID_TopBar, "UITopbar");
		_prefabs.Add(WindowID.WindowID_MessageBox, "UIMessageBox");
		_prefabs.Add(WindowID.WindowID_Shop, "UIShop");
		_prefabs.Add(WindowID.WindowID_Set, "UISet");
		_prefabs.Add(WindowID.WindowID_StaminaExchange, "UIExchangeStamina");
		_prefabs.Add(WindowID.WindowID_LevelLock, "UILevelLock");
		_prefabs.Add(WindowID.WindowID_Service, "UIService");
		_prefabs.Add(WindowID.WindowID_Result, "UIResult");
		_prefabs.Add(WindowID.WindowID_Unlock, "UIUnlock");
		_prefabs.Add(WindowID.WindowID_VipPanel, "UIVipPanel");
		_prefabs.Add(WindowID.WindowID_MilitaryUpgrade, "UIMilitaryUpgrade");
		_prefabs.Add(WindowID.WindowID_DiamondExchange, "UIDiamondExchange");
		_prefabs.Add(WindowID.WindowID_MoneyExchange, "UIMoneyExchange");
		_prefabs.Add(WindowID.WindowID_FirstRecharge, "UIFirstRecharge");
		_prefabs.Add(WindowID.WindowID_Lottery, "UILottery");
		_prefabs.Add(WindowID.WindowID_UIShowPrizes, "UIShowPrizes");
		_prefabs.Add(WindowID.WindowID_Activity, "UIActivity");
		_prefabs.Add(WindowID.WindowID_ActivityResult, "UIActivityResult");
		_prefabs.Add(WindowID.WindowID_Preview, "UIPreview");
		_prefabs.Add(WindowID.WindowID_PreviewEnd, "UIPreviewEnd");
		_prefabs.Add(WindowID.WindowID_Guidance1, "Guidance1");
		_prefabs.Add(WindowID.WindowID_Guidance2, "UIGuidance2");
		_prefabs.Add(WindowID.WindowID_Guidance3, "UIGuidance3");
		_prefabs.Add(WindowID.WindowID_Guidance4, "UIGuidance4");
		_prefabs.Add(WindowID.WindowID_Guidance5, "UIGuidance5");
		_prefabs.Add(WindowID.WindowID_Guidance6, "UIGuidance6");
		_prefabs.Add(WindowID.WindowID_Guidance7, "UIGuidance7");
		_prefabs.Add(WindowID.WindowID_Guidance8, "UIGuidance8");
		_prefabs.Add(WindowID.WindowID_Guidance9, "UIGuidance9");
		_prefabs.Add(WindowID.WindowID_Guidance10, "UIGuidance10");
		_prefabs.Add(WindowID.WindowID_Guidance11, "UIGuidance11");
		_prefabs.Add(WindowID.WindowID_Guidance12, "UIGridance12");
		_prefabs.Add(WindowID.WindowID_Guidance13, "UIGuidance13");
		_prefabs.Add(WindowID.WindowID_Guidance14, "UIGuidance14");
		_prefabs.Add(WindowID.WindowID_Guidance15, "UIGuidance15");
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			ReturnWindow();
		}
	}

	public Transform GetTargetRoot(UIWindowType type)
	{
		return _roots[type];
	}

	public UIBaseWindow ShowWindow(WindowID id, ShowWindowData data = null)
	{
		UIBaseWindow window = GetOrCreateWindow(id);
		if (window == null)
		{
			return null;
		}
		if (data != null && data.forceClearBackSeqData)
		{
			_backSequence.Clear();
		}
		if (window.windowData.showMode == UIWindowShowMode.HideOther)
		{
			BackWindowSequenceData back = new BackWindowSequenceData();
			back.hideTargetWindow = window;
			back.backShowTargets = new List<WindowID>();
			foreach (WindowID shown in _shownWindows.ToArray())
			{
				if (shown != id && _allWindows[shown].windowData.windowType != UIWindowType.Fixed)
				{
					back.backShowTargets.Add(shown);
					HideWindow(shown);
				}
			}
			if (back.backShowTargets.Count > 0)
			{
				_backSequence.Push(back);
			}
		}
		if (data != null && data.forceResetWindow && window is IWindowAnimation)
		{
			((IWindowAnimation)window).ResetAnimation();
		}
		_shownWindows.Remove(id);
		_shownWindows.Add(id);
		window.ShowWindow(data == null ? null : data.data);
		return window;
	}

	public void HideWindow(WindowID id, Action onComplete = null)
	{
		UIBaseWindow window;
		if (!_shownWindows.Remove(id) || !_allWindows.TryGetValue(id, out window))
		{
			return;
		}
		window.HideWindow(onComplete);
	}

	/// <summary>
	/// The shown window, or null when it is hidden or was never made.
	/// </summary>
	public UIBaseWindow GetGameWindow(WindowID id)
	{
		UIBaseWindow window;
		if (_shownWindows.Contains(id) && _allWindows.TryGetValue(id, out window))
		{
			return window;
		}
		return null;
	}

	/// <summary>
	/// The shown window as its own script, or null when it is hidden or was never made.
	/// </summary>
	public T GetGameWindowScript<T>(WindowID id) where T : UIBaseWindow
	{
		return GetGameWindow(id) as T;
	}

	/// <summary>
	/// Back from the top window that is not fixed.
	/// </summary>
	public void ReturnWindow()
	{
		for (int i = _shownWindows.Count - 1; i >= 0; i--)
		{
			UIBaseWindow window = _allWindows[_shownWindows[i]];
			if (window.windowData.windowType == UIWindowType.Fixed || _shownWindows[i] == WindowID.WindowID_Loading)
			{
				continue;
			}
			if (window.IsLock || window.ExecuteReturnLogic())
			{
				return;
			}
			if (window.windowData.windowType == UIWindowType.PopUp)
			{
				HideWindow(_shownWindows[i]);
				return;
			}
			if (_backSequence.Count > 0 && _backSequence.Peek().hideTargetWindow == window)
			{
				BackWindowSequenceData back = _backSequence.Pop();
				HideWindow(_shownWindows[i]);
				foreach (WindowID target in back.backShowTargets)
				{
					ShowWindow(target);
				}
			}
			return;
		}
	}

	/// <summary>
	/// Hides every window and shows the loading window while a scene loads.
	/// </summary>
	public void SceneChangeBegin()
	{
		foreach (WindowID shown in _shownWindows.ToArray())
		{
			HideWindow(shown);
		}
		_backSequence.Clear();
		ShowWindow(WindowID.WindowID_Loading);
	}

	/// <summary>
	/// Takes the loading window down and shows the first window of the scene that came in; the
	/// level scene opens on the upgrade or the activity window when it was asked for.
	/// </summary>
	public void SceneChangeFinish(SceneNames scene, string param)
	{
		HideWindow(WindowID.WindowID_Loading);
		if (scene == SceneNames.SceneBattlePre)
		{
			ShowWindow(WindowID.WindowID_MainMenu);
		}
		else if (scene == SceneNames.SceneBattlefield || scene == SceneNames.SceneActivity)
		{
			ShowWindow(WindowID.WindowID_Game);
		}
		else if (scene == SceneNames.ScenePreview)
		{
			ShowWindow(WindowID.WindowID_Preview);
		}
		else if (scene == SceneNames.SceneLevel)
		{
			ShowWindow(WindowID.WindowID_Level);
			ShowWindow(WindowID.WindowID_TopBar);
			if (param == "MilitaryUpgrade" || param == "MilitaryUpgrade2")
			{
				ShowWindow(WindowID.WindowID_MilitaryUpgrade);
			}
			else if (param == "Activity")
			{
				ShowWindow(WindowID.WindowID_Activity);
			}
		}
	}

	public void ShowMessageBox(string msg, string centerStr, UIEventListener.VoidDelegate callBack)
	{
		UIMessageBox box = (UIMessageBox)ShowWindow(WindowID.WindowID_MessageBox);
		box.SetCenter(msg, centerStr, callBack);
	}

	public void ShowMessageBox(string msg, string leftStr, UIEventListener.VoidDelegate leftCallBack, string rightStr, UIEventListener.VoidDelegate rightCallBack)
	{
		UIMessageBox box = (UIMessageBox)ShowWindow(WindowID.WindowID_MessageBox);
		box.SetLeftRight(msg, leftStr, leftCallBack, rightStr, rightCallBack);
	}

	public void CloseMessageBox(Action onClosed = null)
	{
		HideWindow(WindowID.WindowID_MessageBox, onClosed);
	}

	public void ShowStaminaExchange(int stamina, int needDiamond, UIEventListener.VoidDelegate callBack)
	{
		UIExchangeStamina window = (UIExchangeStamina)ShowWindow(WindowID.WindowID_StaminaExchange);
		window.InitInfo(stamina, needDiamond);
		window.SetBtnCallBack(callBack);
	}

	public void ShowDiamondExchange(int stuffCount, int goldCount, int diamond, string icon, UIEventListener.VoidDelegate callBack)
	{
		UIDiamondExchange window = (UIDiamondExchange)ShowWindow(WindowID.WindowID_DiamondExchange);
		window.InitInfo(stuffCount, goldCount, diamond, icon);
		window.SetBtnCallBack(callBack);
	}

	/// <summary>
	/// True while a popup with a background is shown: it takes the touches meant for the world.
	/// </summary>
	public bool IsMouseOverUI
	{
		get
		{
			foreach (WindowID id in _shownWindows)
			{
				if (_allWindows[id].windowData.colliderMode == UIWindowColliderMode.WithBg)
				{
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>
	/// A short notice that goes by itself after two seconds.
	/// </summary>
	public void ShowErrorMessage(string msg)
	{
		_errorMessage.text = msg;
		_errorMessage.gameObject.SetActive(true);
		CancelInvoke("HideErrorMessage");
		Invoke("HideErrorMessage", 2f);
	}

	private void HideErrorMessage()
	{
		_errorMessage.gameObject.SetActive(false);
	}

	/// <summary>
	/// The size of the screen the windows are laid out on.
	/// </summary>
	public float SceneWight
	{
		get { return Screen.width; }
	}

	public float SceneHeight
	{
		get { return Screen.height; }
	}

	private UIBaseWindow GetOrCreateWindow(WindowID id)
	{
		UIBaseWindow window;
		if (_allWindows.TryGetValue(id, out window) && window != null)
		{
			return window;
		}
		string prefab;
		if (!_prefabs.TryGetValue(id, out prefab))
		{
			Debug.LogError("No window for " + id);
			return null;
		}
		GameObject go = (GameObject)Instantiate(Resources.Load(ConstantFolds.FOLD_INTERFACE + prefab));
		go.name = prefab;
		window = go.GetComponent<UIBaseWindow>();
		go.transform.SetParent(_roots[window.windowData.windowType], false);
		_allWindows[id] = window;
		return window;
	}
}
