using UnityEngine;

/// <summary>
/// The bar over a unit: full on Init, it follows the unit's life after each hit (the unit's model
/// sends its life and its full life), and goes when the unit dies.
/// </summary>
public class UnitLifebar : MonoBehaviour
{
	public UIProgressBar bar;

	public void Init()
	{
		gameObject.SetActive(true);
		bar.value = 1;
	}

	public void GetAttack(int life, int maxLife)
	{
		bar.value = (float)life / maxLife;
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
