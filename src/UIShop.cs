/*
 * Runs a pop-up shop window. On wake it builds one tab for each row of the TemplateShop CSV table
 * and four item slots that are reused. Picking a tab fills those slots from the tab's count list.
 * Diamond purchases subtract the price from the PlayerPrefs balance under key 50000 and add to the
 * item's own PlayerPrefs count. Other purchases go through CallDeviceAPI.PayMoney and are finished
 * in OnCallBack. ShowWindow plays a slide-in tween and then selects the tab given in the show
 * data, or 50000 if there is none.
 */
using UnityEngine;
using System.Collections.Generic;
using Core.MVC;

public class UIShop : UIBaseWindow, IWindowAnimation
{
	/// <summary>
	/// Template cloned once for every CSV row to make the tab list.
	/// </summary>
	public GameObject _tabPrefab;
	/// <summary>
	/// Template cloned four times to make the fixed item slots.
	/// </summary>
	public GameObject _itemPrefab;
	private TweenPosition _twPosition;
	private GameObject _btnClose;
	private UIGrid _tabGrid;
	private UIGrid _itemGrid;
	private UIScrollView _tabScroll;

	/// <summary>
	/// Tab objects, in the order the CSV dictionary enumerates them.
	/// </summary>
	private List<GameObject> _mObjList;
	/// <summary>
	/// Exactly four slots; slot i is bound to click param i + 1.
	/// </summary>
	private List<GameObject> _itemObjList;

	private UILabel _lblExplain;

	/// <summary>
	/// Id of the tab to select after the enter animation finishes.
	/// </summary>
	private int _buyItem;
	/// <summary>
	/// Kept between PayMoney and OnCallBack, because the callback only receives a status string.
	/// </summary>
	private int _buyCount;
	
	private int _money;
	private GameObject _btnClose2;
	public override void InitWindowOnAwake ()
	{
		windowID = WindowID.WindowID_Shop;
		base.InitWindowOnAwake ();
		InitWindowData ();
		_btnClose = GameUtility.FindDeepChild (gameObject, "topLeft/Close").gameObject;
		_tabGrid = GameUtility.FindDeepChild<UIGrid> (gameObject, "Center/Scroll View/Grid");
		_tabScroll = GameUtility.FindDeepChild<UIScrollView> (gameObject, "Center/Scroll View");
		_itemGrid = GameUtility.FindDeepChild<UIGrid> (gameObject, "Center/ItemGrid");
		_lblExplain = GameUtility.FindDeepChild<UILabel> (gameObject, "Center/explain");
		_btnClose2 = GameUtility.FindDeepChild(gameObject, "Center/Close2").gameObject;
		UIEventListener.Get (_btnClose).onClick = (GameObject a) => {
			UIManager.GetInstance ().HideWindow (windowID, null);
		};
		UIEventListener.Get (_btnClose2).onClick = (GameObject a) => {
			UIManager.GetInstance ().HideWindow (windowID, null);
		};
		
		_mObjList = new List<GameObject> ();
		_itemObjList = new List<GameObject> ();
		// A tab's click param is int.Parse(itemId), so a non-numeric itemId throws FormatException
		// during wake.
		Dictionary<object,TemplateShop> _mCsvDict = Core.CSV.CSVManager.GetInstance ().GetCsv<TemplateShop> ();
		foreach (var csvItem in _mCsvDict) {
			GameObject itemObj = NGUITools.AddChild (_tabGrid.gameObject, _tabPrefab);
			itemObj.SetActive (true);
			UIDragScrollView ds=itemObj.GetComponent<UIDragScrollView>();
			
			// Lets a drag that starts on a tab scroll the tab list.
			ds.scrollView=_tabScroll;
			
			ShopTab itemTab = itemObj.GetComponent<ShopTab> ();
			itemTab.Init (csvItem.Value,false);
			
			UIBtnListener listener = UIBtnListener.Get (itemObj);
			listener.SetClickListener (BtnClick, int.Parse (csvItem.Value.itemId));
			_mObjList.Add (itemObj);
		}
		_tabGrid.Reposition ();
		// Slots are created only here, so a tab with more than four pairs shows only its first
		// four.
		for (int i = 0; i < 4; i++) {
			GameObject item= NGUITools.AddChild(_itemGrid.gameObject,_itemPrefab);
			item.SetActive(true);
			UIBtnListener listener = UIBtnListener.Get (item);
			// The param becomes the pay code in ItemClick: the third slot (i = 2) gets 3, which is
			// formatted as "003".
			listener.SetClickListener (ItemClick, i + 1);
			_itemObjList.Add(item);
		}
		_itemGrid.Reposition ();
		
		_buyItem = 50000;
		
	}

