/*
 * Shows a window for levelling up soldier types: a grid of UpgradeItem entries, a stats panel for
 * the selected one, and a spine preview inside a separately loaded upgrade prefab. Clicking an
 * entry stores its id in _curSelId, refreshes the panel from TemplateMilitary and restarts the
 * preview; the upgrade button then acts on that same id. Each soldier's level is kept in
 * PlayerPrefs under its id plus "level" (default 1), and gold, materials and diamonds under their
 * shop ids. Template rows at level minus one hold current stats, and rows at the level hold the
 * next level's stats and cost.
 */
using UnityEngine;
using System.Collections.Generic;
using Core.MVC;
using Core.CSV;
using Core.Asset;

public class UIMilitaryUpgrade : UIBaseWindow 
{
    public GameObject _itemPrefab;  //小兵预制体

    UIGrid _militaryList;   //小兵列表
    SkeletonAnimation _objAnimation;    //小兵预览动画
	
    //小兵形象动画列表，顺序跟小兵Id顺序是相同的
    public SkeletonDataAsset[] _skeletonDataList;

    List<GameObject> _mObjList;   //小兵列表
    GameObject _btnUpgrade; //升级按钮
    GameObject _upgradePrefab;  //升级面板
    GameObject _btnMove;    //移动播放按钮
    /// <summary>
    /// Id of the selected soldier; it is 0 until an entry has been clicked, which the upgrade
    /// button checks.
    /// </summary>
    int _curSelId;          //Id
	
	UILabel _name;          //名称
    UILabel _description;   //描述

    UpdateNum _leftLife;    //左侧生命
    UpdateNum _leftAttack;  //左侧攻击
    UpdateNum _leftDefense; //左侧防御


    /// <summary>
    /// Gain from the current to the next level, shown as "+n"; empty at max level.
    /// </summary>
    UILabel _rightLife;     //右侧生命
    UILabel _rightAttack;   //右侧攻击
    UILabel _rightDefense;  //右侧防御

    UpdateNum _allStuff1;     //拥有的材料
    UpdateNum _allStuff2;
    UpdateNum _allStuff3;

    UISprite _stuffIcon;    //升级需要的材料图片
    UILabel _stuffCount;

    UILabel _goldCount;     //升级需要的金币

    UILabel _level;

    UISprite _militaryIcon; //小兵图片

    GameObject _upgradeEff; //升级特效

    GameObject _gotoActivity;   //前往副本

    GameObject _btnClose;   //关闭按钮

    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
        InitWindowData();
        windowID = WindowID.WindowID_MilitaryUpgrade;
        // Both the return action and the close button lead to the level window.
        RegisterReturnLogic(RetrunPreLogic);

        _mObjList = new List<GameObject>();
        _militaryList = GameUtility.FindDeepChild<UIGrid>(gameObject, "Bottom/MilitaryList");
        // The upgrade panel is a separate asset parented under this window; it stays hidden until
        // a soldier is selected, and its spiral effect stays hidden until an upgrade succeeds.
        _upgradePrefab = AssetPrefabFactory.Instance.GetAsset("Military/Prefab/Upgrade");
        _upgradePrefab.transform.parent = this.transform;
        _objAnimation = GameUtility.FindDeepChild<SkeletonAnimation>(_upgradePrefab, "SkeletonAnimation");
        _upgradeEff = GameUtility.FindDeepChild(_upgradePrefab, "luoxuan01").gameObject;
        _upgradePrefab.SetActive(false);
        _upgradeEff.SetActive(false);
        _btnUpgrade = GameUtility.FindDeepChild(gameObject, "upgradeBtn").gameObject;
        _btnMove = GameUtility.FindDeepChild(gameObject, "MoveBtn").gameObject;
        _name = GameUtility.FindDeepChild<UILabel>(gameObject, "Center/name");
        _name.text = string.Empty;
        _level = GameUtility.FindDeepChild<UILabel>(gameObject, "Center/level");
        _level.text = string.Empty;
        _description = GameUtility.FindDeepChild<UILabel>(gameObject, "Center/description");
        _description.text = string.Empty;

        _leftLife = GameUtility.FindDeepChild<UpdateNum>(gameObject, "Center/life");
        _leftAttack = GameUtility.FindDeepChild<UpdateNum>(gameObject, "Center/attack");
        _leftDefense = GameUtility.FindDeepChild<UpdateNum>(gameObject, "Center/defense");

