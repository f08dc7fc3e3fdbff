/*
 * Lets the player pick an activity type through three tab items and lists that type's difficulties
 * in a grid. Each tab's click runs BtnClick, which reselects the tabs and calls LevelClick.
 * LevelClick fills the grid's DifficultItems from ActivityConfig and shows the stamina cost.
 * Switching to another type plays the grid's TweenPosition backwards; AnimationFinsh then plays it
 * forward again, and _animationState marks that this return pass is pending.
 */
using UnityEngine;
using Core.MVC;
using System.Collections.Generic;

public class UIActivity : UIBaseWindow {

	private TypeItem _jinzhan;
	private TypeItem _yuancheng;
	private TypeItem _fangyu;

	private UIGrid _itemGrid;
	private UILabel _stamina;

	private UpdateNum _allStuff1;
	private UpdateNum _allStuff2;
	private UpdateNum _allStuff3;

	private int _levelType = 0;

	List<TypeItem> _typeList;
	TweenPosition tp;

	private int _animationState = 0;

	#region interface
	public override void InitWindowOnAwake ()
	{
		base.InitWindowOnAwake ();
		RegisterReturnLogic(ReturnLogic);
		this.InitWindowData();

		windowID = WindowID.WindowID_Activity;

		_typeList = new List<TypeItem>();

		_jinzhan = GameUtility.FindDeepChild<TypeItem>(gameObject, "SelectLevel/JinZhan");
		_jinzhan.Init((int)ActivityLevelType.ALT_JinZhan);

		UIBtnListener btnListener = UIBtnListener.Get(_jinzhan.gameObject);
		btnListener.SetClickListener(BtnClick,_jinzhan.GetId());
		_typeList.Add(_jinzhan);

		_yuancheng = GameUtility.FindDeepChild<TypeItem>(gameObject, "SelectLevel/YuanCheng");
		_yuancheng.Init((int)ActivityLevelType.ALT_YuanCheng);

		btnListener = UIBtnListener.Get(_yuancheng.gameObject);
		// Unlike the first tab, which passes its GetId(), these tabs pass the enum value. BtnClick
		// ignores the parameter and reads GetId() from the clicked item anyway.
		btnListener.SetClickListener(BtnClick,(int)ActivityLevelType.ALT_YuanCheng);
		_typeList.Add(_yuancheng);

		_fangyu = GameUtility.FindDeepChild<TypeItem>(gameObject, "SelectLevel/FangYu");
		_fangyu.Init((int)ActivityLevelType.ALT_FangYu);

		btnListener = UIBtnListener.Get(_fangyu.gameObject);
		btnListener.SetClickListener(BtnClick,(int)ActivityLevelType.ALT_FangYu);
		_typeList.Add(_fangyu);

		_itemGrid = GameUtility.FindDeepChild<UIGrid>(gameObject,"SelectDifficulty/ItemGrid");

		tp = _itemGrid.GetComponent<TweenPosition>();
		EventDelegate.Add(tp.onFinished, ()=>{AnimationFinsh();});

		_stamina = GameUtility.FindDeepChild<UILabel>(gameObject,"SelectDifficulty/staminaCount");

		_allStuff1 = GameUtility.FindDeepChild<UpdateNum>(gameObject,"Top/Stuff1");
		_allStuff2 = GameUtility.FindDeepChild<UpdateNum>(gameObject,"Top/Stuff2");
		_allStuff3 = GameUtility.FindDeepChild<UpdateNum>(gameObject,"Top/Stuff3");

        _levelType = (int)ActivityLevelType.ALT_JinZhan;
	}

	public override void InitWindowData ()
	{
		base.InitWindowData ();

		windowData.windowType = UIWindowType.Normal;
		windowData.showMode = UIWindowShowMode.HideOther;
		windowData.colliderMode = UIWindowColliderMode.None;
	}

	public override void ShowWindow (object data = null)
	{
		base.ShowWindow (data);

		// Reopening keeps the last chosen type, so LevelClick sees an unchanged type and plays no
		// grid animation.
		_typeList.ApplyAllItem((TypeItem item)=>{
			if(item.GetId() == _levelType)
			{
				item.SetSelect(true);
				LevelClick(_levelType);
			}
			else 
			   item.SetSelect(false);
		});

		// Material counts are read from PlayerPrefs keyed by the shop item id as a string,
		// defaulting to 0.
		_allStuff1.SetCount(PlayerPrefs.GetInt(((int)ShopItemID.ShopItem_Stuff1).ToString(),0));
		_allStuff2.SetCount(PlayerPrefs.GetInt(((int)ShopItemID.ShopItem_Stuff2).ToString(),0));
		_allStuff3.SetCount(PlayerPrefs.GetInt(((int)ShopItemID.ShopItem_Stuff3).ToString(),0));

		NotifyManager.RaiseEvent(EventTypes.ActivityGuidance,(int)ActivityGuidanceType.ST_BeginGuidance);
	}

	public bool ReturnLogic()
	{
		UIManager.GetInstance().ShowWindow(WindowID.WindowID_Level);
		return true;
	}
	#endregion

	void LevelClick(int type)
	{
		Dictionary<int,string[]> data = ActivityConfig.Instance().getDataArray(type);
		if(data == null)
		   return;

		// _animationState is set before reversing because the finished callback checks it to
		// decide whether to play forward.
		if(_levelType != type)
		{
			_animationState = 1;
			_itemGrid.GetComponent<TweenPosition>().PlayReverse();
		}

		_levelType = type;

		DifficultItem[] items = _itemGrid.GetComponentsInChildren<DifficultItem>();
		List<int> sortKey = new List<int>(data.Keys);

		// Entries are bound to grid children by index in the order of data.Keys, so the grid needs
		// at least data.Count DifficultItem children.
		for(int i = 0; i < data.Count; ++i) 
		{
			int difficultId = int.Parse(data[sortKey[i]][ActivityConfig.Instance().getTypeNum("difficultId")]);
			items[i].Init(type,difficultId);
		}

		// The shown stamina is the first entry's stamina plus its staminaByWin, so 5 and 3 display
		// 8; at least one entry is expected.
		int stamina = int.Parse(data[sortKey[0]][ActivityConfig.Instance().getTypeNum("stamina")]) +
		   			  int.Parse(data[sortKey[0]][ActivityConfig.Instance().getTypeNum("staminaByWin")]);

		_stamina.text = stamina.ToString();
	}

	// 活动指引
	public void ClickJinZhan()
	{
		// Serves the guidance flow: loads the ALT_JinZhan type without changing which tab is
		// highlighted, then raises the ST_Select guidance event.
		LevelClick((int)ActivityLevelType.ALT_JinZhan);
		NotifyManager.RaiseEvent(EventTypes.ActivityGuidance,(int)ActivityGuidanceType.ST_Select);
	}

	void BtnClick(GameObject gameObj,int param)
	{
		_typeList.ApplyAllItem((TypeItem Tab)=>{Tab.SetSelect(false);});

		TypeItem item = gameObj.GetComponent<TypeItem>();
		item.SetSelect (true);

		LevelClick(item.GetId());
	}

	public void AnimationFinsh()
	{
		if(_animationState == 1)
		{
			_animationState = 0;
			_itemGrid.GetComponent<TweenPosition>().PlayForward();
		}
	}
}
