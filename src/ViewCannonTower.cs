/*
 * Sets up a cannon tower from the defence model: the core, the ceiling and the walls, plus the
 * core's cannon search and attack AI. CoreDestoryAction is registered as the core's destroy
 * action.
 */
using UnityEngine;

public class ViewCannonTower : ViewDefense
{
	public ViewCeiling theCeiling;
	public ViewWall wallLeft;
	public ViewWall wallRight;
	
	public override void Init (Core.MVC.Model model)
	{
		base.Init (model);
		theCore.Init ((model as ModelDefense).theCore);

		theCore.SetDestoryAction (CoreDestoryAction);

		theCeiling.Init ((model as ModelDefense).theCeiling);
		wallLeft.Init ((model as ModelDefense).leftWall);
		wallRight.Init ((model as ModelDefense).rightWall);
		DefenseAICannonSearch aiCannonSearch = theCore.gameObject.Get<DefenseAICannonSearch>(false);
		DefenseAICannonAttack aiCannonAttack = theCore.gameObject.Get<DefenseAICannonAttack>(false);
		theCore.InitAI (aiCannonSearch, aiCannonAttack);
	}

	/// <summary>
	/// For each wall, looks up the grid cell at the wall's support point and collapses the wall's
	/// model when that cell exists and is empty.
	/// </summary>
	public void CoreDestoryAction()
	{
		SingleGridInfo leftCell = ModelBattlefield.Instance.modelGrid.GetGridInfoByPos(wallLeft.supportPoint.position);
		if (leftCell != null && leftCell.IsEmpty()) {
			(wallLeft.MyModel as ModelBlock).Collapse();}
		SingleGridInfo rightCell = ModelBattlefield.Instance.modelGrid.GetGridInfoByPos(wallRight.supportPoint.position);
		if (rightCell != null && rightCell.IsEmpty()) {
			(wallRight.MyModel as ModelBlock).Collapse();}
	}

}
