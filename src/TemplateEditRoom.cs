/*
 * Editor room row: name, prefab, grid width and height, building type, icon.
 */
using Core.CSV;

public class TemplateEditRoom : BaseTemplate
{
	public string id;

	public string name;

	public string prefabName;

	public int gridsWidth;

	public int gridsHeight;

	public int buildType;

	public string icon;
}
