using UnityEngine;

/// <summary>
/// The bar over a unit: it shows the last damage taken, and goes when the unit dies.
/// </summary>
public class UnitLifebar : MonoBehaviour
{
	public UILabel damage;

	public void Init()
	{
		gameObject.SetActive(true);
		damage.text = string.Empty;
	}

	public void GetAttack(int damage, int uid)
	{
		this.damage.text = "-" + damage;
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
