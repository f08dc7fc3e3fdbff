/*
 * Edit-mode castle view driven by model events. CreateBuilding instantiates a room prefab under
 * the castle and binds a new ViewEditRoom to the room model. SaveResult shows the save outcome on
 * the label named "Result".
 */
using UnityEngine;
using Core.MVC;

public class ViewEditCastle : View
{
	UILabel _lbl;

	public override void Init(Model model)
	{
		base.Init(model);
		BindModel(EditEvents.CreateBuilding, CreateBuilding);
		BindModel(EditEvents.SaveResult, SaveResult);
	}

	void CreateBuilding(object[] objs)
	{
		ModelEditRoom model = objs[0] as ModelEditRoom;
		GameObject roomObj = (GameObject)Instantiate(Resources.Load<GameObject>(model.prefabPath));
		roomObj.transform.parent = transform;
		ViewEditRoom view = roomObj.AddComponent<ViewEditRoom>();
		view.Init(model);
	}

	void SaveResult(object[] objs)
	{
		if (_lbl == null)
			_lbl = GameObject.Find("Result").GetComponent<UILabel>();
		// While a message is still showing, later results are ignored until it clears.
		if (_lbl.text != string.Empty)
			return;
		if ((bool)objs[0]) {
			_lbl.text = "数据已保存";
		} else {
			_lbl.text = "建筑摆放不合理，无法保存数据";
		}
		// setInterval cancels itself on its first run, so this acts as a single clear after 3
		// seconds.
		InvokeRepeating("setInterval", 3, 1);
	}

	void setInterval()
	{
		_lbl.text = string.Empty;
		CancelInvoke("setInterval");
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
}
