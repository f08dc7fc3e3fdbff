using System;
using System.Collections.Generic;
using Core.CSV;
using Core.MVC;
using UnityEngine;

/// <summary>
/// The battle bar: the troops picked for the battle and the two missiles. Before the battle a tap
/// on a troop takes it off the bar; once the battle runs, a tap makes the slot the attack item.
/// </summary>
public class AttackItemTable : MonoBehaviour
{
	public AttackItem[] militaryItems;
	public AttackItem[] missileItems;

	private ModelInventory _inventory;
	private Action<int> _removeFun;
	private List<int> _selected = new List<int>();
	private bool _started;

	public void InitOnAwake()
	{
		foreach (AttackItem item in militaryItems)
		{
			item.AddReleaseAc(BtnClick);
		}
		foreach (AttackItem item in missileItems)
		{
			item.AddReleaseAc(BtnClick);
		}
	}

	public void Init(ModelInventory inventory)
	{
		_inventory = inventory;
		_started = false;
		_selected.Clear();
		if (PlayerPrefs.GetInt("VIP", 0) != 0)
		{
			inventory.UpdateInventoryCount();
		}
		int[] missiles = { 40000, 40001 };
		for (int i = 0; i < missileItems.Length; i++)
		{
			TemplateMissile missile = CSVManager.GetInstance().GetData<TemplateMissile>(missiles[i]);
			missileItems[i].Init(missiles[i], inventory.GetMissileCount(missiles[i]), missile.icon, true);
			missileItems[i].Selected(false);
		}
		Refresh();
	}

	/// <summary>
	/// The counts follow the stock as troops and missiles are used.
	/// </summary>
	void Update()
	{
		if (_inventory == null)
		{
			return;
		}
		foreach (AttackItem item in militaryItems)
		{
			if (item.gameObject.activeSelf && item.GetCount() != _inventory.GetCount(item.GetId()))
			{
				item.Init(item.GetId(), _inventory.GetCount(item.GetId()), item.GetIcon(), true);
			}
		}
		foreach (AttackItem item in missileItems)
		{
			if (item.GetCount() != _inventory.GetMissileCount(item.GetId()))
			{
				item.Init(item.GetId(), _inventory.GetMissileCount(item.GetId()), item.GetIcon(), true);
			}
		}
	}

	public void SetRemoveItemFun(Action<int> removeFun)
	{
		_removeFun = removeFun;
	}

	/// <summary>
	/// True once at least one troop is on the bar; otherwise the player is told to pick one.
	/// </summary>
	public bool IsSelectMilitary(int level)
	{
		if (_selected.Count > 0)
		{
			return true;
		}
		UIManager.GetInstance().ShowErrorMessage("请选择出战的兵种");
		return false;
	}

	/// <summary>
	/// The battle starts: the picked troops are all that can be sent, and the first is armed.
	/// </summary>
	public void GameStart()
	{
		_started = true;
		int total = 0;
		foreach (int id in _selected)
		{
			total += _inventory.GetCount(id);
		}
		_inventory.MilitaryTotalCount = total;
		BtnClick(_selected[0]);
	}

	public void BtnClick(int id)
	{
		if (!_started)
		{
			if (_selected.Contains(id))
			{
				RemoveItem(id);
				if (_removeFun != null)
				{
					_removeFun(id);
				}
			}
			return;
		}
		foreach (AttackItem item in militaryItems)
		{
			item.Selected(item.gameObject.activeSelf && item.GetId() == id);
		}
		foreach (AttackItem item in missileItems)
		{
			item.Selected(item.GetId() == id);
		}
		NotifyManager.RaiseEvent(EventTypes.ChangeAttackID, id);
	}

	public void SetItemCount(int itemId, int count)
	{
		foreach (AttackItem item in missileItems)
		{
			if (item.GetId() == itemId)
			{
				item.Init(itemId, count, item.GetIcon(), true);
			}
		}
	}

	public bool AddItem(int id)
	{
		if (_selected.Contains(id))
		{
			return true;
		}
		if (_selected.Count >= militaryItems.Length)
		{
			return false;
		}
		_selected.Add(id);
		Refresh();
		return true;
	}

	public void RemoveItem(int id)
	{
		_selected.Remove(id);
		Refresh();
	}

	/// <summary>
	/// The troops on the bar show their stock again, after VIP added to it.
	/// </summary>
	public void AddAttackItem()
	{
		Refresh();
	}

	private void Refresh()
	{
		for (int i = 0; i < militaryItems.Length; i++)
		{
			bool used = i < _selected.Count;
			militaryItems[i].gameObject.SetActive(used);
			if (used)
			{
				militaryItems[i].Init(_selected[i], _inventory.GetCount(_selected[i]), _inventory.GetIcon(_selected[i]), true);
				militaryItems[i].Selected(false);
			}
		}
	}
}