	public override void InitWindowData ()
	{
		base.InitWindowData ();
		windowData.windowType = UIWindowType.PopUp;
		windowData.showMode = UIWindowShowMode.NeedBack;
		windowData.colliderMode = UIWindowColliderMode.WithBg;
	}

	private void BtnClick (GameObject gameObj,int param)
	{
		// Deselects every tab first, so only the clicked one stays highlighted.
		this._mObjList.ApplyAllItem ((tab) => {
			tab.GetComponent<ShopTab> ().Selected (false);
		});
		ShopTab item= gameObj.GetComponent<ShopTab>();
		item.Selected (true);
		// Read as pairs. Init receives [d+1] before [d], so {10,6,30,15} fills two slots and hides
		// the other two. The array is expected to have even length.
		int[] itemCount=item.GetCount.ToIntArray();
		int i = 0;
		for (int d = 0; d< itemCount.Length  && i<4 ; d+=2,i++) {
			_itemObjList[i].SetActive(true);
			_itemObjList[i].GetComponent<ShopItem>().Init(item.GetIcon,item.GetMoneyType(),itemCount[d+1].ToString(),itemCount[d].ToString(),item.GetItemId);
		}
		// Hides unused slots so values from the previously selected tab don't remain visible.
		for(int j=i;j<4;j++)
		{
			_itemObjList[j].SetActive(false);
		}
		_lblExplain.text = item.GetExplain;
		
		
	}

