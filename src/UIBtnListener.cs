using UnityEngine;

/// <summary>
/// Like UIEventListener, but the click handler also gets the number it was registered with.
/// </summary>
public class UIBtnListener : MonoBehaviour
{
	public delegate void ClickDelegate(GameObject go, int param);

	private ClickDelegate _onClick;
	private int _param;

	public static UIBtnListener Get(GameObject go)
	{
		UIBtnListener listener = go.GetComponent<UIBtnListener>();
		if (listener == null)
		{
			listener = go.AddComponent<UIBtnListener>();
		}
		return listener;
	}

	public void SetClickListener(ClickDelegate onClick, int param)
	{
		_onClick = onClick;
		_param = param;
	}

	void OnClick()
	{
		if (_onClick != null)
		{
			_onClick(gameObject, _param);
		}
	}
}
