/*
 * Stores a new attack id on the battlefield model; for missile ids (40000 to 49999) it also sends
 * the main camera to its farthest view.
 */
using Core.MVC;
using UnityEngine;

public class CtrAttackIDChange : Controller
{
	public CtrAttackIDChange()
	{
	}

	private void ChangeAttackIDHandle(params object[] objs)
	{
		int attackId = int.Parse(objs[0].ToString());
		ModelBattlefield.Instance.AttackID = attackId;
		if (ConstantFun.IsMissile(attackId))
		{
			Camera.main.SendMessage("MoveToFarthest");
		}
	}

	public override void RegistEventHandle()
	{base.AddEventHandler(EventTypes.ChangeAttackID,new NotifyManager.StandardDelegate(this.ChangeAttackIDHandle));
	}
}
