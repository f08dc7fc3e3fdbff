/// <summary>
/// Building view that holds its bomb core in theCore as a ViewBombBlock.
/// </summary>
public class ViewBombDefense : ViewBuilding
{
	public ViewBombBlock theCore;
}
