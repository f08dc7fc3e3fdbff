/*
 * Base for searches that collect every target on one side of the territory. Update runs
 * SearchTargetR when leftOrRight is positive and SearchTargetL otherwise, at most once per
 * interval, and calls JobFinished when the search succeeds.
 */
using UnityEngine;
using System.Collections.Generic;
public abstract class DefenseAITargetsSearch : DefenseAIBase
{
	#region Fields
	[HideInInspector] public List<GameObject> targets;
	//1：领地右侧，-1：领地左侧
	public int leftOrRight;
	protected Transform _origin;
	protected float _radius;
	protected int _layer;

	// Runtime
	float _lastTime;
	float _interval;
	#endregion

	#region Subclass Overrides
	protected abstract bool SearchTargetR ();
	protected abstract bool SearchTargetL ();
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
		if ((Time.time - _lastTime) > _interval) {
			// A value of zero counts as the left side.
			if (leftOrRight>0 ? SearchTargetR () : SearchTargetL ()) {
				// 完成搜索任务就等待命令
				JobFinished();
			}

			//不管是否搜索到都设置时间
			_lastTime = Time.time;
		}
	}
	#endregion
}
