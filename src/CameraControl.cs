using Core.MVC;
using UnityEngine;

/// <summary>
/// Moves the battle camera to its farthest view when asked by message (MoveToFarthest), over one
/// second, and tells when it is there.
/// </summary>
public class CameraControl : MonoBehaviour
{
	public Vector3 farthestPos = new Vector3(50, 15, -40);
	public float moveTime = 1f;

	private Vector3 _from;
	private Vector3 _to;
	private float _elapsed;
	private bool _moving;

	void MoveToFarthest()
	{
		_from = transform.position;
		_to = farthestPos;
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
			NotifyManager.RaiseEvent(EventTypes.CameraMoveToFarthest);
		}
	}
}
