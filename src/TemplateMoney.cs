/*
 * Exchange row pairing an exchange count with up to three item ids and counts.
 */
using Core.CSV;

public class TemplateMoney : BaseTemplate
{
	public string id;

	public int exchangeCount;

	public string itemId1;

	public string itemCount1;

	public string itemId2;

	public string itemCount2;

	public string itemId3;

	public string itemCount3;
}
