/*
 * Homing projectile. SetTarget locks onto a unit and shows the ball. Update steers toward the unit
 * while it lives, or toward its last seen position once it dies. On arrival the hit effect shows,
 * a live target gets damage and an attack-speed event, and the object returns to the pool one
 * second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Core.Controller;
using Core.Asset;
using Core.MVC;

public class ViewHailstoneBullet : View
{
	public GameObject ball;
	public ParticleSystem eff;
	public GameObject HitEff;

	Transform _targetTsf;
	ViewUnit _targetView;
	Vector3 _targetPos;
	Transform _myTransform;
	bool isTrack;

	void Start()
	{
		_myTransform = transform;
	}
	
	void Update()
	{
		// With no target set yet, the bullet stays put.
		if (!_targetTsf)
			return;
		// Tracking is never turned back on, so after the target dies the bullet finishes at its
		// last seen position.
		if (!_targetView.isAlive)
			isTrack = false;
		if (isTrack) {
			_targetPos = _targetTsf.position;
		}
		_myTransform.LookAt(_targetPos);
		_myTransform.position = Vector3.MoveTowards(_myTransform.position, _targetPos, (_myModel as ModelBullet).speed * Time.deltaTime);
		
		if (Vector3.Distance(_myTransform.position, _targetPos) <= 1)
		{
			OnHitTarget();
		}
	}

	void OnHitTarget()
	{
		HitEff.SetActive(true);
		// A bullet that lost its target still shows the hit effect, but raises no damage or slow
		// events.
		if (isTrack) {
			Model target = _targetTsf.GetComponent<View>().MyModel;
			NotifyManager.RaiseEvent(EventTypes.UnitBeAttacked, target, (_myModel as ModelBullet).damage);
			NotifyManager.RaiseEvent(EventTypes.UnitSubAttackSpeed, target, (_myModel as ModelBullet).param1, (_myModel as ModelBullet).param2);
		}
		StartCoroutine(DelayReclaimed(1));
	}
	#region Animation
	
	/// <summary>
	/// HitEff stays visible through the delay and is hidden just before the object returns to the
	/// pool.
	/// </summary>
	protected IEnumerator DelayReclaimed(float delayTime)
	{
		enabled = false;
		ball.SetActive(false);
		eff.Stop();
		yield return new WaitForSeconds(delayTime);
		HitEff.SetActive(false);
		ToolSingleton<AssetPrefabFactory>.Instance.ReclaimAsset((_myModel as ModelBullet).PrefabPath, gameObject);
		BeReclaimed();
	}
	
	#endregion

	#region Interface
	
	public void SetTarget(GameObject target)
	{
		_targetTsf = target.transform;
		_targetView = target.GetComponent<ViewUnit>();
		isTrack = true;
		transform.LookAt(_targetTsf.position);
		ball.SetActive(true);
		eff.Play();
		enabled = true;
	}
	
	#endregion
}
