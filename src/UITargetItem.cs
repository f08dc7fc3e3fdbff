/*
 * One goal row. init parses a target string into a type, two parameters and a time limit, then
 * builds the description. UpdateTargetParam appends the progress and toggles the finish marker.
 * BeginTimer runs a countdown on the progress bar. When time runs out, a timed destroy goal that
 * is still short is shown as timed out and ignores further updates. Whether a goal is finished is
 * just the marker's active state.
 */
using UnityEngine;
using System.Collections;
using Core.CSV;

public class UITargetItem : MonoBehaviour
{
	public UILabel text;
	public GameObject finish;
	
	private string mDescribe;
	private GameTarget mTargetType;
	/// <summary>
	/// The required count for most goal types; param1 is an id, or the percentage for
	/// castle-percent goals.
	/// </summary>
	private int param2;
	/// <summary>
	/// Seconds left; 0 means the goal has no time limit.
	/// </summary>
	private int time;
	private int param1;
	
	private bool timeEnd = false;
	
	/// <summary>
	/// Once set, UpdateTargetParam ignores every later call.
	/// </summary>
	private bool bFailed = false;
	
	private UIProgressBar proBar;
	
	private float totalTime;
	// Use this for initialization
	void Start ()
    {
	}
	
	public void init(string target)
	{
		finish.SetActive(false);
		timeEnd = false;
		bFailed = false;
		time = 0;
		
		// An empty target string keeps GT_Begin, leaves the text as it was and gives time 0.
		mTargetType = GameTarget.GT_Begin;
		
		if (target != string.Empty)
		{
			mDescribe = GetTargetDescribe(target);
			// GetTargetDescribe has just set mTargetType, so this first refresh passes the type
			// check.
			UpdateTargetParam(mTargetType);
		}
		
		if (proBar == null)
		{
			proBar = this.gameObject.GetComponentInChildren<UIProgressBar>();
		}
		// The bar's foreground is shown only for timed goals.
		proBar.foregroundWidget.enabled = (time > 0);
		proBar.value = 1;
	}
	
	public string GetTargetDescribe(string target)
	{
		// Needs at least four numbers: type, param1, param2 and time; for example [type, 1001, 3,
		// 30] means id 1001, 3 needed, 30 seconds.
		int[] param = target.ToIntArray();
		mTargetType = (GameTarget)param[0];
		param1 = param[1];
		param2 = param[2];
		time = param[3];
		
		switch (mTargetType)
		{
		case GameTarget.GT_Destroy_Building_Count:
		{
			string name = string.Empty;
			TemplateRoom room = CSVManager.GetInstance().GetData<TemplateRoom>(param1);
			// The name comes from the room table, then the defense table; if neither has the id,
			// the name is empty.
			if (room == null)
			{
				TemplateDefense defense = CSVManager.GetInstance().GetData<TemplateDefense>(param1);
				if (defense != null)
				{
					name = defense.name;
				}
			}
			else
				name = room.name;
			if (time > 0)
			{
				return string.Format("在{0}秒内摧毁{1}", time, name);
			}
			else
			{
				return string.Format("摧毁{0}", name);
			}
		}
		case GameTarget.GT_Destroy_Castle_Percent:
			if (time > 0)
			{
				return string.Format(
                "在{0}秒内摧毁整体建筑", time, param1);
			}
			else
			{
				return "摧毁整体建筑";
			}
		case GameTarget.GT_Item_Count_Limit:
		{
			TemplateMissile missile = CSVManager.GetInstance().GetData<TemplateMissile>(param1);
			if (missile != null)
			{
			return string.Format(
                "限制使用{0}数量", missile.name);
			}
				// A missing missile row falls through to the empty description at the end.
				break;
		}
		case GameTarget.GT_Item_Use_Limit:
		{
			TemplateMissile missile = CSVManager.GetInstance().GetData<TemplateMissile>(param1);
			if (missile != null)
			{
			return string.Format(
                "使用{0}数量", missile.name);
			}
				break;
		}
		case GameTarget.GT_Military_Count_Limit:
			return string.Format(
                "限制派遣{0}数量", TemplateMilitary.Instance().get(param1, 0, "name"));
		case GameTarget.GT_Military_Use_Limit:
			return string.Format(
                "派遣{0}数量", TemplateMilitary.Instance().get(param1, 0, "name"));
		case GameTarget.GT_Military_Life_Count:
			return string.Format(
                "{0}存活数量", TemplateMilitary.Instance().get(param1, 0, "name"));
		}
		
		return string.Empty;
	}
	
