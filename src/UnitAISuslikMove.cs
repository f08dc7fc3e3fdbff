using UnityEngine;

/// <summary>
/// The suslik finds its own way: it drills into whatever on its layers lies right under its feet,
/// otherwise it walks towards the nearest thing on either side until that is within range.
/// Finishes with 1 and the target when it has one, with 0 when there is nothing left to go for.
/// </summary>
public class UnitAISuslikMove : UnitAIBase
{
	public GameObject target;
	public int _direction = (int)UnitDirection.Right;
	float _speed;
	float _range;
	Transform _self;
	int _layerMask;

	public void Init(float moveSpeed, Transform self, float attackRange, int layerMask)
	{
		InitController();
		InitAnimation();
		_speed = moveSpeed;
		_self = self;
		_range = attackRange;
		_layerMask = layerMask;
	}

	public override void Active()
	{
		base.Active();
		PlayAnim(UnitAnimStates.move, true);
	}

	void Update()
	{
		Vector3 middle = _self.position + Vector3.up;
		RaycastHit hit;
		if (Physics.Raycast(middle, Vector3.down, out hit, _range + 1, _layerMask)
			|| Physics.Raycast(middle, Vector3.right * _direction, out hit, _range + _controller.radius, _layerMask))
		{
			target = UnitAIMove.TargetOf(hit.collider);
			JobFinished(1);
			return;
		}
		int side = UnitAIFindDirection.NearestSide(middle, _layerMask, MaxSearchDistance);
		if (side == 0)
		{
			JobFinished(0);
			return;
		}
		_direction = side;
		transform.eulerAngles = _direction == (int)UnitDirection.Left ? _rotateLeft : _rotateRight;
		_controller.Move(Vector3.right * _direction * _speed * Time.deltaTime);
	}
}
