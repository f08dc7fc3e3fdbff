using Core.MVC;
using UnityEngine;

/// <summary>
/// Moves the battle camera between its views when asked by message (MoveToLeft, MoveToRight,
/// MoveToNear, MovePreview, MoveToFarthest), over one second, and tells when it has reached the
/// left, right or farthest view.
/// </summary>
public class CameraControl : MonoBehaviour
{
	public Vector3 leftPos = new Vector3(30, 12, -30);
	public Vector3 rightPos = new Vector3(65, 12, -30);
	public Vector3 nearPos = new Vector3(50, 10, -22);
	public Vector3 previewPos = new Vector3(50, 12, -30);
	public Vector3 farthestPos = new Vector3(50, 15, -40);
	public float moveTime = 1f;

	private Vector3 _from;
	private Vector3 _to;
	private float _elapsed;
	private bool _moving;
	private EventTypes _arrived;
	private bool _tellArrival;

	void MoveToLeft()
	{
		MoveTo(leftPos, true, EventTypes.CameraMoveToLeft);
	}

	void MoveToRight()
	{
		MoveTo(rightPos, true, EventTypes.CameraMoveToRight);
	}

	void MoveToNear()
	{
		MoveTo(nearPos, false, EventTypes.CameraMoveToLeft);
	}

	void MovePreview()
	{
		MoveTo(previewPos, false, EventTypes.CameraMoveToLeft);
	}

	void MoveToFarthest()
	{
		MoveTo(farthestPos, true, EventTypes.CameraMoveToFarthest);
	}

	private void MoveTo(Vector3 pos, bool tellArrival, EventTypes arrived)
	{
		_from = transform.position;
		_to = pos;
		_elapsed = 0;
		_moving = true;
		_tellArrival = tellArrival;
		_arrived = arrived;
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
			if (_tellArrival)
			{
				NotifyManager.RaiseEvent(_arrived);
			}
		}
	}
}
