/// <summary>
/// Plain room view. Init sets up the core, the ceiling and the two walls from a ModelRoom, copies
/// the model's building type and registers CoreDestoryAction with the core.
/// </summary>
public class ViewRoom : ViewBuilding
{
    #region Field

    public ViewCoreRoom theCore;
	public ViewCeiling theCeiling;
	public ViewWall wallLeft;
	public ViewWall wallRight;
    #endregion

    #region MonoBehaviour

    public override void Init(Core.MVC.Model model)
    {
        base.Init(model);
	        theCore.Init((model as ModelRoom).theCore);
		
		theCore.SetDestoryAction(CoreDestoryAction);

		theCeiling.Init ((model as ModelRoom).theCeiling);
		wallLeft.Init ((model as ModelRoom).leftWall);
		wallRight.Init ((model as ModelRoom).rightWall);
		BuildType = (model as ModelRoom).BuildType;
		
	}

	/// <summary>
	/// Looks up the grid cell under each wall's support point and collapses that wall's model when
	/// the cell exists and is empty.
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
    #endregion
}
