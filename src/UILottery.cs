/*
 * A lucky-wheel popup. On awake it binds each LotteryItem child to the config row of the same
 * index and maps reward ids to the top-right counters. ShowWindow refreshes slot counts for the
 * active level, loads the counters from PlayerPrefs and keeps IsLock set during the scale-in
 * tween. Start picks a config row, spins the needle to an angle in that row's range and saves the
 * spin time. When the spin ends, OnFinish adds the level-scaled reward to PlayerPrefs under the
 * reward id and opens the prize window.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Core.MVC;

public class UILottery : UIBaseWindow, IWindowAnimation
{
	private TweenScale _twScale;
	private GameObject _btnClose;
	private GameObject _btnStart;
	private GameObject _needle;
	/// <summary>
	/// Filled in child order, and child i reads config row i, so the prefab's child order must
	/// match the config rows.
	/// </summary>
	private List<LotteryItem> _itemList;
	private int _index;
	private Dictionary<int, UpdateNum> _numList;
	private GameObject _btnClose2;
	
	public UILottery() : base(){}
	
	public override void InitWindowOnAwake()
	{
		windowID = WindowID.WindowID_Lottery;
		base.InitWindowOnAwake();
		InitWindowData();

		_btnClose = GameUtility.FindDeepChild(gameObject, "Top left/Close").gameObject;
		_btnStart = GameUtility.FindDeepChild(gameObject, "Animal/Start").gameObject;
		_needle = GameUtility.FindDeepChild(gameObject, "Animal/Needle").gameObject;
		_btnClose2 = GameUtility.FindDeepChild(gameObject, "Animal/Close").gameObject;

		// Keys are reward ids; OnFinish updates the counter of a prize that has one here (the
		// bombs and diamonds have none on this window).
		_numList = new Dictionary<int, UpdateNum>();
		_numList.Add((int)ShopItemID.ShopItem_Money, GameUtility.FindDeepChild<UpdateNum>(gameObject, "Top right/Gold"));
		_numList.Add((int)ShopItemID.ShopItem_Stamina, GameUtility.FindDeepChild<UpdateNum>(gameObject, "Top right/Stamina"));
		_numList.Add((int)ShopItemID.ShopItem_Stuff1, GameUtility.FindDeepChild<UpdateNum>(gameObject, "Top right/Stuff1"));
		_numList.Add((int)ShopItemID.ShopItem_Stuff2, GameUtility.FindDeepChild<UpdateNum>(gameObject, "Top right/Stuff2"));
		_numList.Add((int)ShopItemID.ShopItem_Stuff3, GameUtility.FindDeepChild<UpdateNum>(gameObject, "Top right/Stuff3"));

		_itemList = new List<LotteryItem>();
		// GetComponentsInChildren without includeInactive finds only active children.
		gameObject.GetComponentsInChildren(_itemList);
		for (int i = 0, max = _itemList.Count; i < max; ++i)
		{
			_itemList[i].OnAwakeInit();
			_itemList[i].Init(LotteryConfig.Instance().get(i, "icon"), LotteryConfig.Instance().getInt(i, "count"), LotteryConfig.Instance().getFloat(i, "xishu"));
		}

		UIEventListener.Get(_btnStart).onClick = (a) => {
			ClickStart();
			// Disabled after the click so a second spin cannot start during this one; ShowWindow
			// enables it again.
			_btnStart.GetComponent<UIButton>().isEnabled = false;
		};

		UIEventListener.Get(_btnClose).onClick = (a) => {
			UIManager.GetInstance().HideWindow(windowID);
		};

		UIEventListener.Get(_btnClose2).onClick = (a) => {
			UIManager.GetInstance().HideWindow(windowID);
		};
	}
	
	public override void InitWindowData()
	{
		base.InitWindowData();
		windowData.windowType = UIWindowType.PopUp;
		windowData.showMode = UIWindowShowMode.DoNothing;
		windowData.colliderMode = UIWindowColliderMode.WithBg;
	}
	
	public override void ShowWindow(object data=null)
	{
		base.ShowWindow(data);
		// IsLock stays true until the enter tween's onFinished callback clears it.
		IsLock = true;

		_itemList.ApplyAllItem(item => {
			item.UpdateCount();
		});
		// The level map opens the wheel only once the cool-down is over, so a spin is allowed again.
		_btnStart.GetComponent<UIButton>().isEnabled = true;

		UIManager.GetInstance().HideWindow(WindowID.WindowID_TopBar);
		foreach (var kv in _numList)
		{
			// Each counter starts from the PlayerPrefs int stored under the reward id as a string,
			// or 0 if nothing is stored yet.
			kv.Value.Init(PlayerPrefs.GetInt(kv.Key.ToString(), 0));
		}

		EnterAnimation(() => {
			IsLock = false;
		});
	}
	
	public override void HideWindow(Action action)
	{
		IsLock = true;
		// TopBar is hidden while the lottery is open and shown again as soon as hiding starts.
		UIManager.GetInstance().ShowWindow(WindowID.WindowID_TopBar, null);

		QuitAnimation(() => {
			IsLock = false;
			// The object is deactivated only after the reverse tween ends, and the caller's action
			// runs after that.
			NGUITools.SetActive(gameObject, false);
			if (action != null)
			{
				action();
			}
		});
	}
	
	public void EnterAnimation(EventDelegate.Callback onComplete)
	{
		if (_twScale == null)
		{
			// Cached on first use; entering plays this one tween forward and quitting plays it in
			// reverse.
			_twScale = gameObject.GetComponentInChildren<TweenScale>();
		}
		_twScale.PlayForward();
		// EventDelegate.Set replaces any earlier handler, so only the latest callback fires when
		// the tween finishes.
		EventDelegate.Set(_twScale.onFinished, onComplete);
	}
	
	public void QuitAnimation(EventDelegate.Callback onComplete)
	{
		if (_twScale == null)
		{
			_twScale = gameObject.GetComponentInChildren<TweenScale>();
		}
		_twScale.PlayReverse();
		EventDelegate.Set(_twScale.onFinished, onComplete);
	}
	
	public void ResetAnimation()
	{
		if (_twScale != null)
		{
			_twScale.ResetToBeginning();
		}
	}

	private void ClickStart()
	{
		_index = LotteryConfig.Instance().getRandIndex();
		// The stop angle is drawn at random between this row's leftAngle and rightAngle.
		var angle = UnityEngine.Random.Range(LotteryConfig.Instance().getFloat(_index, "leftAngle"), LotteryConfig.Instance().getFloat(_index, "rightAngle"));

		var firstTween = _needle.GetComponent<TweenRotation>();
		// A new TweenRotation is added for each spin; the existing one only supplies the starting
		// z and the easing curve, so the needle starts where it rests.
		var twRotation = _needle.AddComponent<TweenRotation>();
		twRotation.from = new Vector3(0, 0, firstTween.transform.localEulerAngles.z);
		// Ten full turns (3600 / 360) in the negative direction, stopping at the drawn angle; for
		// example, angle 45 gives a target of -3555.
		twRotation.to = new Vector3(0, 0, -3600 + angle);
		twRotation.duration = 5;
		twRotation.onFinished.Add(new EventDelegate(OnFinish));
		twRotation.animationCurve = firstTween.animationCurve;

		twRotation.Play(true);

		// Stored as a file-time string; UpdateLotteryTime parses it to run the cool-down.
		PlayerPrefs.SetString("LotteryTime", DateTime.Now.ToFileTime().ToString());
	}

	private void OnFinish()
	{
		var id = LotteryConfig.Instance().getInt(_index, "rewardId");
		var count = PlayerPrefs.GetInt(id.ToString(), 0);
		// Uses the same formula as LotteryItem.UpdateCount, so the award matches the slot's label:
		// count 10, xishu 2 and ActiveLevel 1 give 40.
		var curCount = LotteryConfig.Instance().getFloat(_index, "count") * Mathf.Pow(ToolSingleton<LevelManager>.Instance.ActiveLevel + 1, LotteryConfig.Instance().getFloat(_index, "xishu"));
		Debug.Log(string.Format("获得：{0},数量：{1}", LotteryConfig.Instance().get(_index, "name"), (int)curCount));
		count += (int)curCount;
		PlayerPrefs.SetInt(id.ToString(), count);
		// Only money raises GoldUpdate; other rewards just update their own counter.
		if (id == (int)ShopItemID.ShopItem_Money)
		{
			NotifyManager.RaiseEvent(EventTypes.GoldUpdate);
		}
		// A reward with no counter in _numList is still saved, only not shown here.
		if (_numList.ContainsKey(id))
			_numList[id].SetCount(PlayerPrefs.GetInt(id.ToString(), 0));

		var showWindow = (UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIShowPrizes)) as UIShowPrizes;
		// The prize window gets the truncated amount as text and the row's icon.
		showWindow.Init(((int)curCount).ToString(), LotteryConfig.Instance().get(_index, "icon"));
	}
}
