using UnityEngine;
using Core.MVC;

/// <summary>
/// Touch input of the battle scenes. A touch that ends before the long-press time raises
/// ClickMouse, one held longer raises LongPress once, both with the screen position; one that
/// moves sideways is a drag. Each change of the touch's state is raised as MouseStateChange with
/// whether a drag goes to the left, None when a new touch begins. Whether the touch is over a
/// window is for the handlers to judge (UIManager.IsMouseOverUI).
/// </summary>
public class ManagerInput : MonoBehaviour
{
	public float longPressTime = 0.5f;
	public float dragDistance = 20f;

	private MouseState _state = MouseState.None;
	private float _downTime;
	private Vector3 _downPos;

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			_downTime = Time.realtimeSinceStartup;
			_downPos = Input.mousePosition;
			ChangeState(MouseState.None, false);
		}
		else if (Input.GetMouseButton(0) && _state == MouseState.None && Mathf.Abs(Input.mousePosition.x - _downPos.x) >= dragDistance)
		{
			ChangeState(MouseState.Drag, Input.mousePosition.x < _downPos.x);
		}
		else if (Input.GetMouseButton(0) && _state == MouseState.None && Time.realtimeSinceStartup - _downTime >= longPressTime)
		{
			ChangeState(MouseState.LongPress, false);
			NotifyManager.RaiseEvent(EventTypes.LongPress, Input.mousePosition);
		}
		if (Input.GetMouseButtonUp(0) && _state == MouseState.None)
		{
			ChangeState(MouseState.Click, false);
			NotifyManager.RaiseEvent(EventTypes.ClickMouse, Input.mousePosition);
		}
	}

	private void ChangeState(MouseState state, bool left)
	{
		if (_state != state)
		{
			_state = state;
			NotifyManager.RaiseEvent(EventTypes.MouseStateChange, state, left);
		}
	}
}
