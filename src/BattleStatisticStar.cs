/*
 * Shows a star rating by activating the first count of three star objects and hiding the rest, so
 * winStars needs at least three entries.
 */
using UnityEngine;

public class BattleStatisticStar : MonoBehaviour
{
	public GameObject[] winStars;

	/// <summary>
	/// For example, count 2 shows stars 0 and 1 and hides 2; 0 or less hides all, above 3 shows all
	/// three.
	/// </summary>
	public void SetCount(int count)
	{
		for (int i = 0; i < 3; i++)
		{
			if (i < count)
			{
				winStars[i].SetActive(true);
			}
			else
			{
				winStars[i].SetActive(false);
			}
		}
	}
}
