namespace Core.CSV
{
	/// <summary>
	/// Base of the table rows: a row is a class of public fields named as the table's columns.
	/// </summary>
	public class BaseTemplate
	{
	}
}
