using System;
using UnityEngine;

/// <summary>
/// Base of the windows. UIManager makes a window from its prefab; Awake runs InitWindowOnAwake,
/// where the window names its id and fills its window data (the base fills it too).
/// </summary>
public class UIBaseWindow : MonoBehaviour
{
	public WindowID windowID;

	public WindowData windowData;

	private Func<bool> _returnLogic;

	private bool _isLock;

	/// <summary>
	/// Set while the window plays its enter or quit animation; the back key waits for it.
	/// </summary>
	public bool IsLock
	{
		get { return _isLock; }
		set { _isLock = value; }
	}

	public UIBaseWindow()
	{
	}

	void Awake()
	{
		InitWindowOnAwake();
	}

	public virtual void InitWindowOnAwake()
	{
		InitWindowData();
	}

	public virtual void InitWindowData()
	{
		windowData = new WindowData();
	}

	public virtual void ShowWindow(object data = null)
	{
		NGUITools.SetActive(gameObject, true);
	}

	public virtual void HideWindow(Action action = null)
	{
		NGUITools.SetActive(gameObject, false);
		if (action != null)
		{
			action();
		}
	}

	public void RegisterReturnLogic(Func<bool> returnLogic)
	{
		_returnLogic = returnLogic;
	}

	/// <summary>
	/// Runs the window's own back logic; false when it has none or it declined.
	/// </summary>
	public bool ExecuteReturnLogic()
	{
		return _returnLogic != null && _returnLogic();
	}
}
