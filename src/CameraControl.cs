using Core.MVC;
using UnityEngine;

/// <summary>
/// Moves the battle camera when asked by message, over one second, and tells when it is there:
/// to the left (where troops are dropped), to the right (the castle), or back to its farthest
/// view (MoveToFarthest, and MovePreview for the intro). MoveToNear puts it close at once.
/// </summary>
public class CameraControl : MonoBehaviour
{
	public Vector3 nearPos = new Vector3(40, 10, -25);
	public Vector3 leftPos = new Vector3(40, 12, -30);
	public Vector3 rightPos = new Vector3(60, 12, -30);
	public Vector3 farthestPos = new Vector3(50, 15, -40);
	public float moveTime = 1f;

	private Vector3 _from;
	private Vector3 _to;
	private float _elapsed;
	private bool _moving;
	private EventTypes _arrived;

	void MoveToNear()
	{
		transform.position = nearPos;
	}

	void MoveToLeft()
	{
		MoveTo(leftPos, EventTypes.CameraMoveToLeft);
	}

	void MoveToRight()
	{
		MoveTo(rightPos, EventTypes.CameraMoveToRight);
	}

	void MoveToFarthest()
	{
		MoveTo(farthestPos, EventTypes.CameraMoveToFarthest);
	}

	void MovePreview()
	{
		MoveToFarthest();
	}

	/// <summary>
	/// Asked again on the way to the same place, it keeps going.
	/// </summary>
	private void MoveTo(Vector3 to, EventTypes arrived)
	{
		if (_moving && _to == to)
		{
			return;
		}
		_from = transform.position;
		_to = to;
		_arrived = arrived;
		_elapsed = 0;
		_moving = true;
	}

	void Update()
	{
		if (!_moving)
		{
			return;
		}
		_elapsed += Time.deltaTime;
		transform.position = Vector3.Lerp(_from, _to, _elapsed / moveTime);
		if (_elapsed >= moveTime)
		{
			_moving = false;
			NotifyManager.RaiseEvent(_arrived);
		}
	}
}
