/*
 * Shows the result popup after an activity battle and grants its rewards. ShowWindow resets the
 * slide tween, clones the on-screen game target when the castle core was destroyed, and plays the
 * enter tween. When that tween finishes, the star count from the UIGame window goes to Result.
 * Result picks the victory or failure display; on victory GetReward stores the best star count and
 * adds gold and material to PlayerPrefs, and then stamina is reduced. IsLock is cleared when the
 * enter tween finishes and set while the quit tween runs.
 */
using UnityEngine;
using System;

public class UIActivityResult : UIBaseWindow,IWindowAnimation
{
	private TweenPosition _twPosition;

	private GameObject _btnReturn;
	private GameObject _btnRestart;

	private Transform _gameTarget;
	private Transform _gameTargetCopy;

	private GameObject _rewardObj;
	private UILabel _percent;

	private UILabel _stuffCount;
	private UISprite _stuffIcon;
	private UILabel _goldCount;

	private BattleStatisticStar _statisticStar;

	private GameObject _victory;
	private GameObject _fail;

	public override void InitWindowOnAwake()
	{
		windowID = WindowID.WindowID_ActivityResult;
		base.InitWindowOnAwake();
		this.InitWindowData();

		_btnReturn = GameUtility.FindDeepChild(gameObject,"BtnReturn").gameObject;
		_btnRestart = GameUtility.FindDeepChild(gameObject,"Restart").gameObject;
		_gameTarget = GameUtility.FindDeepChild(gameObject,"GameTarget");

		_rewardObj = GameUtility.FindDeepChild(gameObject,"jiangli").gameObject;
		_percent = GameUtility.FindDeepChild<UILabel>(gameObject,"jiangli/percent");

		_stuffCount = GameUtility.FindDeepChild<UILabel>(gameObject,"jiangli/stuff1Icon/text");
		_stuffIcon = GameUtility.FindDeepChild<UISprite>(gameObject,"jiangli/stuff1Icon");
		_goldCount = GameUtility.FindDeepChild<UILabel>(gameObject,"jiangli/goldIcon/text");

		_statisticStar = GameUtility.FindDeepChild<BattleStatisticStar>(gameObject,"StarWin");

		_victory = GameUtility.FindDeepChild(gameObject,"Victory").gameObject;
		_fail = GameUtility.FindDeepChild(gameObject,"Fail").gameObject;

		UIEventListener.Get(_btnReturn).onClick = (GameObject a) => {
			ManagerActivity.Instance.ReturnUIActivity();
		};

		UIEventListener.Get(_btnRestart).onClick = (GameObject a) => {
			ManagerActivity.Instance.Restart();
		};
	}

	public override void InitWindowData ()
	{
		base.InitWindowData ();
		windowData.windowType = UIWindowType.PopUp;
		windowData.showMode = UIWindowShowMode.NeedBack;
		windowData.colliderMode = UIWindowColliderMode.WithBg;
	}

	public override void ShowWindow(object data = null)
	{
		ResetAnimation();
		base.ShowWindow(data);

		// A copy from an earlier showing is destroyed first, so repeated results do not stack
		// clones under _gameTarget.
		if(_gameTargetCopy != null)
		   GameObject.DestroyObject(_gameTargetCopy.gameObject);

        if (ModelBattlefield.Instance.modelCastle.RoomCoreDestory)
        {
			Transform rightGameTarget = GameObject.Find("TopRight/GameTarget").transform;
			_gameTargetCopy = GameObject.Instantiate(rightGameTarget) as Transform;
	        // The copy is placed at _gameTarget's local origin, and _gameTarget's own local
	        // rotation and scale are copied onto it.
	        _gameTargetCopy.parent = _gameTarget;
	        _gameTargetCopy.localPosition = Vector3.zero;
	        _gameTargetCopy.localRotation = _gameTarget.localRotation;
	        _gameTargetCopy.localScale = _gameTarget.localScale;
		}

        EnterAnimation(delegate
        {
            UIGame game = (UIGame)UIManager.GetInstance().GetGameWindow(WindowID.WindowID_Game);
            int star = game.GameTarget.GetTargetFinishCount();
            game.HideCountdown();

            Result(star);
            IsLock = false;
        });
	}

	public override void HideWindow (Action action)
	{
		IsLock = true;
		// After the reverse tween ends, the window is deactivated and only then is the caller's
		// action invoked, if one was given.
		QuitAnimation(delegate { IsLock = false; NGUITools.SetActive(gameObject, false); if (action != null) action(); });
	}

