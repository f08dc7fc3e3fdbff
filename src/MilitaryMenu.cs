/*
 * Builds the edit-mode grid of eight unit buttons, ids 10010001 to 10010008. Each count is stored
 * only as its label text. A click adds one, or removes one while Left Control is held, never going
 * below zero. After each click, and after counts arrive with the EditInventoryNum event, the whole
 * id-to-item dictionary is passed to ModelEditCastle.SetMilitaryList.
 */
using UnityEngine;
using System.Collections.Generic;
using Core.MVC;

public class MilitaryMenu : MonoBehaviour
{	
	#region Use Instead DataCenter
	/// <summary>
	/// Keyed by unit id; the values are the item components, and each holds its count in its label
	/// text.
	/// </summary>
	private Dictionary<int, MilitaryItem> militaryList = new Dictionary<int, MilitaryItem>();	//临时存储库存兵种数量
	#endregion
	
	public GameObject itemPrefab;
	public UIGrid itemGrid;
	private bool _ctrlKeyDown = false;
	
	public GameObject scrollBar;
	
	// Use this for initialization
	void Start ()
    {
		// Registered in Start and removed in OnDestroy, so the handler lives as long as the menu
		// does.
		NotifyManager.AddEventHandler(EditorEvents.EditInventoryNum, InitMilitaryNum);	//编辑模式下不能全局调用兵种数量
		for (int i = 10010001; i <= 10010008; i++)
		{
			GameObject newItem = NGUITools.AddChild(itemGrid.gameObject, itemPrefab);
			newItem.SetActive(true);
			MilitaryItem finalItem = newItem.GetComponent<MilitaryItem>();
			finalItem.icon.spriteName = TemplateMilitary.Instance().get(i, 0, "icon");
			finalItem.count.text = "0";
			
			UIBtnListener listener = UIBtnListener.Get(newItem);
			listener.SetClickListener(BtnClick, i);
			
			#region Use Instead DataCenter
			militaryList.Add(i, finalItem);
			#endregion
		}
		
		itemGrid.Reposition();
		UIScrollView scrollView = this.gameObject.GetComponent<UIScrollView>();
		scrollView.ResetPosition();
	}
	
	void OnDestroy()
	{
		#region Use Instead DataCenter
		militaryList.Clear();
		#endregion
		
		NotifyManager.RemoveEventHandler(EditorEvents.EditInventoryNum, InitMilitaryNum);
	}

	void BtnClick(GameObject gameObj, int param)
	{
		MilitaryItem item = gameObj.GetComponent<MilitaryItem>();
		
		int count = 0;
		// A label that doesn't parse counts as 0.
		int.TryParse(item.count.text, out count);
		
		// With Control held on a count of 0 nothing changes; without Control the count goes up by
		// one.
		if (_ctrlKeyDown && count > 0)
		{
			count--;
		}
		else if (!_ctrlKeyDown)
		{
			count++;
		}
		
		item.count.text = count.ToString();
		
		#region Use Instead DataCenter
		if (militaryList.ContainsKey(param))
		{
			militaryList[param] = item;
		}
		ModelEditCastle.Instance.SetMilitaryList(militaryList);
		#endregion
	}
	
	void InitMilitaryNum(params object[] objs)
	{
		ClearMilitaryNum();
		
		// Entries alternate id then count, as in [id, 3, id, 1]; empty ids are skipped, ids not in
		// the menu are ignored, and each count string is copied into the label as it is.
		string[] inventoryInfo = objs[0].ToString().ToStringArray();
		for (int index = 0; index < inventoryInfo.Length; index += 2)
		{
			if (inventoryInfo[index] == string.Empty)
			{
				continue;
			}
			
			int id = int.Parse(inventoryInfo[index]);
			
			//因为编辑模式兵种库存的位置是固定的
			if (militaryList.ContainsKey(id))
			{
				militaryList[id].count.text = inventoryInfo[index + 1];
			}
		}
		
		//发送库存数量给ModelEditCastle
		ModelEditCastle.Instance.SetMilitaryList(militaryList);
	}
	
	void ClearMilitaryNum()
	{
		#region Use Instead DataCenter
		foreach (KeyValuePair<int, MilitaryItem> item in militaryList)
		{
			item.Value.count.text = "0";
		}
		#endregion
	}
	
	// Update is called once per frame
	void Update ()
    {
		// Polled every frame so that BtnClick sees whether Control is held at click time.
		_ctrlKeyDown = Input.GetKey(KeyCode.LeftControl);
	}	
}
