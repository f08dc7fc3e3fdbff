using UnityEngine;

/// <summary>
/// Walks the unit in its direction until something on its layers is within attack range ahead.
/// Finishes with 0 and the target when it gets there, with 1 when there is nothing ahead any more
/// or the unit has lost its footing, so that it falls again.
/// </summary>
public class UnitAIMove : UnitAIBase
{
	public GameObject target;
	public Vector3 attackPos;
	protected float _speed;
	protected float _range;
	protected Transform _attackPos;
	protected int _layerMask;
	protected int _direction;

	public void Init(float moveSpeed, Transform attackPos, float attackRange, int layerMask)
	{
		InitController();
		InitAnimation();
		_speed = moveSpeed;
		_attackPos = attackPos;
		_range = attackRange;
		_layerMask = layerMask;
	}

	public void Active(int direction)
	{
		base.Active();
		_direction = direction;
		transform.eulerAngles = direction == (int)UnitDirection.Left ? _rotateLeft : _rotateRight;
		PlayAnim(UnitAnimStates.move, true);
	}

	void Update()
	{
		Vector3 forward = Vector3.right * _direction;
		RaycastHit hit;
		if (Physics.Raycast(_attackPos.position, forward, out hit, _range, _layerMask))
		{
			target = TargetOf(hit.collider);
			attackPos = hit.point;
			Finish(true);
			return;
		}
		if (!_controller.isGrounded || !Physics.Raycast(_attackPos.position, forward, out hit, MaxSearchDistance, _layerMask))
		{
			Finish(false);
			return;
		}
		_controller.Move(forward * _speed * Time.deltaTime);
	}

	protected virtual void Finish(bool reached)
	{
		JobFinished(reached ? 0 : 1);
	}

	/// <summary>
	/// The object whose view a hit collider belongs to: a unit carries its collider itself, a
	/// block's collider sits on a child of the block.
	/// </summary>
	public static GameObject TargetOf(Collider collider)
	{
		if (collider.GetComponent<ViewUnit>() != null)
		{
			return collider.gameObject;
		}
		return collider.transform.parent.gameObject;
	}
}
