using UnityEngine;
using Core.MVC;

/// <summary>
/// Touch input of the battle scenes. A touch that ends before the long-press time raises
/// ClickMouse, one held longer raises LongPress once, both with the screen position; each change
/// of the touch's state is raised as MouseStateChange, None when a new touch begins. Whether the
/// touch is over a window is for the handlers to judge (UIManager.IsMouseOverUI).
/// </summary>
public class ManagerInput : MonoBehaviour
{
	public float longPressTime = 0.5f;

	private MouseState _state = MouseState.None;
	private float _downTime;

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			_downTime = Time.realtimeSinceStartup;
			ChangeState(MouseState.None);
		}
		else if (Input.GetMouseButton(0) && _state == MouseState.None && Time.realtimeSinceStartup - _downTime >= longPressTime)
		{
			ChangeState(MouseState.LongPress);
			NotifyManager.RaiseEvent(EventTypes.LongPress, Input.mousePosition);
		}
		if (Input.GetMouseButtonUp(0) && _state == MouseState.None)
		{
			ChangeState(MouseState.Click);
			NotifyManager.RaiseEvent(EventTypes.ClickMouse, Input.mousePosition);
		}
	}

	private void ChangeState(MouseState state)
	{
		if (_state != state)
		{
			_state = state;
			NotifyManager.RaiseEvent(EventTypes.MouseStateChange, state, false);
		}
	}
}
