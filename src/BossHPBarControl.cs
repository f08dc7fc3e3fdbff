/*
 * Draws a boss health bar that splits total life into stacked bars of OneInBarHPQuantity each. A
 * colored front bar shows current life, and a back bar drains after it to show recent damage.
 * InitBoosBar puts both bar counts on the top bar of a full boss, and UpdateBossBar moves only the
 * front bar and its count. Each frame, Update lets the back bar catch up one bar at a time,
 * recolors and reorders the layers, and shows the remaining bar count.
 */
using Core.Sound.Xml;
using UnityEngine;

public class BossHPBarControl : MonoBehaviour
{
	#region public

	public Color[] BarColorList;
	public UIProgressBar HPBar;
	public UIProgressBar HPBarBack;
	public UIProgressBar HPBarBackShade;
	public UISprite HPBackSprite;
	public UILabel HPLabel;
	public GameObject ObjBarCount;
	public int OneInBarHPQuantity; //血量多少显示在一条血上
	public float BarBackReduceSpeed = 0.1f;
    public UISprite HeadIcon;

	#endregion

	#region private

	private int atHPColorIndex;
	private int atBackHPColorIndex;
	private int atSpriteHPColorIndex;
	private int atHPQuantity;
	private int atBackHPQuantity;
	/// <summary>
	/// Maps any index onto BarColorList: a negative value becomes the last entry, and any other
	/// value wraps by modulo, so with four colors -1 gives 3 and 6 gives 2. BarColorList must not
	/// be empty.
	/// </summary>
	private int AtHpColorIndex
	{
		get
		{
			return atHPColorIndex;
		}
		set
		{
			if (value < 0)
				value = BarColorList.Length - 1;
			value %= BarColorList.Length;
			atHPColorIndex = value;
		}
	}
	private int AtBackHpColorIndex
	{
		get
		{
			return atBackHPColorIndex;
		}
		set
		{
			if (value < 0)
				value = BarColorList.Length - 1;
			value %= BarColorList.Length;
			atBackHPColorIndex = value;
		}
	}
	private int AtSpriteHPColorIndex
	{
		get
		{
			return atSpriteHPColorIndex;
		}
		set
		{
			if (value < 0)
				value = BarColorList.Length - 1;
			value %= BarColorList.Length;
			atSpriteHPColorIndex = value;
		}
	}

	#endregion

	#region implement UnityEngine

	
	void Update()
	{
		HPBarBackShade.value = HPBarBack.value;
		AtHpColorIndex = atHPQuantity;
		AtBackHpColorIndex = atBackHPQuantity;
		// The sprite under the back bar takes the next lower bar's color, so the bar that appears
		// once the back bar empties is already visible.
		AtSpriteHPColorIndex = AtBackHpColorIndex-1;

		// The back bar drains while it is ahead of the front bar, either in fill or in whole bars.
		if (HPBar.value < HPBarBack.value || atBackHPQuantity > atHPQuantity)
		{
			HPBarBack.value -= Time.deltaTime * BarBackReduceSpeed;
			// When the back bar is nearly empty but still trails by whole bars, it refills and
			// drops one bar.
			if (HPBarBack.value < 0.01f && atBackHPQuantity != 0 && atBackHPQuantity > atHPQuantity)
			{
                HPBarBack.value = 1;
				atBackHPQuantity--;
			}
		}
		
		HPBar.foregroundWidget.color = BarColorList[AtHpColorIndex];
		HPBarBack.foregroundWidget.color = BarColorList[AtBackHpColorIndex];
		HPBackSprite.color = BarColorList[AtSpriteHPColorIndex];
		// While the back bar trails by whole bars it is drawn above the front bar so the drain
		// stays visible; once the counts match it goes underneath.
		HPBarBack.foregroundWidget.depth = atBackHPQuantity > atHPQuantity ? 7 : 3;
		HPBarBackShade.foregroundWidget.depth = atBackHPQuantity > atHPQuantity ? 8 : 4;
		HPBackSprite.depth = atBackHPQuantity > atHPQuantity ? 5 : 1;
		// On the last bar nothing lies beneath, so the backing sprite is made fully transparent.
		if (atBackHPQuantity == 0)
		{
			HPBackSprite.color = new Color(0/255f,0/255f,0/255f,0/255f);
		}
		ObjBarCount.SetActive(atBackHPQuantity > 0);
		// Counts are zero-based, so a boss on bar 2 reads 3.
		HPLabel.text = (atBackHPQuantity + 1).ToString();

		// Drain speed grows with how many bars the back bar trails, and each later test overrides
		// the earlier one: a gap of 7 gives 1.5 per second, about two thirds of a second per bar.
		// The drain above has already run, so the new speed applies from the next frame.
		int offValue = Mathf.Abs(atHPQuantity - atBackHPQuantity);
		if (offValue == 0)
		{
			BarBackReduceSpeed = 0.1f;
		}
		if (offValue >= 1 || offValue == 0 && HPBar.value == 0)
		{
			BarBackReduceSpeed = 1f;
		}
		if (offValue >= 5)
		{
			BarBackReduceSpeed = 1.5f;
		}
		if (offValue >= 10)
		{
			BarBackReduceSpeed = 2f;
		}
		if (offValue >= 15)
		{
			BarBackReduceSpeed = 3f;
		}
		if (offValue >= 20)
		{
			BarBackReduceSpeed = 4f;
		}

		
		HPBar.foregroundWidget.gameObject.SetActive(HPBar.value == 0 ? false:true);
		HPBarBack.foregroundWidget.gameObject.SetActive(HPBarBack.value != 0);
		HPBarBackShade.foregroundWidget.gameObject.SetActive(HPBarBackShade.value != 0);

	}
	
	#endregion

	#region public

	/// <summary>
	/// A positive life on an exact multiple shows a full bar one step lower. With 1000 per bar,
	/// 2500 gives bar 2 half full, 2000 gives bar 1 full, and 0 gives bar 0 empty.
	/// </summary>
	public void UpdateBossBar(int curHP,int maxHP)
	{
		//更新实际值
		var hpValue = 1.0f * (curHP % OneInBarHPQuantity) / OneInBarHPQuantity;
		// A life on a bar boundary shows a full lower bar, as InitBoosBar does.
		bool onBoundary = curHP > 0 && hpValue == 0;
		HPBar.value = onBoundary ? 1 : hpValue;
		atHPQuantity = curHP / OneInBarHPQuantity - (onBoundary ? 1 : 0);
	}

    public void InitBoosBar(int curHP, int maxHP, string headIcon)
	{
		// With 1000 per bar and 3000 life, the label reads 3 and both counts are 2.
		HPLabel.text = (curHP / OneInBarHPQuantity).ToString();
		HPBar.value = 1;
		HPBarBack.value = HPBar.value;
		atHPQuantity = (curHP / OneInBarHPQuantity) - 1;
		atBackHPQuantity = atHPQuantity;

	    HeadIcon.spriteName = headIcon;
	}
	#endregion
}
