using UnityEngine;
using Core.MVC;

/// <summary>
/// Strikes its target each interval for a random damage between the low and high damage. A block
/// is hit through UnitAttack, a castle unit through UnitAttackUnit and a dropped unit through
/// UnitBeAttacked. Finishes with 0 when the target is gone or out of reach, with -1 when the unit
/// has lost its footing.
/// </summary>
public class UnitAIMeleeAttack : UnitAIAttack
{
	protected GameObject _target;
	int _lowDamage;
	int _highDamage;

	public void Init(float interval, float range, int lowDamage, int highDamage, string audioName)
	{
		InitController();
		InitAnimation();
		_interval = interval;
		_distance = range;
		_lowDamage = lowDamage;
		_highDamage = highDamage;
		_audioName = audioName;
	}

	public void Active(GameObject target, int direction)
	{
		_target = target;
		base.Active();
	}

	public override void Update()
	{
		if (!_controller.isGrounded)
		{
			JobFinished(-1);
			return;
		}
		base.Update();
	}

	protected override bool CheckTargetAvailable()
	{
		return IsTargetAlive(_target) && Vector3.Distance(_target.GetComponentInChildren<Collider>().bounds.ClosestPoint(_controller.bounds.center), _controller.bounds.center) <= _distance + _controller.radius;
	}

	protected override void AttackTarget()
	{
		_lastAttackTime = Time.time;
		PlayAnim(UnitAnimStates.attack, false);
		ManagerAudio.PlayAudio(_audioName);
		Hit(_target, Random.Range(_lowDamage, _highDamage + 1));
	}

	protected virtual void Hit(GameObject target, int damage)
	{
		Model model = target.GetComponent<View>().MyModel;
		if (model is ModelBlock)
		{
			NotifyManager.RaiseEvent(EventTypes.UnitAttack, model, damage);
		}
		else if (target.layer == 11)
		{
			NotifyManager.RaiseEvent(EventTypes.UnitAttackUnit, model, damage);
		}
		else
		{
			NotifyManager.RaiseEvent(EventTypes.UnitBeAttacked, model, damage);
		}
	}

	/// <summary>
	/// A block or unit that is still standing.
	/// </summary>
	public static bool IsTargetAlive(GameObject target)
	{
		if (target == null || !target.activeInHierarchy)
		{
			return false;
		}
		ViewUnit unit = target.GetComponent<ViewUnit>();
		if (unit != null)
		{
			return unit.isAlive;
		}
		ViewBlock block = target.GetComponent<ViewBlock>();
		return block != null && block.isAlive;
	}
}
