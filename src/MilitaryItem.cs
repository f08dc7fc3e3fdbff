using UnityEngine;

/// <summary>
/// A troop button of the castle editor: its icon and how many of it are left to place.
/// </summary>
public class MilitaryItem : MonoBehaviour
{
	public UISprite icon;
	public UILabel count;
}
