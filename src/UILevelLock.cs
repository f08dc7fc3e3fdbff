/*
 * Pop-up that lists the two conditions for opening a castle map: a military unit at a given level
 * and a total star count. Each condition is marked as met or shown in red, and a button lets the
 * player go upgrade the unit. ShowWindow expects the map id as its data, resets every field to its
 * default, then fills in what the map's condition1 and condition2 ask for. The go-to button hides
 * the window and, depending on the game state, either leaves for the level scene or opens the
 * upgrade window; _militaryId links ShowWindow, ClickGoTo and GetMilitaryId.
 */
#region using

using System;
using Core.MVC;
using UnityEngine;
using Core.Utilities;

#endregion using

public class UILevelLock : UIBaseWindow,IWindowAnimation
{
    #region private

    private TweenScale _twScale;
	private GameObject _btnClose;
	private UILabel _starCount;
	private GameObject _starFinish;
	private GameObject _militaryFinish;
	private UILabel _militaryLevel;
    private UISprite _militaryIcon;
	private GameObject _btnGoTo;
    private int _militaryId;
    #endregion

    #region implement UIBaseWindow

    /// <summary>
    /// 初始化窗口数据
    /// </summary>
    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
        InitWindowData();
        this.windowID = WindowID.WindowID_LevelLock;

		//绑定控件
		_btnClose = GameUtility.FindDeepChild(this.gameObject, "Close").gameObject;
		_starCount = GameUtility.FindDeepChild<UILabel>(this.gameObject, "item1/Label");
		_starFinish = GameUtility.FindDeepChild(this.gameObject, "item1/finish").gameObject;
		_militaryFinish = GameUtility.FindDeepChild(this.gameObject, "item2/finish").gameObject;
        _militaryLevel = GameUtility.FindDeepChild<UILabel>(this.gameObject, "item2/Label");
        _militaryIcon = GameUtility.FindDeepChild<UISprite>(this.gameObject, "item2/icon");
        _btnGoTo = GameUtility.FindDeepChild(this.gameObject, "item2/Button").gameObject;
		
        //按钮绑定
        UIEventListener.Get(_btnClose).onClick = delegate(GameObject a)
        {
            UIManager.GetInstance().HideWindow(this.windowID);
        };

        UIEventListener.Get(_btnGoTo).onClick = delegate(GameObject a)
        {
			// The window is hidden before ClickGoTo, which may request a scene change.
			UIManager.GetInstance().HideWindow(this.windowID);
			ClickGoTo();
        };
    }

    void ClickGoTo()
    {
		// Outside the pre-battle state, the battlefield is torn down and a change to the level
		// scene is requested, with the upgrade page as the extra argument. In the pre-battle
		// state, the upgrade window opens over the current scene for the unit from condition1.
		if (ToolSingleton<ManagerGameState>.Instance.GetState != GameState.GS_Battle_Pre)
        {
			ModelBattlefield.Instance.DestorySelf();
            ManagerController.Instance.ReleaseCTR(1);
            ToolSingleton<Core.Asset.AssetPrefabFactory>.Instance.Clean();
			NotifyManager.RaiseEvent(EventTypes.ChangeSceneBegin,SceneNames.SceneLevel,"MilitaryUpgrade");
		}
		else
		{
			ShowWindowData _shd = new ShowWindowData();
			_shd.data = _militaryId;
			UIManager.GetInstance().ShowWindow(WindowID.WindowID_MilitaryUpgrade,_shd);
        }
    }

	public override void InitWindowData()
    {
        base.InitWindowData();

        windowData.showMode = UIWindowShowMode.DoNothing;
        windowData.windowType = UIWindowType.PopUp;
        windowData.colliderMode = UIWindowColliderMode.WithBg;
    }
	
	public override void ShowWindow(object data = null)
    {
        base.ShowWindow(data);

		EnterAnimation(null);
        // Defaults for a map without conditions: the star item counts as met, and the unit item as
        // not met with no text.
        _starFinish.SetActive(true);
        _militaryFinish.SetActive(false);
        _btnGoTo.SetActive(false);
        _starCount.text = "收集  0"; 
        _militaryLevel.text = string.Empty;
        _militaryIcon.spriteName = string.Empty;
        // data must be a boxed int map id; an unknown id leaves the defaults in place.
        TemplateCastleMap templateCastleMap = Core.CSV.CSVManager.GetInstance().GetData<TemplateCastleMap>((int)data);
        if (templateCastleMap == null)
            return;

		bool star = true;
	    bool elite = true;
        // condition1 has the form "unitId;level". For "12;3", the name and icon come from row 2 of
        // unit 12, and the condition is met when PlayerPrefs "12level", defaulting to 1, is at
        // least 3. The go-to button shows only when the condition is unmet, and [ff0000] colors
        // the unmet text red.
        if (templateCastleMap.condition1 != string.Empty)
        {
            string[] str = templateCastleMap.condition1.Split(';');
            _militaryId = int.Parse(str[0]);
            string name = TemplateMilitary.Instance().get(_militaryId, int.Parse(str[1]) - 1, "name");
            string icon = TemplateMilitary.Instance().get(_militaryId, int.Parse(str[1]) - 1, "icon");
            elite = PlayerPrefs.GetInt(str[0] + "level", 1) >= int.Parse(str[1]);
            _militaryLevel.text = "2." + (elite ? name + "达到" + str[1] + "级" :
                name + "[ff0000]达到" + str[1] + "级");
            _militaryFinish.SetActive(elite);
            _btnGoTo.SetActive(!elite);
            _militaryIcon.spriteName = icon;
        }

		if (templateCastleMap.condition2 != string.Empty)
		{
		    int curSatr = 0;
            // Sums the stored stars for every level from 0 through ActiveLevel, using the same
            // keys UIItemLevel reads.
            for (int i = 0; i <= ToolSingleton<LevelManager>.Instance.ActiveLevel; i++)
            {
			    curSatr += PlayerPrefs.GetInt(i.ToString(), 0);
            }
			star = curSatr >= int.Parse(templateCastleMap.condition2);
            _starCount.text = star ? "1.收集  " + templateCastleMap.condition2:
                "[ff0000]收集  " + templateCastleMap.condition2;
            _starFinish.SetActive(star);
        }
    }

    public override void HideWindow(Action action = null)
    {
        // Deactivates the object once the reverse tween finishes.
        QuitAnimation(delegate() { NGUITools.SetActive(gameObject, false); });
    }
    #endregion

    #region IWindowAnimation

    public void EnterAnimation(EventDelegate.Callback onComplete)
    {
        if (_twScale == null)
        {
            // The TweenScale is fetched on first use, and EventDelegate.Set replaces any earlier
            // finish callback.
            _twScale = this.gameObject.GetComponent<TweenScale>();
        }
        _twScale.PlayForward();
        EventDelegate.Set(_twScale.onFinished, onComplete);
    }

    public void QuitAnimation(EventDelegate.Callback onComplete)
    {
        if (_twScale == null)
        {
            _twScale = this.gameObject.GetComponent<TweenScale>();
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
    #endregion

    /// <summary>
    /// Returns the unit from the last condition1 that was read; it keeps its earlier value when the
    /// current map has no condition1.
    /// </summary>
    public int GetMilitaryId()
    {
        return _militaryId;
    }
}
