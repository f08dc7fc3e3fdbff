/*
 * Applies magic damage: the first argument is the target ModelBlock and the second the damage
 * value given to its GetAttack.
 */
using Core.MVC;
using UnityEngine;

public class CtrMagicAttack : Controller
{
	public CtrMagicAttack()
	{
	}

	private void MagicAttackHandle(params object[] objs)
	{
		ModelBlock target = objs[0] as ModelBlock;
		int damage = (int)objs[1];
		target.GetAttack(damage);
	}

	public override void RegistEventHandle()
	{
		base.AddEventHandler(EventTypes.MagicAttack, new NotifyManager.StandardDelegate(this.MagicAttackHandle));
	}
}