	private void ItemClick (GameObject gameObj, int param)
	{
		
		this._itemObjList.ApplyAllItem ((Tab) => {
			Tab.GetComponent<ShopItem>().Selected (false);
		});
		ShopItem item = gameObj.GetComponent<ShopItem> ();
		item.selectForm.SetActive (true);
		// Diamond items are settled locally. Every other money type is sent to the device payment
		// flow.
		if (item.GetMoneyType () == MoneyType.MT_Diamond) {
			int key = 50000;
			
			// A missing key reads as 0, so a new player can't afford anything with diamonds.
			int allDiamond = PlayerPrefs.GetInt (key.ToString ());
			// A balance equal to the price is enough.
			if (allDiamond >= item.GetMoney ()) {
				
				// The owned count of each item is stored under its item id as a string.
				int itemCount = PlayerPrefs.GetInt (item.GetItemId ().ToString ());
				itemCount += item.GetItemCount ();
				PlayerPrefs.SetInt (item.GetItemId ().ToString (), itemCount);
				// The as cast gives null when the game window isn't present, and the table update
				// is then skipped.
				UIGame _UIGame=UIManager.GetInstance().GetGameWindow(WindowID.WindowID_Game) as UIGame;
				if(_UIGame!=null)
				{
					_UIGame._attackItemTable.SetItemCount(item.GetItemId(),itemCount);
				}
				// The balance is written back only after the item has been credited.
				allDiamond -= item.GetMoney ();
				PlayerPrefs.SetInt (key.ToString (), allDiamond);
				this._mObjList.ApplyAllItem ((Item) => {
					Item.GetComponent<ShopTab> ().UpdateCount ();
				});
				{
				
					UITopbar _topBar=UIManager.GetInstance().GetGameWindow(WindowID.WindowID_TopBar) as UITopbar;
					if(_topBar)
					{
						_topBar.SetDiamondCount(allDiamond);
					}
				}
				CallDeviceAPI.GetInStance().DealVirtual(item.name, item.GetMoney(), item.GetItemCount());
			} else {
				UIManager.GetInstance ().ShowMessageBox (
					"没有足够的钻石，\n是否要去购买钻石。",
					"是", (GameObject a) => {
					UIManager.GetInstance ().CloseMessageBox (null);
					// Selects the tab whose item id equals 50000. If no tab matches, nothing
					// happens.
					BuyItem (key);
				},
					"否", (GameObject a) => {
					UIManager.GetInstance ().CloseMessageBox (null);
				});
			}
		} else {
			// These values are only read back in OnCallBack.
			_buyCount=item.GetItemCount();
			_money=item.GetMoney();
			// This assignment replaces any earlier handler, such as the one set by UIVipPanel.
			Msg.Instance.onCallBack=OnCallBack;
			CallDeviceAPI.GetInStance ().PayMoney (param.ToString ("D3"), item.GetMoney ().ToString (),_buyCount);
		}
		
		
	}
	void OnCallBack(string mesg)
	{
		// Only "0" counts as success. Any other string leaves the balance unchanged and _buyCount
		// still set.
		if (mesg == "0") {
			Debug.Log ("PayStat--_money:" + _money + "---diamondAmount:" + _buyCount);
			
			int key = 50000;
			int allDiamond = PlayerPrefs.GetInt (key.ToString ());
			
			// Credits the balance under key 50000, not the item's own key.
			PlayerPrefs.SetInt (key.ToString (), allDiamond + _buyCount);
			this._mObjList.ApplyAllItem ((Item) => {
				Item.GetComponent<ShopTab> ().UpdateCount ();
			});
			
			UITopbar _topBar=UIManager.GetInstance().GetGameWindow(WindowID.WindowID_TopBar) as UITopbar;
			if(_topBar)
			{
				_topBar.SetDiamondCount(allDiamond+_buyCount);
			}
			// Shows the first-recharge window once, on the first successful payment.
			if (PlayerPrefs.GetInt ("FirstRecharge", 0) == 0) {
				PlayerPrefs.SetInt ("FirstRecharge", 1);
				UIManager.GetInstance ().ShowWindow (WindowID.WindowID_FirstRecharge, null);
			}
			CallDeviceAPI.GetInStance().PayStat(_money,_buyCount);
			_buyCount=0;
		}
		
	}
	public override void ShowWindow (object data = null)
	{
		base.ShowWindow (data);
		this._mObjList.ApplyAllItem ((Item) => {
			Item.GetComponent<ShopTab> ().UpdateCount ();
		});
		
		// Reset on every show so that data from an earlier show doesn't carry over.
		_buyItem = 50000;
		if (data != null) {
			_buyItem = (int)data;
		}
		
		EnterAnimation (() => {
			this.BuyItem (_buyItem);
		});
	}

	public override void HideWindow (System.Action action)
	{
		// IsLock stays set until the reverse tween's finish callback runs.
		IsLock = true;
		QuitAnimation (() => {
			IsLock = false;
			NGUITools.SetActive (gameObject, false);
			if (action != null) {
				action ();
			}
		});
	}

	public void EnterAnimation (EventDelegate.Callback onComplete)
	{
		if (_twPosition == null) {
			
			// Looked up on first use from the first TweenPosition among the children.
			_twPosition = gameObject.GetComponentInChildren<TweenPosition>();
		}
		
		_twPosition.PlayForward ();
		// Set replaces the earlier finish callback, so only the latest callback runs.
		EventDelegate.Set (_twPosition.onFinished, onComplete);
	}

	public void QuitAnimation (EventDelegate.Callback onComplete)
	{
		if (_twPosition == null) {
			_twPosition = gameObject.GetComponentInChildren<TweenPosition>();
		}
		_twPosition.PlayReverse ();
		EventDelegate.Set (_twPosition.onFinished, onComplete);
	}

	public void ResetAnimation ()
	{
		if (_twPosition != null) {
			_twPosition.ResetToBeginning ();
		}
	}
	public void BuyItem (int id)
	{
		foreach (GameObject item in _mObjList) {
			ShopTab mView = item.GetComponent<ShopTab> ();
			if (mView.GetItemId == id) {
				// Param 0 is passed because BtnClick doesn't read its param.
				BtnClick (item, 0);
				break;
			}
		}
	}
}
