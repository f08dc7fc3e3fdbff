/// <summary>
/// Building view whose defence behaviour lives on the ViewCoreDefense held in theCore.
/// </summary>
public class ViewDefense : ViewBuilding
{
	public ViewCoreDefense theCore;
}
