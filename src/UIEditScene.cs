/*
 * Wires five editor buttons. Save and clean raise edit events, and clean also sets the inventory
 * counts to zeros. Exit returns to the level selection scene, load castle raises LoadCastle with
 * the typed map id, and the last button wipes every saved preference.
 */
using UnityEngine;
using Core.MVC;

public class UIEditScene : MonoBehaviour
{
	public GameObject btnSave;
	public GameObject btnExit;
	public GameObject btnClean;
	
	public GameObject btnLoadCastal;
	public GameObject btnClear;
	
	public UIInput input;
	
	// Use this for initialization
	void Start ()
    {
		UIEventListener.Get(btnSave).onClick = SaveClick;
		UIEventListener.Get(btnClean).onClick = CleanClick;
		UIEventListener.Get(btnExit).onClick = ExitClick;
		UIEventListener.Get(btnLoadCastal).onClick = LoadCastal;
		UIEventListener.Get(btnClear).onClick = ClearGameRecord;
	}	
	#region 编辑模式现在直接传数据
	void SaveClick(GameObject obj)
	{
		NotifyManager.RaiseEvent(EditorEvents.EditSave);
	}
	
	void CleanClick(GameObject obj)
	{
		NotifyManager.RaiseEvent(EditorEvents.EditClear);
		ModelEditCastle.Instance.InitInventoryNum("0;0;0;0;0;0");
	}
	#endregion
	void ExitClick(GameObject obj)
	{
		//选择关卡
		NotifyManager.RaiseEvent(EventTypes.ChangeSceneBegin, SceneNames.SceneBattlePre, string.Empty);
	}
	
	void LoadCastal(GameObject obj)
	{
		// An input that is empty or not a number loads nothing.
		int mapId;
		if (int.TryParse(input.label.text, out mapId))
			NotifyManager.RaiseEvent(EventTypes.LoadCastle, mapId);
	}
	
	void ClearGameRecord(GameObject obj)
	{
		// Removes every PlayerPrefs key, including the best star counts, money, stamina and VIP
		// flag read by BattleResult.
		PlayerPrefs.DeleteAll();
		Debug.Log("清除成功");
	}
	
}
