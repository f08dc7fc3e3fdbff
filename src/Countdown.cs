/*
 * Counts down whole seconds on a label and a fill sprite. The sprite starts green and turns
 * yellow, then red, as time runs out, and EventTypes.TimeOut is raised when the count reaches
 * zero. StartCount resets both counters and launches the coroutine.
 */
using UnityEngine;
using System.Collections;
using Core.MVC;

public class Countdown : MonoBehaviour
{
	public UILabel lblNum;
    public UISprite spTime;

	int _totalTime;
	int _leftTime;

	public void StartCount(int totalTime)
	{
		this._leftTime = totalTime;
		this._totalTime = totalTime;
		this.spTime.fillAmount = 1;
		this.spTime.color = Color.green;
		this.SetNum(_leftTime);
		StartCoroutine(Counting());
	}

	IEnumerator Counting()
	{
		while (_leftTime > 0)
		{
			yield return new WaitForSeconds(1f);
			_leftTime--;
			// For example, a total of 10 with 4 left gives 0.4, which is yellow; with 1 left it
			// gives 0.1, which is red. The loop never runs when the total is 0, so there is no
			// division by zero.
			float surplustime = (float)_leftTime / _totalTime;
			this.spTime.fillAmount = surplustime;
            if (surplustime < 0.2f)
            {
                spTime.color = Color.red;
            }
            else if (surplustime < 0.5f)
            {
                spTime.color = Color.yellow;
            }
			SetNum(_leftTime); 
		}
		// With a total of 0 or less the loop is skipped and TimeOut is raised right inside
		// StartCount.
		NotifyManager.RaiseEvent(EventTypes.TimeOut);
	}
	
	void SetNum(int num)
	{
		this.lblNum.text = num.ToString();
	}

}
