/*
 * Animates an integer on a UILabel. Init jumps straight to a value. SetCount records the start
 * value, the target and an end time, and Update interpolates across timeMax seconds until the end
 * time passes.
 */
using UnityEngine;

public class UpdateNum :MonoBehaviour
{
	public UILabel crtCount;
	public float timeMax;
	private int _countTo;
	private int _countFrom;
	private int _countCrt;
	private float _timeTo;
	private bool _isJump;

	public void Init (int count)
	{
		crtCount.text = count.ToString ();
		_countCrt = count;
	}
	public void SetCount (int count)
	{
		this._countTo = count;
		// Starts from the value currently shown, so a new target picks up from where an animation
		// in progress has reached.
		this._countFrom = this._countCrt;
		this._timeTo = Time.time + timeMax;
		this._isJump = true;
	}
	void Update ()
	{
		if (this._isJump) {
			// The fraction grows toward 1 as time nears _timeTo. Going from 100 to 200 with
			// timeMax 1, the halfway point shows 150. Lerp clamps the fraction, so the count stops
			// at the target.
			_countCrt = (int)Mathf.Lerp (_countFrom, _countTo, 1 - ( (_timeTo - Time.time) / timeMax));

			crtCount.text = _countCrt.ToString ();
			if (Time.time > _timeTo) {
				_isJump = false;
			}
		}
	}

}
