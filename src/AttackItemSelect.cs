using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The troop picker shown before a battle: one entry a troop of the level's stock. Picking an
/// entry puts the troop on the battle bar (while it has room) and shows its description; picking
/// it again takes it off.
/// </summary>
public class AttackItemSelect : MonoBehaviour
{
	public GameObject itemPrefab;
	public UIGrid militoryList;
	public UILabel describe;

	private ModelInventory _inventory;
	private List<AttackSelect> _items = new List<AttackSelect>();

	private AttackItemTable _itemTable;

	public AttackItemTable ItemTable
	{
		get { return _itemTable; }
		set { _itemTable = value; }
	}

	public void InitOnAwake()
	{
		describe.text = string.Empty;
	}

	public void Init(ModelInventory inventory)
	{
		_inventory = inventory;
		gameObject.SetActive(true);
		foreach (AttackSelect item in _items)
		{
			Destroy(item.gameObject);
		}
		_items.Clear();
		foreach (KeyValuePair<int, int> stock in inventory._inventoryCount)
		{
			GameObject go = NGUITools.AddChild(militoryList.gameObject, itemPrefab);
			go.name = "Item" + (_items.Count + 1);
			AttackSelect item = go.GetComponent<AttackSelect>();
			item.Init(stock.Key, stock.Value, inventory.GetIcon(stock.Key), false, TemplateMilitary.Instance().getInt(stock.Key, 0, "unlock"), 0);
			UIBtnListener.Get(go).SetClickListener(ItemClick, stock.Key);
			_items.Add(item);
		}
		militoryList.Reposition();
		describe.text = string.Empty;
	}

	private void ItemClick(GameObject obj, int param)
	{
		AttackSelect item = obj.GetComponent<AttackSelect>();
		item.Selected(!item.IsSelect());
		BtnClick(obj, param);
	}

	/// <summary>
	/// Follows the entry's mark: a marked troop goes on the bar, an unmarked one comes off. A
	/// troop the bar has no room for stays unmarked.
	/// </summary>
	public void BtnClick(GameObject obj, int param)
	{
		AttackSelect item = obj.GetComponent<AttackSelect>();
		if (item.IsSelect())
		{
			if (!ItemTable.AddItem(param))
			{
				item.Selected(false);
			}
		}
		else
		{
			ItemTable.RemoveItem(param);
		}
		describe.text = _inventory.GetDiscription(param);
	}

	public void CancenlSelect(int id)
	{
		AttackSelect item = Find(id);
		if (item != null)
		{
			item.Selected(false);
		}
	}

	/// <summary>
	/// VIP bought before the battle: the stock gains its bonus and the entries show it.
	/// </summary>
	public void UpdateVip()
	{
		_inventory.UpdateInventoryCount();
		foreach (AttackSelect item in _items)
		{
			item.count.text = _inventory.GetCount(item.GetId()).ToString();
		}
	}

	/// <summary>
	/// Marks the troop's own entry as picked, when it was picked on a copy of the list.
	/// </summary>
	public void SelectItem(int id)
	{
		AttackSelect item = Find(id);
		if (item != null)
		{
			item.Selected(true);
		}
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	private AttackSelect Find(int id)
	{
		foreach (AttackSelect item in _items)
		{
			if (item.GetId() == id)
			{
				return item;
			}
		}
		return null;
	}
}
