using UnityEngine;

/// <summary>
/// Runs the unit to the given point along the ground and finishes with 1 when it is there.
/// </summary>
public class UnitAIFlee : UnitAIBase
{
	float _speed;
	Vector3 _fleePos;

	public void Init(float moveSpeed, Transform attackPos)
	{
		InitController();
		InitAnimation();
		_speed = moveSpeed;
	}

	public void Active(Vector3 pos)
	{
		base.Active();
		_fleePos = pos;
		transform.eulerAngles = pos.x < transform.position.x ? _rotateLeft : _rotateRight;
		PlayAnim(UnitAnimStates.move, true);
	}

	void Update()
	{
		float remaining = _fleePos.x - transform.position.x;
		float step = _speed * Time.deltaTime;
		if (Mathf.Abs(remaining) <= step)
		{
			_controller.Move(Vector3.right * remaining);
			JobFinished(1);
			return;
		}
		_controller.Move(Vector3.right * Mathf.Sign(remaining) * step);
	}
}
