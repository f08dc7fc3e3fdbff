/// <summary>
/// Building view that holds its core in theCore as a ViewTargetsDefens.
/// </summary>
public class ViewTargetsDefense : ViewBuilding
{
	public ViewTargetsDefens theCore;
}
