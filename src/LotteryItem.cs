/*
 * One prize slot of the lottery wheel; OnAwakeInit must run before Init or UpdateCount, because
 * both use the sprite and label it caches.
 */
using UnityEngine;

public class LotteryItem : MonoBehaviour
{
	private UISprite _icon;
	private UILabel _count;
	private float _xishu;
	private int _baseCount;

	public void OnAwakeInit()
	{
		_icon = gameObject.GetComponent<UISprite>();
		_count = gameObject.GetComponentInChildren<UILabel>();
	}

	public void Init(string icon, int count, float xishu)
	{
		_icon.spriteName = icon;
		_baseCount = count;
		_xishu = xishu;
	}

	public void UpdateCount()
	{
		// Example: base 10, xishu 2 and ActiveLevel 1 give 10 * 2^2 = 40, truncated to int for the
		// label.
		var count = _baseCount * Mathf.Pow(ToolSingleton<LevelManager>.Instance.ActiveLevel + 1, _xishu);
		_count.text = ((int)count).ToString();
	}
}
