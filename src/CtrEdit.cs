/*
 * Connects castle-editor events to the ModelEditCastle singleton; each handler forwards its
 * argument array unchanged to the model method with the matching role. LoadCastle is the one
 * handler that does more: it clears the editor and then builds a castle from the id in its first
 * argument.
 */
using Core.MVC;
using UnityEngine;

public class CtrEdit : Controller
{
	public CtrEdit()
	{
	}

	public override void RegistEventHandle()
	{
		base.AddEventHandler(EditorEvents.ClickBuildingIcon, new NotifyManager.StandardDelegate(this.CreateBuilding));
		base.AddEventHandler(EditorEvents.EditDragBuiding, new NotifyManager.StandardDelegate(this.MoveBuilding));
		base.AddEventHandler(EditorEvents.EditSelectBuiding, new NotifyManager.StandardDelegate(this.SelectBuilding));
		base.AddEventHandler(EditorEvents.EditDragEnd, new NotifyManager.StandardDelegate(this.DragEnd));
		base.AddEventHandler(EditorEvents.EditSave, new NotifyManager.StandardDelegate(this.EditSave));
		base.AddEventHandler(EditorEvents.EditClear, new NotifyManager.StandardDelegate(this.EditBuildingClean));
		base.AddEventHandler(EventTypes.LoadCastle, new NotifyManager.StandardDelegate(this.LoadCastle));
		// Delete shares the editor event group with the others, but LoadCastle above comes from
		// the general game event types.
		base.AddEventHandler(EditorEvents.EditDeleteBuiding, new NotifyManager.StandardDelegate(this.DeleteBuilding));
	}

	private void CreateBuilding(params object[] objs)
	{
		ModelEditCastle.Instance.CreateBuilding(objs);
	}

	private void MoveBuilding(params object[] objs)
	{
		ModelEditCastle.Instance.MoveBuilding(objs);
	}

	private void SelectBuilding(params object[] objs)
	{
		ModelEditCastle.Instance.SelectBuilding(objs);
	}

	private void DragEnd(params object[] objs)
	{
		ModelEditCastle.Instance.DragEnd(objs);
	}

	private void EditSave(params object[] objs)
	{
		ModelEditCastle.Instance.EditSave(objs);
	}

	private void EditBuildingClean(params object[] objs)
	{
		ModelEditCastle.Instance.EditBuildingClean(objs);
	}

	private void LoadCastle(params object[] objs)
	{
		// Clearing first keeps buildings from the castle being edited out of the newly built one;
		// the same array goes to the clear call, and its first element must be a boxed int for the
		// cast below.
		ModelEditCastle.Instance.EditBuildingClean(objs);
		ModelEditCastle.Instance.BuildCastle((int)objs[0]);
	}

	private void DeleteBuilding(params object[] objs)
	{
		ModelEditCastle.Instance.DeleteBuilding(objs);
	}
}
