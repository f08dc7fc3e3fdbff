/// <summary>
/// Codes read from the map table's reward strings, and the PlayerPrefs keys of the two
/// currencies.
/// </summary>
public class ConstEnum
{
	public enum RewardType
	{
		Cash = 1,
		Item = 2,
		Stuff = 3,
		Gold = 4,
		RewardGold = 5,
	}

	public enum SpecialResourceMap
	{
		Diamond = 50000,
		Gold = 50001,
	}
}
