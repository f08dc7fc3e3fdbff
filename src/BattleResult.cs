/*
 * Builds the end-of-battle panel. InitOnAwake caches the child widgets and wires the two defeat
 * buttons, and it must run before Result, which uses those references. Result picks defeat or
 * victory from whether the castle core was destroyed. On victory it grants rewards, writes the
 * best star count, gold and stamina to PlayerPrefs, and fills the reward labels while their icons
 * stay hidden. ShowReward then plays the gold and stuff tweens and either the diamond tween or the
 * item grid tween. AniDiamondEnd brings in the item grid after the diamonds.
 */
using UnityEngine;
using System.Collections.Generic;
using Core.MVC;
using Core.Asset;
using Core.CSV;

public class BattleResult : MonoBehaviour
{
	/// <summary>
	/// Cloned once per item reward under the item grid by AddItemReward.
	/// </summary>
	public GameObject itemPrefab;
	BattleStatisticStar _statisticStar;
	GameObject _victory;
	GameObject _fail;
	UILabel _diamond;
	UIGrid _itemGrid;
	TweenScale _aniDiamond;
	TweenScale _aniItem;
	/// <summary>
	/// Holds the tweens of the gold icon and the three stuff icons, in that order; ShowReward
	/// activates and plays all four together.
	/// </summary>
	List<TweenScale> _aniGold;
	UILabel _gold;
	/// <summary>
	/// Labels for up to three stuff rewards; Result fills slot i from the i-th stuffList key, so
	/// stuffList must hold at most three entries.
	/// </summary>
	UILabel[] _stuff;
	GameObject _jiangli;
	GameObject _goButton;
	GameObject _vipButton;

	public void InitOnAwake()
	{
		_statisticStar = GameUtility.FindDeepChild<BattleStatisticStar>(gameObject, "StarWin");
		_victory = GameUtility.FindDeepChild(gameObject, "Victory").gameObject;
		_fail = GameUtility.FindDeepChild(gameObject, "Fail").gameObject;
		_diamond = GameUtility.FindDeepChild<UILabel>(gameObject, "jiangli/diamondIcon/diamondText");
		_itemGrid = GameUtility.FindDeepChild<UIGrid>(gameObject, "jiangli/ItemGrid");
		_aniDiamond = GameUtility.FindDeepChild<TweenScale>(gameObject, "jiangli/diamondIcon");
		_aniItem = _itemGrid.GetComponent<TweenScale>();

		_aniGold = new List<TweenScale>();
		_gold = GameUtility.FindDeepChild<UILabel>(gameObject, "goldIcon/text");
		// The tween sits on the label's parent icon, so the icon and its text scale together.
		_aniGold.Add(_gold.transform.parent.GetComponent<TweenScale>());

		_stuff = new UILabel[3];
		_stuff[0] = GameUtility.FindDeepChild<UILabel>(gameObject, "stuff1Icon/text");
		_stuff[1] = GameUtility.FindDeepChild<UILabel>(gameObject, "stuff2Icon/text");
		_stuff[2] = GameUtility.FindDeepChild<UILabel>(gameObject, "stuff3Icon/text");
		_aniGold.Add(_stuff[0].transform.parent.GetComponent<TweenScale>());
		_aniGold.Add(_stuff[1].transform.parent.GetComponent<TweenScale>());
		_aniGold.Add(_stuff[2].transform.parent.GetComponent<TweenScale>());
		_jiangli = GameUtility.FindDeepChild(gameObject, "jiangli").gameObject;

		_goButton = GameUtility.FindDeepChild(gameObject, "Fail/goButton").gameObject;
		_vipButton = GameUtility.FindDeepChild(gameObject, "Fail/vipButton").gameObject;
		// Leaving after a defeat first destroys the battlefield model, releases controller 1 and
		// calls Clean on the prefab factory, and only then raises the scene change.
		UIEventListener.Get(_goButton).onClick = delegate(GameObject obj)
		{
			ModelBattlefield.Instance.DestorySelf();
			ManagerController.Instance.ReleaseCTR(1);
			ToolSingleton<AssetPrefabFactory>.Instance.Clean();
			NotifyManager.RaiseEvent(EventTypes.ChangeSceneBegin, SceneNames.SceneLevel, "MilitaryUpgrade2");	//进入基地
		};
		UIEventListener.Get(_vipButton).onClick = delegate(GameObject obj)
		{
			UIManager.GetInstance().ShowWindow(WindowID.WindowID_VipPanel, null);
		};
	}

