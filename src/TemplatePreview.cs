/*
 * Preview script row: game object, talk, auto, create and position fields.
 */
using Core.CSV;

public class TemplatePreview : BaseTemplate
{
	public string id;

	public string gameObject;

	public string talk;

	public int auto;

	public string create;

	public string postion;
}
