using UnityEngine;

/// <summary>
/// One troop in a pick list: its icon and count, a mark while it is picked, and a lock while the
/// troop is not yet unlocked.
/// </summary>
public class AttackSelect : MonoBehaviour
{
	public UISprite icon;
	public UILabel count;
	public GameObject selectFlag;
	public GameObject objlock;

	private int _id;
	private bool _isSelect;

	public void Init(int id, int count, string icon, bool isSelect, int unlock, int itemId)
	{
		_id = id;
		this.icon.spriteName = icon;
		this.count.text = count.ToString();
		Selected(isSelect);
		objlock.SetActive(ToolSingleton<LevelManager>.Instance.ActiveLevel + 1 < unlock);
	}

	public int GetId()
	{
		return _id;
	}

	public void SetId(int id)
	{
		_id = id;
	}

	public bool IsSelect()
	{
		return _isSelect;
	}

	public void Selected(bool selected)
	{
		_isSelect = selected;
		selectFlag.SetActive(selected);
	}
}