        _rightLife = GameUtility.FindDeepChild<UILabel>(gameObject, "Center/right_life/num");
        _rightLife.text = string.Empty;
        _rightAttack = GameUtility.FindDeepChild<UILabel>(gameObject, "Center/right_attack/num");
        _rightAttack.text = string.Empty;
        _rightDefense = GameUtility.FindDeepChild<UILabel>(gameObject, "Center/right_defense/num");
        _rightDefense.text = string.Empty;

        _allStuff1 = GameUtility.FindDeepChild<UpdateNum>(gameObject, "Top/Stuff1");
        _allStuff2 = GameUtility.FindDeepChild<UpdateNum>(gameObject, "Top/Stuff2");
        _allStuff3 = GameUtility.FindDeepChild<UpdateNum>(gameObject, "Top/Stuff3");

        _stuffIcon = GameUtility.FindDeepChild<UISprite>(gameObject, "Center/stuffIcon");
        _stuffCount = GameUtility.FindDeepChild<UILabel>(gameObject, "Center/stuffIcon/stuffCount");
        _goldCount = GameUtility.FindDeepChild<UILabel>(gameObject, "Center/goldIcon/goldCount");

        _gotoActivity = GameUtility.FindDeepChild(gameObject, "Center/goto").gameObject;
        _militaryIcon = GameUtility.FindDeepChild<UISprite>(gameObject, "Center/icon");

        // Builds one entry per id from 10010001 to 10010008 inclusive, eight in all, each set up
        // from template row 0 with its upgrade material id; the listener passes the id as the int
        // param of BtnClick.
        for (int i = 10010001; i <= 10010008; i++)
        {
            GameObject newObj = NGUITools.AddChild(_militaryList.gameObject, _itemPrefab);
            newObj.SetActive(true);
            UpgradeItem item = newObj.GetComponent<UpgradeItem>();
            int stuffId = TemplateMilitary.Instance().getInt(i, 0, "itemId");
            item.Init(i, 0, TemplateMilitary.Instance().get(i, 0, "icon"), false, TemplateMilitary.Instance().getInt(i, 0, "unlock"), stuffId);
            UIBtnListener listener = UIBtnListener.Get(newObj);
            listener.SetClickListener(BtnClick, i);
            _mObjList.Add(newObj);
        }
        _militaryList.Reposition();

        //升级
        UIEventListener.Get(_btnUpgrade).onClick = delegate(GameObject sender)
        {
            // Guards against upgrading before any BtnClick has set an id.
            if (_curSelId > 0)
            {
                UpgradeMilitary();
            }
            else
            {
                UIManager.GetInstance().ShowMessageBox("请先选择要升级的小兵", "确定", delegate(GameObject obj)
                    {
                        UIManager.GetInstance().CloseMessageBox();
                    });
            }
        };

        //移动
        UIEventListener.Get(_btnMove).onClick = delegate(GameObject sender)
        {
            _objAnimation.AnimationName = "move";
        };