	#region 动画
	public void EnterAnimation(EventDelegate.Callback onComplete)
	{
		if(_twPosition == null)
		   _twPosition = this.gameObject.GetComponent<TweenPosition>();
		
		_twPosition.PlayForward();
		// EventDelegate.Set replaces earlier onFinished callbacks, so the enter and quit callbacks
		// on the shared tween do not both run.
		EventDelegate.Set(_twPosition.onFinished,onComplete);
	}
	
	public void QuitAnimation(EventDelegate.Callback onComplete)
	{
		if(_twPosition == null)
		   _twPosition = this.gameObject.GetComponent<TweenPosition>();
		
		_twPosition.PlayReverse();
		EventDelegate.Set(_twPosition.onFinished,onComplete);
	}
	
	public void ResetAnimation()
	{
		if(_twPosition != null)
		   _twPosition.ResetToBeginning();
	}
	#endregion

	void GetReward(int starCount)
	{
		// Result deactivates the reward object for a failed battle or zero stars, so those cases
		// grant nothing here.
		if(!_rewardObj.activeSelf)
		   return;

		int type = ToolSingleton<ManagerGameState>.Instance.LevelType;
		int difficultId = ToolSingleton<ManagerGameState>.Instance.DifficultType;

		// 星级记忆
		int oldStarCount = PlayerPrefs.GetInt((type + difficultId).ToString(),0);
		// Only a higher star count is saved; the key (type + difficultId) is the same one
		// DifficultItem reads for its stars and unlock checks.
		if(starCount > oldStarCount)
		   PlayerPrefs.SetInt((type + difficultId).ToString(),starCount);

		float resultPercent = 1.0f;

		// One star uses onePercent, two stars use twoPercent, and any other count keeps 1.0, the
		// full reward.
		if(starCount == 1)
		{
			resultPercent = ActivityConfig.Instance().getFloat(type,difficultId,"onePercent");
		}
		else if(starCount == 2)
		{
		   	resultPercent = ActivityConfig.Instance().getFloat(type,difficultId,"twoPercent");
		}

		_percent.text = ((int)(resultPercent * 100)).ToString() + "%";

		int goldReward = ActivityConfig.Instance().getInt(type,difficultId,"goldReward");
		// E.g. a goldReward of 200 at 0.5 yields 100, which is shown and added to the money total;
		// fractions are truncated by the int cast.
		float resultGold = goldReward * resultPercent;
		_goldCount.text = ((int)resultGold).ToString();

		string materelId1 = ((int)ShopItemID.ShopItem_Money).ToString();
		int allGold = PlayerPrefs.GetInt(materelId1,0);
		PlayerPrefs.SetInt(materelId1,allGold + (int)resultGold);

		// stuffReward has the form itemId<count. The icon is looked up at itemId minus
		// ShopItem_Money, and a count of 5 at 0.5 grants (int)2.5 = 2.
		string[] stuffReward = ActivityConfig.Instance().get(type,difficultId,"stuffReward").Split('<');
		_stuffIcon.spriteName = StuffExchange.Instance().get(int.Parse(stuffReward[0]) -(int)ShopItemID.ShopItem_Money,
		                                                     "icon");
		float resultCount = int.Parse(stuffReward[1]) * resultPercent;
		_stuffCount.text = ((int)resultCount).ToString();

		PlayerPrefs.SetInt(stuffReward[0],PlayerPrefs.GetInt(stuffReward[0],0) + (int)resultCount);
	}

	void Result(int star)
	{
		ToolSingleton<ManagerAudio>.Instance.StopBG();

		// A failed battle shows zero stars, hides the reward and returns before the stamina
		// deduction below.
		if (!ModelBattlefield.Instance.modelCastle.RoomCoreDestory)
        {
			_fail.SetActive(true);
			_victory.SetActive(false);
			_statisticStar.SetCount(0);

			ManagerAudio.PlayAudio("battle_lost");

			_rewardObj.SetActive(false);
			return;
		}

		ManagerAudio.PlayAudio("battle_win");
		_statisticStar.SetCount(star);
		_fail.SetActive(false);
		_victory.SetActive(true);

		_rewardObj.SetActive(star > 0);
		GetReward(star);

		// 耐力减去胜利获取

		int staminaKey = (int)ShopItemID.ShopItem_Stamina;
		// On victory, staminaByWin is subtracted from the stored stamina whatever the star count,
		// zero included.
		int oldStamina = PlayerPrefs.GetInt(staminaKey.ToString(),0);

		oldStamina -= ActivityConfig.Instance().getInt(ToolSingleton<ManagerGameState>.Instance.LevelType,
		                                               ToolSingleton<ManagerGameState>.Instance.DifficultType,
		                                               "staminaByWin");
		PlayerPrefs.SetInt(staminaKey.ToString(),oldStamina);
	}
}
