using UnityEngine;

/// <summary>
/// Looks for the nearest thing on its layers within attack range of the attack position and
/// finishes with 1 when it has one; until then it walks towards the nearest one within the search
/// distance. Finishes with 0 when there is none or the unit has lost its footing.
/// </summary>
public class UnitAISphereSearch : UnitAIBase
{
	public GameObject target;
	public Vector3 attackPos;
	float _speed;
	float _range;
	Transform _self;
	Transform _attackPos;
	int _layerMask;

	public void Init(float moveSpeed, Transform self, Transform attackPos, float attackRange, int layerMask)
	{
		InitController();
		InitAnimation();
		_speed = moveSpeed;
		_self = self;
		_attackPos = attackPos;
		_range = attackRange;
		_layerMask = layerMask;
	}

	public void Active(int state)
	{
		base.Active();
		PlayAnim(UnitAnimStates.move, true);
	}

	void Update()
	{
		Collider nearest = Nearest(_attackPos.position, _range);
		if (nearest != null)
		{
			target = UnitAIMove.TargetOf(nearest);
			attackPos = nearest.bounds.center;
			JobFinished(1);
			return;
		}
		nearest = Nearest(_self.position, MaxSearchDistance);
		if (nearest == null || !_controller.isGrounded)
		{
			JobFinished(0);
			return;
		}
		int direction = nearest.bounds.center.x < _self.position.x ? (int)UnitDirection.Left : (int)UnitDirection.Right;
		transform.eulerAngles = direction == (int)UnitDirection.Left ? _rotateLeft : _rotateRight;
		_controller.Move(Vector3.right * direction * _speed * Time.deltaTime);
	}

	Collider Nearest(Vector3 from, float radius)
	{
		Collider nearest = null;
		float best = float.MaxValue;
		foreach (Collider collider in Physics.OverlapSphere(from, radius, _layerMask))
		{
			float distance = Vector3.Distance(collider.bounds.ClosestPoint(from), from);
			if (distance < best)
			{
				best = distance;
				nearest = collider;
			}
		}
		return nearest;
	}
}
