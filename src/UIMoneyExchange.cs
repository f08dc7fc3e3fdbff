/*
 * Pop-up that lists gold exchange offers from the TemplateMoney table and slides in and out with a
 * TweenPosition. Each of up to three table rows fills one gold label and creates three ExchangeBtn
 * buttons, one per material, all paying that row's gold amount; the buttons carry out the trades
 * themselves. Showing the window reloads the gold balance from PlayerPrefs and plays the tween
 * forward; hiding plays it in reverse and deactivates the object when it finishes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Core.CSV;

public class UIMoneyExchange : UIBaseWindow, IWindowAnimation
{
    public GameObject _itemPrefab;

    UIGrid _itemGrid;
    GameObject _btnClose;
    UpdateNum _allGold;
    UILabel[] _goldArray; //黄金的数量
    List<GameObject> _objList; //兑换按钮列表
    TweenPosition _twPosition;

    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
        InitWindowData();
        windowID = WindowID.WindowID_MoneyExchange;
        _itemGrid = GameUtility.FindDeepChild<UIGrid>(gameObject, "ItemGrid");
        _btnClose = GameUtility.FindDeepChild(gameObject, "Close").gameObject;
        _allGold = GameUtility.FindDeepChild<UpdateNum>(gameObject, "Self");
        _goldArray = new UILabel[3];
        _goldArray[0] = GameUtility.FindDeepChild<UILabel>(gameObject, "item1/Label");
        _goldArray[1] = GameUtility.FindDeepChild<UILabel>(gameObject, "item2/Label");
        _goldArray[2] = GameUtility.FindDeepChild<UILabel>(gameObject, "item3/Label");
        _objList = new List<GameObject>();

        Dictionary<object, TemplateMoney> dict = CSVManager.GetInstance().GetCsv<TemplateMoney>();
        int count = dict.Count;
        // Rows are read by the int keys 1, 2 and 3, up to the table size, giving at most nine
        // buttons; a missing key among these makes the dictionary indexer throw.
        for (int i = 0; i < 3 && i < count; i++)
        {
            _goldArray[i].text = dict[i + 1].exchangeCount.ToString();
            GameObject newObj = NGUITools.AddChild(_itemGrid.gameObject, _itemPrefab);
            ExchangeBtn item = newObj.GetComponent<ExchangeBtn>();
            item.Init(dict[i + 1].itemCount1, dict[i + 1].exchangeCount, dict[i + 1].itemId1);
            _objList.Add(newObj);

            newObj = NGUITools.AddChild(_itemGrid.gameObject, _itemPrefab);
            item = newObj.GetComponent<ExchangeBtn>();
            item.Init(dict[i + 1].itemCount2, dict[i + 1].exchangeCount, dict[i + 1].itemId2);
            _objList.Add(newObj);

            newObj = NGUITools.AddChild(_itemGrid.gameObject, _itemPrefab);
            item = newObj.GetComponent<ExchangeBtn>();
            item.Init(dict[i + 1].itemCount3, dict[i + 1].exchangeCount, dict[i + 1].itemId3);
            _objList.Add(newObj);
        }
        _itemGrid.Reposition();
        UIEventListener.Get(_btnClose).onClick = delegate(GameObject sender)
        {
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

    public string GoldCount
    {
        set 
        {
            // The setter parses the string, so it must hold an integer.
            _allGold.SetCount(int.Parse(value));
        }
    }

    public override void ShowWindow(object data = null)
    {
        base.ShowWindow(data);
        // Gold is read from PlayerPrefs on every show, so the label reflects trades made since the
        // last opening.
        GoldCount = PlayerPrefs.GetInt(((int)ShopItemID.ShopItem_Money).ToString(), 0).ToString();
        _objList.ApplyAllItem(delegate(GameObject item)
        {
            item.GetComponent<ExchangeBtn>().UpdateBtnState();
        });
        EnterAnimation(delegate()
            {
            });

    }

    public override void HideWindow(Action action = null)
    {
        // The object is deactivated, IsLock cleared and action run only after the reverse tween
        // finishes.
        QuitAnimation(delegate()
            {
                IsLock = false;
                NGUITools.SetActive(gameObject, false);
                if (action != null)
                    action();
            });
    }
    #region IWindowAnimation implementation

    public void EnterAnimation(EventDelegate.Callback onComplete)
    {
        // The tween component is fetched on first use and cached.
        if (_twPosition == null)
        {
            _twPosition = gameObject.GetComponent<TweenPosition>();
        }
        _twPosition.PlayForward();
        // EventDelegate.Set replaces earlier onFinished callbacks, so enter and quit callbacks do
        // not pile up.
        EventDelegate.Set(_twPosition.onFinished, onComplete);;
    }

    public void QuitAnimation(EventDelegate.Callback onComplete)
    {
        if (_twPosition == null)
        {
            _twPosition = gameObject.GetComponent<TweenPosition>();
        }
        _twPosition.PlayReverse();
        EventDelegate.Set(_twPosition.onFinished, onComplete);;
    }

    public void ResetAnimation()
    {
        // Does nothing until Enter or Quit has cached the tween.
        if (_twPosition != null)
        {
            _twPosition.ResetToBeginning();
        }
    }
    #endregion
}
