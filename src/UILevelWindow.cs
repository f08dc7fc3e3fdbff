/*
 * Level-select screen. It numbers the level items inside the scroll view, places the level marker
 * on the active level, sums the stars and points the scroll bar at the current progress. Several
 * buttons open other windows, and two of them are gated on the active level. Each ShowWindow
 * refreshes this data, hides the arrayYun objects, starts the background music, and decides
 * whether to show the upgrade flag and the first-recharge and VIP buttons from PlayerPrefs. Going
 * back opens the main menu.
 */
using UnityEngine;
using Core.MVC;

public class UILevelWindow : UIBaseWindow
{
    public GameObject[] arrayYun;
    //ScrollView和scrollbar
    private GameObject _scrollView;
    private UIScrollBar _scrollBar;
    private GameObject _btnMilitary;
    private GameObject _btnSet;
    private GameObject _btnActivity;
    private UILabel _allStar;
    private GameObject _btnLottery;
    private GameObject _levelAni;
    private GameObject _upgradeFlag;
    private GameObject _btnShop;
    private GameObject _btnFirstRecharge;
    private GameObject _btnVip;

    /// <summary>
    /// Static, so the clip-region and scroll-bar setup below runs once per process, even if the
    /// window is created again.
    /// </summary>
    private static bool _bModify = false;
    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_Level;

        InitWindowData();

        base.InitWindowOnAwake();

        // Back navigation from this window shows the main menu and reports the return as handled.
        RegisterReturnLogic(RetrunPreLogic);

