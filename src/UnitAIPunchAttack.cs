using UnityEngine;
using Core.MVC;

/// <summary>
/// A punch: a block target is hit through UnitPunchAttack at the point the move reached, so the
/// blocks around that point take the blow too; a unit is hit as by a melee attack.
/// </summary>
public class UnitAIPunchAttack : UnitAIMeleeAttack
{
	Vector3 _attackPoint;

	public void Active(GameObject target, Vector3 attackPos, int direction)
	{
		_attackPoint = attackPos;
		Active(target, direction);
	}

	protected override void Hit(GameObject target, int damage)
	{
		if (target.GetComponent<ViewBlock>() != null)
		{
			NotifyManager.RaiseEvent(EventTypes.UnitPunchAttack, _attackPoint, damage);
			return;
		}
		base.Hit(target, damage);
	}
}
