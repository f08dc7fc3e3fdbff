/*
 * Shows the three goals of ModelInventory's current castle map. Init slides in the first goal;
 * Target1AniFinish and Target2AniFinish then reveal the second and third in turn. The update
 * methods pass a span of GameTarget values to every UITargetItem, and each item acts only on its
 * own type. GetTargetFinishCount counts goals whose finish marker is shown.
 */
using UnityEngine;
using Core.MVC;

public class UIGameTarget : UIView
{
	public UITargetItem[] targetList;
	private TweenPosition aniPos1;
	private TweenPosition aniPos2;
	private TweenPosition aniPos3;
	
	public override void Init(Model model)
	{
		base.Init(model);
		
		// _myModel must be a ModelInventory, and targetList needs at least three items.
		targetList[0].init((_myModel as ModelInventory).CurCastleMap.target1);
		targetList[1].init((_myModel as ModelInventory).CurCastleMap.target2);
		targetList[2].init((_myModel as ModelInventory).CurCastleMap.target3);
		
		// Tweens are looked up once and kept across later Init calls.
		if (aniPos1 == null)
		{
			aniPos1 = targetList[0].gameObject.GetComponent<TweenPosition>();
		}
		if (aniPos2 == null)
		{
			aniPos2 = targetList[1].gameObject.GetComponent<TweenPosition>();
		}
		if (aniPos3 == null)
		{
			aniPos3 = targetList[2].gameObject.GetComponent<TweenPosition>();
		}
		
		// Resetting before hiding goals 2 and 3 makes each replay start from the tween's
		// beginning.
		aniPos1.ResetToBeginning();
		aniPos2.ResetToBeginning();
		aniPos3.ResetToBeginning();
		
		targetList[1].gameObject.SetActive(false);
		targetList[2].gameObject.SetActive(false);
		
		aniPos1.PlayForward();
		
		BindModel(InventoryEvents.UseInventory, UseInventoryHandle);
	}
	
	public void UseInventoryHandle(params object[] objs)
	{
		for (int i = 0; i < targetList.Length; i++)
		{
			// Inventory use refreshes GT_Item_Count_Limit through GT_Military_Use_Limit inclusive;
			// these spans depend on the numeric order of GameTarget members.
			for (GameTarget j = GameTarget.GT_Item_Count_Limit; j <= GameTarget.GT_Military_Use_Limit;j++)
			{
				targetList[i].UpdateTargetParam(j);
			}
		}
	}
	
	public void UpdateCastleInfo()
	{
		for (int i = 0; i < targetList.Length; i++)
		{
			// Castle changes cover GT_Destroy_Building_Count up to, but not including,
			// GT_Item_Count_Limit.
			for (GameTarget j = GameTarget.GT_Destroy_Building_Count; j < GameTarget.GT_Item_Count_Limit; j++)
			{
				targetList[i].UpdateTargetParam(j);
			}
		}
	}
	
	public void UpdateUnitLifeCount(string unitId)
	{
		for (int i = 0; i < targetList.Length; i++)
		{
			// Life-count goals run from GT_Military_Life_Count up to GT_End.
			for (GameTarget j = GameTarget.GT_Military_Life_Count; j < GameTarget.GT_End; j++)
			{
				// Passing unitId makes life-count goals for other units return early.
				targetList[i].UpdateTargetParam(j, unitId);
			}
		}
	}
	
	public void BeginTimer()
	{
		for (int i = 0; i < targetList.Length; i++)
		{
			targetList[i].BeginTimer();
		}
	}
	
	public int GetTargetFinishCount()
	{
		int finishCount = 0;
		for (int i = 0; i < targetList.Length; i++)
		{
			if (targetList[i].IsFinished())
			{
				finishCount++;
			}
		}
		return finishCount;
	}
	
	public void Target1AniFinish()
	{
		targetList[1].gameObject.SetActive(true);
		// Unity's bool check skips a tween that is null or destroyed.
		if (aniPos2)
		{
			aniPos2.PlayForward();
		}
	}
	
	public void Target2AniFinish()
	{
		targetList[2].gameObject.SetActive(true);
		if (aniPos3)
		{
			aniPos3.PlayForward();
		}
	}
	
}
