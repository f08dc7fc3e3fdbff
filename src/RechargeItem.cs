/*
 * Sets one reward entry's sprite name and count label.
 */
using UnityEngine;

public class RechargeItem : MonoBehaviour 
{
	public UISprite _icon;
	public UILabel _count;

	public void Init(string icon,string count)
	{
		_icon.spriteName = icon;
		_count.text = count;
	}
}
