/*
 * Shows one activity difficulty entry: its stars, a lock icon, and a click that either explains
 * the unlock conditions or enters the activity. Init parses two '<'-separated lock conditions from
 * ActivityConfig and then calls UpdateInfo. UpdateInfo sets the stars and the _unlock flag that
 * OnClick reads. When the entry is unlocked, OnClick stores the level type and difficulty in
 * ManagerGameState and raises EnterActivity.
 */
using UnityEngine;

public class DifficultItem : MonoBehaviour 
{
    public GameObject[] _starArray;
	public GameObject _disableIcon;

	private int _levelType;
	private int _difficultId;
	private bool _unlock;

	private string[] _unlockCondition1;
	private string[] _unlockCondition2;

	public void Init(int type,int difficultId)
	{
		_levelType = type;
		_difficultId = difficultId;

		string param = ActivityConfig.Instance().get(type,difficultId,"lockCondition1");
		if(param != string.Empty)
		   _unlockCondition1 = param.Split('<');

		param = ActivityConfig.Instance().get(type,difficultId,"lockCondition2");
		if(param != string.Empty)
		   _unlockCondition2 = param.Split('<');

		UpdateInfo();
	}

	public void OnClick()
	{
		if(!_unlock)
		{
            UIManager.GetInstance().ShowMessageBox(ConditionDescription(_unlockCondition1) + "\n\n" + ConditionDescription(_unlockCondition2), "取消", (GameObject obj) => { UIManager.GetInstance().CloseMessageBox(null); });
			return;
		}

		ToolSingleton<ManagerGameState>.Instance.LevelType = _levelType;
		ToolSingleton<ManagerGameState>.Instance.DifficultType = _difficultId;

		if(ToolSingleton<ManagerGameState>.Instance.ActivityMapID != string.Empty)
		{
			Core.MVC.NotifyManager.RaiseEvent(EventTypes.EnterActivity,
			                                  ToolSingleton<ManagerGameState>.Instance.ActivityMapID, _levelType, _difficultId);
			return;
		}

		string mapParam = ActivityConfig.Instance().get(_levelType,_difficultId,"mapId");
		string[] mapArray = mapParam.Split('<');

		// Random.Range with int bounds excludes the upper bound, so any entry of the list can be
		// picked; a two-entry value gives index 0 or 1.
		int mapRandomIndex = Random.Range(0,mapArray.Length);

		Debug.Log(mapArray[mapRandomIndex]);

		Core.MVC.NotifyManager.RaiseEvent(EventTypes.EnterActivity, 
		                                  mapArray[mapRandomIndex],_levelType,_difficultId);
	}

	void SetCount(int count)
	{
		// Drives exactly three star objects: a count of 2 shows stars 0 and 1 and hides star 2, a
		// count of 3 or more shows all three, and zero or less hides them all.
		for(int i = 0; i < 3; ++i)
		{
			if(i < count)
			   _starArray[i].SetActive(true);
			else
			   _starArray[i].SetActive(false);
		}
	}

	bool UnLock()
	{
		// A condition with fewer than three parts counts as met; the parts are type, param1 and
		// param2, passed in that order to Condition.
		if(_unlockCondition1.Length > 2 && !Condition(int.Parse(_unlockCondition1[0]),int.Parse(_unlockCondition1[1]),int.Parse(_unlockCondition1[2])))
		   return false;

		if(_unlockCondition2 != null && _unlockCondition2.Length > 2 && !Condition(int.Parse(_unlockCondition2[0]),int.Parse(_unlockCondition2[1]),int.Parse(_unlockCondition2[2])))
		   return false;

		return true;
	}

	// 1.活动星级 2.主线等级
	bool Condition(int type, int param1, int param2)
	{
		// Type 1 needs the star count stored under the key (_levelType + param1), e.g. 10 + 2 read
		// as "12", to reach param2. Type 2 needs ActiveLevel + 1000 >= param1, and any other type
		// passes.
		if(type == 1)
		{
			int count = PlayerPrefs.GetInt((_levelType + param1).ToString(),0);
			if(count < param2)
			   return false;
		}

		if(type == 2)
		{
			if(ToolSingleton<LevelManager>.Instance.ActiveLevel + 1000 < param1)
			   return false;
		}

		return true;
	}

	string ConditionDescription(string[] conditionArray)
	{
		// Called with an array that is null when the config entry was empty.
		if(conditionArray == null || conditionArray.Length == 0)
		   return string.Empty;

		string description = string.Empty;

		if(int.Parse(conditionArray[0]) == 1)
		{
			description = "1.需要" + conditionArray[2] 
				+ "星通关[32CD32]" + ActivityConfig.Instance().get(_levelType,int.Parse(conditionArray[1]),"explain");
		}
		
		if(int.Parse(conditionArray[0]) == 2)
		{
			// param1 is shown as param1 - 1000 + 1, so 1006 displays as 7.
			description += "[ffffff]2.需要通关第[32CD32] " + (int.Parse(conditionArray[1]) - 1000 + 1).ToString() + "剧情关";
		}

		return description;
	}

	public void UpdateInfo()
	{
		// Without a first condition, the stars and lock icon are left untouched and _unlock keeps
		// its previous value.
		if(_unlockCondition1 == null)
		   return;

		int count = PlayerPrefs.GetInt((_levelType + _difficultId).ToString(),0);
		SetCount(count);

		_unlock = UnLock();
		_disableIcon.SetActive(!_unlock);
	}

	public int LevelType
	{
		get{return _levelType;}
	}

	public int DifficultID
	{
		get{return _difficultId;}
	}
}
