/*
 * Base for single-target searches. Init stores the values that SearchTarget overrides read, and
 * Update searches at most once per interval, calling JobFinished when a target is found.
 */
using UnityEngine;
public abstract class DefenseAISearch : DefenseAIBase
{
	#region Fields
	[HideInInspector] public GameObject target;
	
	protected Transform _origin;
	protected float _radius;
	protected int _layer;
	
	// Runtime
	float _lastTime;
	float _interval;
	#endregion
	
	#region Subclass Overrides
	protected abstract bool SearchTarget();
	#endregion
	
	#region API
	public void Init (Transform origin, float radius, float interval, int layer)
	{
		_origin = origin;
		_radius = radius;
		_interval = interval;
		_layer = layer;
	}
	
	#endregion
	
	#region MonoBehaviour
	void Update ()
	{
		// _lastTime starts at 0, so the first search waits until Time.time passes the interval.
		if ((Time.time - _lastTime) > _interval) {
			if (SearchTarget ()) {
				// 完成搜索任务就等待命令
				JobFinished();
			}
			
			_lastTime = Time.time;
		}
	}
	#endregion
}
