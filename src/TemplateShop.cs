using Core.CSV;

/// <summary>
/// Shop row: item id, explanation, icon, type and count.
/// </summary>
public class TemplateShop : BaseTemplate
{
	public string itemId;

	public string explain;

	public string icon;

	public int type;

	public string count;
}
