/*
 * Runs the lottery button's cool-down. Every frame it compares now with the spin time UILottery
 * saved, and once lotteryTime minutes have passed it enables the button and its spin tween;
 * otherwise it shows the time left.
 */
using System;
using UnityEngine;

public class UpdateLotteryTime : MonoBehaviour
{
	public UILabel _time;
	private int _spaceTime;
	private TweenRotation _twRotation;

	void Start()
	{
		gameObject.GetComponent<UIButton>().isEnabled = false;
		_spaceTime = int.Parse(StaminaConfig.Instance().get("lotteryTime"));
		_twRotation = gameObject.GetComponent<TweenRotation>();
	}

	void Update()
	{
		// With no saved spin the value is "0", and FromFileTime(0) lies centuries back, so the
		// cool-down counts as over.
		var startTime = long.Parse(PlayerPrefs.GetString("LotteryTime", "0"));
		var timeSpan = DateTime.Now - DateTime.FromFileTime(startTime);
		var count = _spaceTime * 60 - (int)timeSpan.TotalSeconds;
		if(count < 0)
		{
			gameObject.GetComponent<UIButton>().isEnabled = true;
			if (_twRotation)
			{
				_twRotation.enabled = true;
				_twRotation.PlayForward();
			}
			_time.gameObject.SetActive(false);
		}
		else 
		{
			if (_twRotation)
			{
				_twRotation.enabled = false;
			}
			_time.gameObject.SetActive(true);
			gameObject.GetComponent<UIButton>().isEnabled = false;
		}

		var min = count / 60;
		var sec = count % 60;
		// Also written when count is negative, while the label is hidden; for example, 125 seconds
		// left gives 02:05.
		_time.text = min.ToString("D2") + ":" + sec.ToString("D2");
	}
}
