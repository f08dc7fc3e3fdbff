using System;
using UnityEngine;

/// <summary>
/// One slot of the battle bar: a troop or a missile with its stock. Letting go of it hands its id
/// to the release action.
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

	public void Init(int id, int count, string icon, bool enable)
	{
		_id = id;
		_count = count;
		_icon = icon;
		this.icon.spriteName = icon;
		this.count.text = count.ToString();
		GetComponent<Collider>().enabled = enable;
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

	public void Selected(bool selected)
	{
		selectFlag.SetActive(selected);
	}

	void OnPress(bool isPressed)
	{
		if (!isPressed && _releaseAc != null)
		{
			_releaseAc(_id);
		}
	}
}
