using UnityEngine;

/// <summary>
/// Shakes its object for a while, by up to range in x and y, then puts it back.
/// </summary>
public class ObjectShake : MonoBehaviour
{
	private float _endTime;
	private float _range;
	private Vector3 _origin;
	private bool _shaking;

	public void Init(float time, float range)
	{
		if (!_shaking)
		{
			_origin = transform.localPosition;
		}
		_shaking = true;
		_endTime = Time.time + time;
		_range = range;
	}

	void Update()
	{
		if (!_shaking)
		{
			return;
		}
		if (Time.time >= _endTime)
		{
			_shaking = false;
			transform.localPosition = _origin;
			return;
		}
		transform.localPosition = _origin + new Vector3(Random.Range(-_range, _range), Random.Range(-_range, _range), 0);
	}
}