	/// <summary>
	/// star is the earned star count; BattleStatisticStar shows at most three. Both the defeat and
	/// the victory path return false.
	/// </summary>
	public bool Result(int star)
	{
		gameObject.SetActive(true);

		int battleID = ToolSingleton<LevelManager>.Instance.SelSmallLevel;
		// The best star count is saved under the level id as a string key; the default -1 means no
		// clear is stored yet, which marks a first clear below.
		int battleLastScore = PlayerPrefs.GetInt(battleID.ToString(), -1);

		// Removes the item entries of an earlier showing so rewards don't pile up.
		foreach (Transform t in _itemGrid.transform)
		{
			Object.DestroyObject(t.gameObject);
		}

		ToolSingleton<ManagerAudio>.Instance.StopBG();
		// A core that was not destroyed means defeat: no rewards, zero stars, and the VIP button
		// only while the stored VIP flag is 0.
		if (!ModelBattlefield.Instance.modelCastle.RoomCoreDestory)
		{
			_fail.SetActive(true);
			_victory.SetActive(false);
			_diamond.text = string.Empty;
			_statisticStar.SetCount(0);
			ManagerAudio.PlayAudio("battle_lost");
			_jiangli.SetActive(false);
			// For example, a stored VIP value of 1 hides the button, and a missing key (default 0)
			// shows it.
			_vipButton.SetActive(PlayerPrefs.GetInt("VIP", 0) == 0 ? true : false);
			return false;
		}

		_jiangli.SetActive(true);
		ManagerAudio.PlayAudio("battle_win");
		_statisticStar.SetCount(star);
		_fail.SetActive(false);
		_victory.SetActive(true);

        // A first clear gets GetWinReward on top of the star reward; later clears get the star
        // reward only.
        if (battleLastScore == -1)
        {
            //首次通关奖励 必须在通关之后
            ModelBattlefield.Instance.modelCastle.GetStarReward(0, star);
            ModelBattlefield.Instance.modelCastle.GetWinReward();
        }
        else
            ModelBattlefield.Instance.modelCastle.GetStarReward(0, star);

		//保存本关最高成绩
		if (star > battleLastScore)
			PlayerPrefs.SetInt(battleID.ToString(), star);

		//钻石表现
		_aniDiamond.transform.gameObject.SetActive(false);
		// The diamond icon is hidden just above; ShowReward shows it only when this amount is
		// above 0.
		_diamond.text = string.Format("+{0}", ModelBattlefield.Instance.modelCastle.rewardInfo.diamond);

		//物品
		foreach (KeyValuePair<int, int> item in ModelBattlefield.Instance.modelCastle.rewardInfo.itemList)
		{
			AddItemReward(item.Key, item.Value);
		}

		//金币表现
		_itemGrid.transform.gameObject.SetActive(false);
		// Gold shown is the spoils looted in battle plus the reward gold, for example 120 + 50 =
		// 170, and the same sum is added to the stored money under the ShopItem_Money id.
		int gold = ModelBattlefield.Instance.modelRecord.SpoilsGoldGet;
		gold += ModelBattlefield.Instance.modelCastle.rewardInfo.gold;
		int commandGold = PlayerPrefs.GetInt(((int)ShopItemID.ShopItem_Money).ToString(), 0);
		commandGold += gold;
		PlayerPrefs.SetInt(((int)ShopItemID.ShopItem_Money).ToString(), commandGold);

		_gold.transform.parent.gameObject.SetActive(false);
		_gold.text = gold.ToString();
		int i = 0;
		// The keys are copied to a list so the i-th stuff reward can be looked up by position.
		List<int> stuffIds = new List<int>(ModelBattlefield.Instance.modelCastle.rewardInfo.stuffList.Keys);
		for (int icount = ModelBattlefield.Instance.modelCastle.rewardInfo.stuffList.Count; i < icount; i++)
		{
			_stuff[i].transform.parent.gameObject.SetActive(false);
			_stuff[i].text = ModelBattlefield.Instance.modelCastle.rewardInfo.stuffList[stuffIds[i]].ToString();
			// The sprite row in StuffExchange is the stuff id minus the ShopItem_Money id.
			_stuff[i].transform.parent.GetComponent<UISprite>().spriteName = StuffExchange.Instance().get(stuffIds[i] - (int)ShopItemID.ShopItem_Money, "icon");
		}
		// Unused slots get "0"; ShowReward still activates all four icons, so these slots appear
		// showing 0.
		for (int j = i; j < 3; j++)
		{
			_stuff[j].text = "0";
			_stuff[j].transform.parent.gameObject.SetActive(false);
		}
		//重算当前地图体力
		TemplateCastleMap templateCastleMap = CSVManager.GetInstance().GetData<TemplateCastleMap>(ModelBattlefield.Instance.CurMapID);
		// A win subtracts the map's deductStaminaByWin from stored stamina before the level is
		// marked passed.
		int key = (int)ShopItemID.ShopItem_Stamina;
		int stamina = PlayerPrefs.GetInt(key.ToString(), 0);
		stamina -= templateCastleMap.deductStaminaByWin;
		PlayerPrefs.SetInt(key.ToString(), stamina);
		ToolSingleton<LevelManager>.Instance.PassLevel();
		return false;
	}
	