        _scrollView = GameUtility.FindDeepChild(gameObject, "DragBackground").gameObject;
        _scrollBar = GameUtility.FindDeepChild<UIScrollBar>(gameObject, "Scroll Bar");
        _btnMilitary = GameUtility.FindDeepChild(gameObject, "BottomRight/MilitaryBtn").gameObject;
        _btnSet = GameUtility.FindDeepChild(gameObject, "BottomLeft/Set").gameObject;
        _btnActivity = GameUtility.FindDeepChild(gameObject, "BottomRight/BtnActivity").gameObject;
        _allStar = GameUtility.FindDeepChild<UILabel>(gameObject, "TopLeft/AllStar/Count");
        _btnLottery = GameUtility.FindDeepChild(gameObject, "BottomRight/Lottery/BtnLottery").gameObject;
        _levelAni = GameUtility.FindDeepChild(gameObject, "LevelAni").gameObject;
        _upgradeFlag = GameUtility.FindDeepChild(gameObject,"BottomRight/MilitaryBtn/flag").gameObject;
        _btnShop = GameUtility.FindDeepChild(gameObject, "BottomRight/Shop").gameObject;
        _upgradeFlag.SetActive(false);
        _btnFirstRecharge = GameUtility.FindDeepChild(gameObject,"TopRight/shouchong").gameObject;
        _btnVip = GameUtility.FindDeepChild(gameObject,"TopRight/vip").gameObject;
        if (!_bModify)
        {
            //设置ScrollView可以滑动的距离
            UIPanel panel = _scrollView.GetComponent<UIPanel>();
            // Sizes the clip region to the scene size reported by UIManager. The panel is then
            // offset by the negative clip offset x so the content starts aligned with the clip
            // area.
            panel.baseClipRegion = new Vector4(0f, 0f, UIManager.GetInstance().SceneWight, UIManager.GetInstance().SceneHeight);
            _scrollView.transform.localPosition = new Vector3(-panel.clipOffset.x, 0, 0);
            //初始化horizontalScrollBar
            UIScrollView scrollView = _scrollView.GetComponent<UIScrollView>();
            scrollView.horizontalScrollBar = _scrollBar;
            _bModify = true;
        }
        //添加按钮事件
        UIEventListener.Get(_btnMilitary).onClick = delegate(GameObject go)
        {
            // Military upgrade opens only when ActiveLevel is at least 7. Otherwise a message box
            // appears whose single button just closes it.
            if(ToolSingleton<LevelManager>.Instance.ActiveLevel<7)
            {
                UIManager.GetInstance().ShowMessageBox("通关[32CD32]第7关[ffffff]后才能开启", "取消",delegate(GameObject button){
		            UIManager.GetInstance().CloseMessageBox();
		        });
            }
            else
            {
                UIManager.GetInstance().ShowWindow(WindowID.WindowID_MilitaryUpgrade);
            }
        };
        UIEventListener.Get(_btnSet).onClick = delegate(GameObject go)
        {
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Set);
        };
        UIEventListener.Get(_btnActivity).onClick = delegate(GameObject go)
        {
			// Same gate as the military button, with a threshold of 10 for activities.
			if(ToolSingleton<LevelManager>.Instance.ActiveLevel<10)
			{
				UIManager.GetInstance().ShowMessageBox("通关[32CD32]第10关[ffffff]后才能开启", "取消",delegate(GameObject button){
		            UIManager.GetInstance().CloseMessageBox();
		        });
			}
			else
			{
				UIManager.GetInstance().ShowWindow(WindowID.WindowID_Activity);
			}
        };
        UIEventListener.Get(_btnLottery).onClick = delegate(GameObject go)
        {
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Lottery);
        };
        UIEventListener.Get(_btnShop).onClick = delegate(GameObject go)
        {
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Shop);
        };
        UIEventListener.Get(_btnFirstRecharge).onClick = delegate(GameObject go)
        {
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_FirstRecharge);
        };
        UIEventListener.Get(_btnVip).onClick = delegate(GameObject go)
        {
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_VipPanel);
        };
    }
    public override void InitWindowData()
    {
        base.InitWindowData();
        windowData.windowType = UIWindowType.Normal;
        windowData.showMode = UIWindowShowMode.HideOther;
        windowData.colliderMode = UIWindowColliderMode.None;
    }
    public override void ShowWindow(object data = null)
    {
        base.ShowWindow(data);
		
        UpdateLevel();
        for(int i=0;i<arrayYun.Length;i++)
        {
            arrayYun[i].SetActive(false);
        }
        ToolSingleton<ManagerAudio>.Instance.PlayBG("combat_planning_music");
        // The flag is recomputed on every show, so it reflects gold and material changes made
        // while the window was hidden.
        _upgradeFlag.SetActive(UpdateUpgradeFlag());

        // The first-recharge button hides only when the stored state equals RT_AlReadyGetReward.
        // The VIP button shows only while the "VIP" pref is 0.
        _btnFirstRecharge.SetActive(!(PlayerPrefs.GetInt("FirstRecharge",0)==(int)FirstRechargeType.RT_AlReadyGetReward));
        _btnVip.SetActive(PlayerPrefs.GetInt("VIP",0)==0);

        // Fires only when ActiveLevel is exactly 10 and the "ActivityGuidance" pref is still 0,
        // raising ShowGameResult with 2.
        if (PlayerPrefs.GetInt("ActivityGuidance", 0) == 0 && ToolSingleton<LevelManager>.Instance.ActiveLevel == 10)
        {
            NotifyManager.RaiseEvent(EventTypes.ShowGameResult, 2);
        }
    }

    bool RetrunPreLogic()
    {
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_MainMenu);
        return true;
    }


    public void UpdateLevel()
    {
        // Items are numbered 0, 1, 2 and so on in the order GetComponentsInChildren returns them,
        // and that index is also the PlayerPrefs key for the item's star count.
        UIItemLevel[] itemlist = _scrollView.GetComponentsInChildren<UIItemLevel>();
        int level = 0;
        int allStar = 0;
        foreach(var item in itemlist)
        {
            item.Level = level++;
            if (ToolSingleton<LevelManager>.Instance.ActiveLevel == item.Level)
            {
                // The level marker is reparented onto the active level's item and centred on it.
                // If no item matches, it stays where it was.
                _levelAni.transform.parent = item.gameObject.transform;
                _levelAni.transform.localPosition = Vector3.zero;
            }

            allStar += PlayerPrefs.GetInt(item.Level.ToString(), 0);
        }
        // Progress fraction, for example ActiveLevel 5 with 20 items gives 0.25. An empty item
        // list would divide by zero.
        _scrollBar.value = ((float)ToolSingleton<LevelManager>.Instance.ActiveLevel / itemlist.Length);

        _allStar.text = allStar.ToString();
    }

    /// <summary>
    /// Returns true as soon as one id from 10010001 to 10010008 can be upgraded. That means its
    /// stored level, which defaults to 1, is below the template's max level, ActiveLevel+1 reaches
    /// its unlock level, and the owned gold and material cover the cost of the current level.
    /// </summary>
    bool UpdateUpgradeFlag()
    {
        for(int i=10010001;i<=10010008;i++)
        {
            int unlockLevel = TemplateMilitary.Instance().getInt(i,0,"unlock");
            int maxLevel = TemplateMilitary.Instance().getMaxLevel(i);
            int currentLevel = PlayerPrefs.GetInt(i.ToString()+"level",1);
            int stuffId = TemplateMilitary.Instance().getInt(i,currentLevel,"itemId");
            int stuffCount = TemplateMilitary.Instance().getInt(i,currentLevel,"itemCount");
            int goldCount = TemplateMilitary.Instance().getInt(i,currentLevel,"goldCount");
            // For example, ActiveLevel 4 with unlock level 5 qualifies, because 4+1 >= 5.
            if(currentLevel<maxLevel && ToolSingleton<LevelManager>.Instance.ActiveLevel+1>=unlockLevel)
            {
                int ownGold = PlayerPrefs.GetInt(((int)ShopItemID.ShopItem_Money).ToString(), 0);
                int ownStuff = PlayerPrefs.GetInt(stuffId.ToString(), 0);
                if (ownGold >= goldCount && ownStuff >= stuffCount)
                { 
                    return true;
                }
            }
        }
        return false;
    }


}
