/*
 * Data row for a castle map, loaded through the Core.CSV BaseTemplate; it holds building, grid,
 * inventory, countdown, target, reward, unlock, condition and stamina fields as strings or ints.
 */
using Core.CSV;

public class TemplateCastleMap : BaseTemplate
{
	public string id;

	public int buildDataId;

	public string buildingId;

	public string gridX;

	public string gridY;

	public string inventory;

	public int countdown;

	public string target1;

	public string target2;

	public string target3;

	public string reward1;

	public string reward2;

	public string reward3;

	public string unlock;

	public string winReward;

	public string condition1;

	public string condition2;

	public int deductStamina;

	public int deductStaminaByWin;
}
