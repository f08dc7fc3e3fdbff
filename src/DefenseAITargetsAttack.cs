/*
 * Base for attacks on a list of targets. Init stores the attack settings, and Active hands over
 * the targets and the side. Each frame Update checks AimTarget, then the interval, then
 * CheckTargetAvailable; only when all of them pass does it fire, stamp the time and call
 * JobFinished.
 */
using System.Collections.Generic;
using UnityEngine;
public abstract class DefenseAITargetsAttack : DefenseAIBase
{
	#region Fields
	protected ModelBullet _modelBullet;
	
	protected Transform _attackPoint;
	protected List< GameObject> _objTargets;
	protected Transform _tsfTarget;
	protected float _radius;
	protected float _height;
	public int _leftOrRight;
	
	// Runtime
	float _lastTime;
	float _interval;
	#endregion
	
	#region Subclass Overrides
	protected abstract bool AimTarget ();
	protected abstract void AttackTarget ();
	protected abstract bool CheckTargetAvailable();
	#endregion
	
	#region API
	public void Init (Transform attackPoint, ModelBullet modelBullet, float radius, float interval,float height)
	{
		_attackPoint = attackPoint;
		_modelBullet = modelBullet;
        
		_radius = radius;
		_interval = interval;
		_height = height;
	}
    
	public void Active(List<GameObject> targets,int left)
	{
		Active ();
		_objTargets = targets;
		// With an empty list, _tsfTarget keeps its earlier value. Because Count is read here,
		// targets must not be null.
		if(targets.Count>0){
			_tsfTarget = targets [0].transform;
		}
		_leftOrRight = left;
	}
	#endregion
	
	#region MonoBehaviour
	void Update ()
	{
		if (AimTarget ()) {
			// _lastTime moves only after a shot, so a failed check is retried on the next frame
			// instead of waiting a full interval.
			if ((Time.time - _lastTime) > _interval) {
				if (CheckTargetAvailable()) {
					AttackTarget ();
					_lastTime = Time.time;
					JobFinished();
				}
			}
		}
	}
	#endregion
}
