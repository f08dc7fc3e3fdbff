using UnityEngine;

/// <summary>
/// Pulls the unit down through its CharacterController while it is in the air.
/// </summary>
public class UnitAIGravity : UnitAIBase
{
	private Vector3 _gravity;
	private Vector3 _velocity;

	public void Init(Vector3 gravity)
	{
		InitController();
		_gravity = gravity;
		_velocity = Vector3.zero;
	}

	void Update()
	{
		_velocity += _gravity * Time.deltaTime;
		_controller.Move(_velocity * Time.deltaTime);
		if (_controller.isGrounded)
		{
			_velocity = Vector3.zero;
		}
	}
}
