/*
 * Base room row with id, name and prefab name; TemplateDefense extends it.
 */
using Core.CSV;

public class TemplateRoom : BaseTemplate
{
	public string id;

	public string name;

	public string prefabName;
}
