using System;
using UnityEngine;

/// <summary>
/// One slot of the battle bar: a troop or a missile with its stock. Pressing it runs the tooltip
/// action; letting go of it hands its id to the release action.
/// </summary>
public class AttackItem : MonoBehaviour
{
	public UISprite icon;
	public UILabel count;
	public GameObject selectFlag;

	private int _id;
	private int _count;
	private string _icon;
	private Action<int> _releaseAc;
	private Action _tooltipAc;

	/// <summary>
	/// A slot that is not enabled shows its icon dimmed.
	/// </summary>
	public void Init(int id, int count, string icon, bool enable)
	{
		_id = id;
		_count = count;
		_icon = icon;
		this.icon.spriteName = icon;
		this.count.text = count.ToString();
		this.icon.alpha = enable ? 1f : 0.5f;
	}

	public int GetId()
	{
		return _id;
	}

	public int GetCount()
	{
		return _count;
	}

	public string GetIcon()
	{
		return _icon;
	}

	public void AddReleaseAc(Action<int> ac)
	{
		_releaseAc = ac;
	}

	public void AddTooltipAc(Action ac)
	{
		_tooltipAc = ac;
	}

	public void Selected(bool selected)
	{
		selectFlag.SetActive(selected);
	}

	void OnPress(bool isPressed)
	{
		if (isPressed && _tooltipAc != null)
		{
			_tooltipAc();
		}
		if (!isPressed && _releaseAc != null)
		{
			_releaseAc(_id);
		}
	}
}
