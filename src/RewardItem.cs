/*
 * Sets a reward entry's icon sprite and its count label; for example, count 5 shows "+5".
 */
using UnityEngine;

public class RewardItem : MonoBehaviour
{
	public UILabel lblCount;
	public UISprite texIcon;

	public void Init(string icon, int count)
	{
		texIcon.spriteName = icon;
		lblCount.text = (string.Format("+{0}", count));
	}
}