	/// <summary>
	/// Ids with no TemplateMissile row are skipped, so no entry appears for them.
	/// </summary>
	void AddItemReward(int id, int count)
	{
		TemplateMissile tickItem = CSVManager.GetInstance().GetData<TemplateMissile>(id);
		if (tickItem == null)
		{
			return; 
		}
		GameObject go = NGUITools.AddChild(_itemGrid.gameObject, itemPrefab);
		go.SetActive(true);
		RewardItem script_item = go.GetComponent<RewardItem>();
		script_item.Init(tickItem.icon, count);
	}
	public void ShowReward()
	{
		// Gold and stuff icons always animate from the start.
		_aniGold.ApplyAllItem(item =>
		{
			item.gameObject.SetActive(true);
			item.ResetToBeginning();
			item.PlayForward();
		});
		// With diamonds the grid waits for AniDiamondEnd; without them the grid plays at once if
		// any items were granted.
		if (ModelBattlefield.Instance.modelCastle.rewardInfo.diamond > 0)
		{
			_aniDiamond.ResetToBeginning();
			_aniDiamond.transform.gameObject.SetActive(true);
			this._aniDiamond.PlayForward();
		}
		else if (ModelBattlefield.Instance.modelCastle.rewardInfo.itemList.Count > 0)
		{
			_aniItem.ResetToBeginning();
			_itemGrid.transform.gameObject.SetActive(true);
			this._aniItem.PlayForward();
		}
	}

	/// <summary>
	/// Shows and plays the item grid after the diamond tween; nothing happens when there are no
	/// items.
	/// </summary>
	public void AniDiamondEnd()
	{
		if (ModelBattlefield.Instance.modelCastle.rewardInfo.itemList.Count > 0)
		{
			_aniItem.ResetToBeginning();
			_itemGrid.transform.gameObject.SetActive(true);
			this._aniItem.PlayForward();
		}
	}
}