        //转到副本
        UIEventListener.Get(_gotoActivity).onClick = delegate(GameObject sender)
        {
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Activity);
        };

        //关闭按钮
        _btnClose = GameUtility.FindDeepChild(gameObject, "Center/close").gameObject;
        UIEventListener.Get(_btnClose).onClick = delegate(GameObject sender)
        {
            RetrunPreLogic();
        };
    }

    public override void InitWindowData()
    {
        base.InitWindowData();
        windowData.showMode = UIWindowShowMode.HideOther;
        windowData.windowType = UIWindowType.Normal;
        windowData.colliderMode = UIWindowColliderMode.None;
    }

    /************
     * 小兵列表 *
     ************/
    //小兵点击
    public void BtnClick(GameObject obj, int param)
    {
        // Only one entry stays highlighted: all are cleared before the clicked one is set.
        _mObjList.ApplyAllItem(delegate(GameObject item)
        {
            item.GetComponent<UpgradeItem>().Selected(false);
        });
        obj.GetComponent<UpgradeItem>().Selected(true);

        _curSelId = param;

        // Listeners of MilitaryUpgrade get the new id before the panel refreshes.
        NotifyManager.RaiseEvent(EventTypes.MilitaryUpgrade, _curSelId);

        // Refreshes the panel and returns the stored level; the current row is level minus one, so
        // level 1 reads row 0.
        int level = UpdateMilitaryInfo();
        string[] curData = TemplateMilitary.Instance().getDataByGroup(_curSelId, level - 1);
        // A row shorter than the template's key count returns early, leaving the icon and preview
        // untouched.
        if (curData.Length < TemplateMilitary.Instance().keynum())
        {
            return;
        }
        int stuffId = int.Parse(curData[TemplateMilitary.Instance().getTypeNum("itemId")]);
        _militaryIcon.spriteName = StuffExchange.Instance().get(stuffId - (int)ShopItemID.ShopItem_Money, "attackIcon");

        _upgradePrefab.SetActive(true);
        // The skeleton array is indexed by id minus 10010001, so id 10010003 uses element 2 and
        // the array order must match the ids.
        _objAnimation.skeletonDataAsset = _skeletonDataList[param - 10010001];
        _objAnimation.AnimationName = "attack";
        _objAnimation.loop = true;
        _objAnimation.Reset();
    }
    //小兵点击
    public void BtnClick(int id)
    {
        // Selects the entry with this id as a click would; an unknown id does nothing.
        foreach (GameObject obj in _mObjList)
        {
            if (obj.GetComponent<UpgradeItem>().GetId() == id)
            {
                BtnClick(obj, id);
                break;
            }
        }
    }

    /************
     * 升级按钮 *
     ************/
    //升级按钮
    public void UpgradeMilitary()
    {
        // Costs come from the row at the current level, the same row UpdateMilitaryInfo shows as
        // the next level's cost.
        int max = TemplateMilitary.Instance().getMaxLevel(_curSelId);
        int curLevel = PlayerPrefs.GetInt(_curSelId.ToString() + "level", 1);
        if (curLevel >= max)
        {
            UIManager.GetInstance().ShowMessageBox("已经达到最高等级", "取消", delegate(GameObject obj)
                {
                    UIManager.GetInstance().CloseMessageBox();
                });
            return;
        }

        int stuffId = TemplateMilitary.Instance().getInt(_curSelId, curLevel, "itemId");
        int allStuffCount = PlayerPrefs.GetInt(stuffId.ToString(), 0);
        int needStuffCount = TemplateMilitary.Instance().getInt(_curSelId, curLevel, "itemCount");

        float needDiamond = 0;
        // Each missing unit of material costs that material's StuffExchange ratio in diamonds;
        // missing gold is priced with the ratio from row 0.
        if (allStuffCount < needStuffCount)
        {
            float needNum = (needStuffCount - allStuffCount) * StuffExchange.Instance().getFloat(stuffId - (int)ShopItemID.ShopItem_Money, "ratio");
            needDiamond += needNum;
        }

        int allGoldCount = PlayerPrefs.GetInt(((int)ShopItemID.ShopItem_Money).ToString(), 0);
        int needGoldCount = TemplateMilitary.Instance().getInt(_curSelId, curLevel, "goldCount");
        if (allGoldCount < needGoldCount)
        {
            float needNum = (needGoldCount - allGoldCount) * StuffExchange.Instance().getFloat(0, "ratio");
            needDiamond += needNum;
        }

        if (needDiamond > 0)
        {
            // Adding 0.5 before the int cast rounds to the nearest diamond with a minimum of 1: a
            // need of 6.2 becomes 6.7 and then 6, a need of 0.3 becomes 0.8 and then 1.
            needDiamond += 0.5f;
            if (needDiamond < 1)
            {
                needDiamond = 1;
            }
            string icon = StuffExchange.Instance().get(stuffId - (int)ShopItemID.ShopItem_Money, "icon");
            // The callback runs when the player confirms the diamond offer in the exchange window.
            UIManager.GetInstance().ShowDiamondExchange(needStuffCount - allStuffCount, needGoldCount - allGoldCount, (int)needDiamond, icon, delegate(GameObject obj)
                {
                    int diamondId = (int)ShopItemID.ShopItem_Diamond;
                    int curHasDiamond = PlayerPrefs.GetInt(diamondId.ToString());
                    UIManager.GetInstance().HideWindow(WindowID.WindowID_DiamondExchange);
                    // With too few diamonds the shop opens with the diamond id as its data, and
                    // level and balances stay as they are.
                    if ((int)needDiamond > curHasDiamond)
                    {
                        ShowWindowData data = new ShowWindowData();
                        data.data = diamondId;
                        UIManager.GetInstance().ShowWindow(WindowID.WindowID_Shop, data);
                    }
                    else
                    {
                        curHasDiamond -= (int)needDiamond;
                        PlayerPrefs.SetInt(diamondId.ToString(), curHasDiamond);
                        UITopbar topbar = (UITopbar)UIManager.GetInstance().GetGameWindow(WindowID.WindowID_TopBar);
                        if (topbar)
                        {
                            topbar.SetDiamondCount(curHasDiamond);
                        }

                        // Diamonds cover the shortfall, so material and gold drop to what is left,
                        // floored at 0: 3 owned against 5 needed leaves 0.
                        int left = allStuffCount - needStuffCount;
                        PlayerPrefs.SetInt(stuffId.ToString(), left < 0 ? 0 : left);

                        left = allGoldCount - needGoldCount;
                        PlayerPrefs.SetInt(((int)ShopItemID.ShopItem_Money).ToString(), left < 0 ? 0 : left);
                        NotifyManager.RaiseEvent(EventTypes.GoldUpdate);
                        UpgradeSucceed();
                    }
                });
        }
        else
        {
            // Without a shortfall priced in diamonds, costs are deducted directly, again floored
            // at 0.
            int left = allStuffCount - needStuffCount;
            PlayerPrefs.SetInt(stuffId.ToString(), left < 0 ? 0 : left);

            left = allGoldCount - needGoldCount;
            PlayerPrefs.SetInt(((int)ShopItemID.ShopItem_Money).ToString(), left < 0 ? 0 : left);
            NotifyManager.RaiseEvent(EventTypes.GoldUpdate);
            UpgradeSucceed();
        }
    }

    public override void ShowWindow(object data = null)
    {
        base.ShowWindow(data);
        // The preview and each direct child of the effect are put on the Military layer every time
        // the window opens.
        _objAnimation.gameObject.layer = LayerMask.NameToLayer(Layers.Military.ToString());
        foreach (Transform child in _upgradeEff.transform)
        {
            child.gameObject.layer = LayerMask.NameToLayer(Layers.Military.ToString());
        }
        _upgradeEff.SetActive(false);
        // When data is given it is cast to a soldier id and selected; otherwise the first entry is
        // selected, so a soldier is selected after every opening.
        if (data != null)
        {
            BtnClick((int)data);
        }
        else
        {
            BtnClick(_mObjList[0], _mObjList[0].GetComponent<UpgradeItem>().GetId());
        }
        UpdateAllStuffCount();
    }

    public void Update()
    {
        // Each frame the preview goes to the UI layer while any child of the pop-up root is
        // active, and back to the Military layer otherwise; the layer is written only when it
        // differs.
        Transform popUpRoot = UIManager.GetInstance().GetTargetRoot(UIWindowType.PopUp);
        bool isActive = true;
        for (int i = 0, count = popUpRoot.childCount; i < count; i++)
        {
            Transform child = popUpRoot.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                isActive = false;
                break;
            }
        }
        if (isActive && _objAnimation.gameObject.layer != LayerMask.NameToLayer(Layers.Military.ToString()))
        {
            _objAnimation.gameObject.layer = LayerMask.NameToLayer(Layers.Military.ToString());
        }
        else if (!isActive && _objAnimation.gameObject.layer != LayerMask.NameToLayer(Layers.UI.ToString()))
        {
            _objAnimation.gameObject.layer = LayerMask.NameToLayer(Layers.UI.ToString());
        }
    }

    //更新随身小兵信息
    int UpdateMilitaryInfo()
    {
        int max = TemplateMilitary.Instance().getMaxLevel(_curSelId);
        int curLevel = PlayerPrefs.GetInt(_curSelId.ToString() + "level", 1);
        int unlock = TemplateMilitary.Instance().getInt(_curSelId, 0, "unlock");
        // The button shows only below max level and once ActiveLevel + 1 reaches the unlock value.
        _btnUpgrade.SetActive(curLevel < max && !(LevelManager.Instance.ActiveLevel + 1 < unlock));
        _level.text = "lv-" + curLevel;
        _name.text = TemplateMilitary.Instance().get(_curSelId, curLevel - 1, "name");
        _description.text = TemplateMilitary.Instance().get(_curSelId, curLevel - 1, "discription");
        _leftLife.SetCount(TemplateMilitary.Instance().getInt(_curSelId, curLevel - 1, "life"));
        _leftAttack.SetCount(TemplateMilitary.Instance().getInt(_curSelId, curLevel - 1, "ATKMax"));
        _leftDefense.SetCount(TemplateMilitary.Instance().getInt(_curSelId, curLevel - 1, "defens"));

        // Below max, the right column shows next row minus current row, e.g. life 120 in row 1 and
        // 100 in row 0 at level 1 gives "+20", plus the next level's material and gold cost.
        if (curLevel < max)
        {
            int addLife = TemplateMilitary.Instance().getInt(_curSelId, curLevel, "life") - TemplateMilitary.Instance().getInt(_curSelId, curLevel - 1, "life");
            _rightLife.text = "+" + addLife.ToString();
            int addAttack = TemplateMilitary.Instance().getInt(_curSelId, curLevel, "ATKMax") - TemplateMilitary.Instance().getInt(_curSelId, curLevel - 1, "ATKMax");
            _rightAttack.text = "+" + addAttack.ToString();
            int addDefend = TemplateMilitary.Instance().getInt(_curSelId, curLevel, "defens") - TemplateMilitary.Instance().getInt(_curSelId, curLevel - 1, "defens");
            _rightDefense.text = "+" + addDefend.ToString();

            int stuffId = TemplateMilitary.Instance().getInt(_curSelId, curLevel, "itemId");
            _stuffIcon.spriteName = StuffExchange.Instance().get(stuffId - (int)ShopItemID.ShopItem_Money, "icon");
            _stuffCount.text = TemplateMilitary.Instance().get(_curSelId, curLevel, "itemCount");

            _goldCount.text = TemplateMilitary.Instance().get(_curSelId, curLevel, "goldCount");
        }
        else
        {
            // At max level there is no next row, so gains and costs are cleared.
            _rightLife.text = string.Empty;
            _rightAttack.text = string.Empty;
            _rightDefense.text = string.Empty;
            _stuffCount.text = string.Empty;
            _goldCount.text = string.Empty;
        }

        return curLevel;
    }

    /************
     * 材料列表 *
     ************/
    //更新材料拥有情况
    public void UpdateAllStuffCount()
    {
        // Reads the three material balances by their shop ids, then refreshes each entry's upgrade
        // hint, which depends on those balances.
        _allStuff1.SetCount(PlayerPrefs.GetInt(((int)ShopItemID.ShopItem_Stuff1).ToString(), 0));
        _allStuff2.SetCount(PlayerPrefs.GetInt(((int)ShopItemID.ShopItem_Stuff2).ToString(), 0));
        _allStuff3.SetCount(PlayerPrefs.GetInt(((int)ShopItemID.ShopItem_Stuff3).ToString(), 0));

        _mObjList.ApplyAllItem(delegate(GameObject item)
        {
            item.GetComponent<UpgradeItem>().UpdateIcon();
        });
    }
	
    //升级成功
    void UpgradeSucceed()
    {
        // The level is raised by one and saved before the panel is redrawn, so the panel shows the
        // new level.
        int curLevel = PlayerPrefs.GetInt(_curSelId.ToString() + "level", 1);
        _objAnimation.AnimationName = "win";
        curLevel++;
        PlayerPrefs.SetInt(_curSelId.ToString() + "level", curLevel);

        UpdateMilitaryInfo();

        // Turning the effect off first makes SetActive(true) activate it again even if it was
        // still active.
        _upgradeEff.SetActive(false);
        _upgradeEff.SetActive(true);

        // Entry hints are refreshed because gold and material have just changed.
        _mObjList.ApplyAllItem(delegate(GameObject item)
        {
            item.GetComponent<UpgradeItem>().UpdateIcon();
        });

        NotifyManager.RaiseEvent(EventTypes.MilitaryUpgradeSucceed, _curSelId);
    }

    bool RetrunPreLogic()
    {
        // Used as the registered return logic and by the close button; always returns true.
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_Level);
        return true;
    }
	
}
