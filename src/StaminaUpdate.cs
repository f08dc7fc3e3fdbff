/*
 * Shows the player's stamina as current over maximum and refills it over time, with a countdown to
 * the next point. The refill start time is kept in PlayerPrefs. Start works out the maximum and
 * restarts the clock if no time is stored or stamina is full. Update credits elapsed periods, caps
 * stamina at the maximum and formats the time left.
 */
#region using

using UnityEngine;
using System;

#endregion using

public class StaminaUpdate : MonoBehaviour
{
	public UILabel _curStamina;
	public UILabel _curTime;
	private int _maxStamina;
	private int _recoverTime;

	void Start()
    {
		// The maximum is the purchased bonus stored in PlayerPrefs plus the configured base.
		_maxStamina = PlayerPrefs.GetInt(((int)ShopItemID.ShopItem_MaxStamina).ToString(),0) + StaminaConfig.Instance().getInt("max");
		int curStaminaKey = (int)ShopItemID.ShopItem_Stamina;
		int currentStamina = PlayerPrefs.GetInt(curStaminaKey.ToString(),0);
		string oldTime = PlayerPrefs.GetString("StaminaTime","0");
		if(oldTime == "0" || _maxStamina == currentStamina)
		{
			// Stored as a file-time string, which Update reads back with long.Parse and
			// DateTime.FromFileTime.
			long staminaToFileTime = DateTime.Now.ToFileTime();
			PlayerPrefs.SetString("StaminaTime", staminaToFileTime.ToString());
		}
		_recoverTime = StaminaConfig.Instance().getInt("recover");
		_curStamina.text = currentStamina.ToString() + "/" + _maxStamina;
	}

	void Update()
	{
		int curStaminaKey = (int)ShopItemID.ShopItem_Stamina;
		int currentStamina = PlayerPrefs.GetInt(curStaminaKey.ToString(),0);
		bool isActivity = currentStamina < _maxStamina;
		_curTime.transform.gameObject.SetActive(isActivity);
		_curStamina.text = currentStamina.ToString()+"/"+_maxStamina;

		if(false == isActivity)
		{
			// While full the refill clock stays at now, so a spend starts a new period.
			PlayerPrefs.SetString("StaminaTime", DateTime.Now.ToFileTime().ToString());
            return;
		}

		string oldTime = PlayerPrefs.GetString("StaminaTime","0");
        TimeSpan oldTimeToNow = (DateTime.Now - DateTime.FromFileTime(long.Parse(oldTime)));
		// Seconds left in the current period; the configured recover value is in minutes.
		int secCount = _recoverTime * 60 - (int)(oldTimeToNow.TotalSeconds);
		if(secCount <= 0)
		{
			long staminaToFileTime = DateTime.Now.ToFileTime();
			PlayerPrefs.SetString("StaminaTime", staminaToFileTime.ToString());

			// Counts the whole periods elapsed plus the one that just ended. With a 5 minute
			// period and 700 seconds passed, secCount is -400, so 400/300 + 1 = 2 points are
			// added.
			int currentAddStamina = Mathf.Abs(secCount) / (_recoverTime * 60) + 1;
            currentAddStamina += PlayerPrefs.GetInt(curStaminaKey.ToString(), 0);
            if (currentAddStamina > _maxStamina)
                currentAddStamina = _maxStamina;

            PlayerPrefs.SetInt(curStaminaKey.ToString(),currentAddStamina);
            _curStamina.text = PlayerPrefs.GetInt(curStaminaKey.ToString(), 0).ToString() + "/" + _maxStamina;
            // The clock restarted now, so a whole period is left.
            secCount = _recoverTime * 60;
		}
        // The division is done on integers before the float store, so 125 seconds shows as 02:05.
        float miniutes = secCount / 60;
        int seconds = secCount % 60;

        _curTime.text = ((int)(miniutes)).ToString("D2") + ":" + seconds.ToString("D2");
	}
}