	public void UpdateTargetParam(GameTarget type, string param = null)
	{
		// Each item handles only its own type, and stops updating after a timeout.
		if (mTargetType != type || bFailed)
			return;
		
		string paramStr = null;
		switch (mTargetType)
		{
		case GameTarget.GT_Destroy_Building_Count:
		{
			int destoryCount = ModelBattlefield.Instance.modelCastle.GetCastleDestoryCount(this.param1.ToString());
			// For example, with 3 required and the time over, 2 destroyed shows the timed-out text
			// and sets bFailed, while 3 shows the finish marker.
			if (timeEnd && destoryCount < param2)
			{
				paramStr = "   超时";
				bFailed = true;
			}
			else
			{
				finish.SetActive(destoryCount >= param2);
    			paramStr = string.Format("   {0}/{1}", destoryCount, param2);
			}
			break;
		}
		case GameTarget.GT_Destroy_Castle_Percent:
		{
			int destoryPercent = (int)(ModelBattlefield.Instance.modelCastle.DestoryRate*100);
			if (timeEnd && destoryPercent < param1)
			{
				paramStr = "   超时";
				bFailed = true;
			}
			else
			{
				finish.SetActive(destoryPercent >= param1);
				paramStr = string.Format("   {0}%/{1}%", destoryPercent, param1);
			}
			break;
		}
		case GameTarget.GT_Item_Count_Limit:
		case GameTarget.GT_Military_Count_Limit:
		{
			// The finish marker is re-evaluated on every refresh, so a goal can show finished and
			// later unfinished if the count drops.
			int count = ModelBattlefield.Instance.modelInventory.GetCount(param1);
			finish.SetActive(count >= param2);
   			paramStr = string.Format("   {0}/{1}", count, param2);
			break;
		}
		case GameTarget.GT_Item_Use_Limit:
		case GameTarget.GT_Military_Use_Limit:
		{
 			int count = ModelBattlefield.Instance.modelInventory.GetUseCount(param1);
			finish.SetActive(count >= param2);
   			paramStr = string.Format("   {0}/{1}", count, param2);
			break;
		}
		case GameTarget.GT_Military_Life_Count:
		{
			// A null param, as sent by init and the timer, always refreshes; a different unit id
			// is ignored.
			if(param != null && !param.Equals(param1.ToString()))
				return;
			
			int count = ModelBattlefield.Instance.modelInventory.GetCount(param1);
			if(ManagerBattlefield.Instance != null)
				count += ManagerBattlefield.Instance.GetMilitaryLifeCount(param1.ToString ());
			finish.SetActive(count >= param2);
   			paramStr = string.Format("   {0}/{1}", count, param2);
			break;
		}
		}
		// A type with no matching case leaves paramStr null, so only the description shows.
		text.text = mDescribe + paramStr;
	}
	
	public void BeginTimer()
	{
		if (time > 0)
		{
			totalTime = time;
			StartCoroutine(Counting());
		}
	}
	
	System.Collections.IEnumerator Counting()
	{
		while (time > 0)
		{
			yield return new WaitForSeconds(1f);
			// Decrements first, then divides by the float total: with 30 total, the first second
			// gives 29/30, about 0.967.
			proBar.value = (--time) / totalTime;
		}
		proBar.foregroundWidget.enabled = false;
		timeEnd = true;
		// The final refresh after the timeout lets a timed destroy goal switch to its timed-out
		// state.
		UpdateTargetParam(mTargetType);
	}
	
	public bool IsFinished()
	{
		return finish.activeSelf;
	}
}
