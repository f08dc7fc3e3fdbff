/*
 * Missile data row with prefab, type, attack, radius, width, height, icon, a float parameter and
 * activate.
 */
using Core.CSV;

public class TemplateMissile : BaseTemplate
{
	public string id;

	public string prefab;

	public int type;

	public int ATK;

	public string name;

	public int radius;

	public int width;

	public int height;

	public string icon;

	public float param;

	public int activate;
}
