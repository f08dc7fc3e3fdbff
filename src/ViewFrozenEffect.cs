/*
 * Timed freeze effect. Init starts the particles and a timer. Update ends the effect when lasttime
 * seconds pass or the parent block dies, stopping the particles and pooling the object 0.5 seconds
 * later. With Init at time 10 and lasttime 3, the first frame after time 13 ends it.
 */
using UnityEngine;
using Core.Controller;
using Core.Asset;
using Core.MVC;

public class ViewFrozenEffect : View
{
	public ParticleSystem eff;
	
	string _perfab;
	float _startTime;
	float _lastTime;
	ViewBlock _parent;

	public void Init(float lasttime, string perfab, ViewBlock parent)
	{
		_perfab = perfab;
		eff.Play();
		enabled = true;
		_startTime = Time.time;
		_lastTime = lasttime;
		_parent = parent;
	}
	
	void Update()
	{
		// A null parent leaves only the timer as the end condition.
		if (enabled && 
		    (Time.time - _startTime > _lastTime
		    || (_parent && !_parent.isAlive)))
		{
			enabled = false;
			eff.Stop();
			Invoke("BeRemoved", 0.5f);
		}
	}

	protected void BeRemoved()
	{
		ToolSingleton<AssetPrefabFactory>.Instance.ReclaimAsset(_perfab, gameObject);
		BeReclaimed();
	}
}
