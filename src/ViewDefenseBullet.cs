/*
 * Homing bullet for defences. Update moves toward the target at the model's speed and freezes the
 * aim point once the target dies. Within 1 unit, OnHitTarget shows the hit effect, raises
 * UnitBeAttacked only while tracking is still on, and reclaims the bullet after a second.
 */
using UnityEngine;
using System.Collections;
using Core.MVC;
using Core.Asset;

public class ViewDefenseBullet : View
{
	#region Fields
	public GameObject ball;
	public ParticleSystem eff;
	public GameObject HitEff;
	Transform _targetTsf;
	ViewUnit _targetView;
	Vector3 _targetPos;
	Transform _myTransform;
	bool isTrack;
	#endregion

	#region MonoBehaviour

	// Use this for initialization
	void Start ()
	{
		_myTransform = this.transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!_targetTsf) {return;}
		// Once the target is dead, tracking stops, so the bullet finishes at the last known
		// position and deals no damage.
		if (!_targetView.isAlive) {isTrack = false;}
		if (isTrack) {_targetPos = _targetTsf.position;}

		
		_myTransform.LookAt(_targetPos);
		_myTransform.position = Vector3.MoveTowards (_myTransform.position,_targetPos,(_myModel as ModelBullet).speed * Time.deltaTime);
		if (Vector3.Distance(_myTransform.position,_targetPos) <= 1f) {OnHitTarget();}
	}
	

	void OnHitTarget()
	{
		HitEff.SetActive (true);
		if (isTrack) 
		{
			Core.MVC.Model model = _targetTsf.GetComponent<Core.MVC.View>().MyModel;
			NotifyManager.RaiseEvent (EventTypes.UnitBeAttacked, model, (_myModel as ModelBullet).damage);
		}
		StartCoroutine (DelayReclaimed (1f));
	}



	protected IEnumerator DelayReclaimed (float  delayTime)
	{

		// Disabling the component stops Update, so the hit cannot fire again during the wait.
		this.enabled = false;
		ball.SetActive (false);
		eff.Stop();
		yield return new WaitForSeconds (delayTime);
		HitEff.SetActive (false);
		ToolSingleton< AssetPrefabFactory >.Instance.ReclaimAsset((_myModel as ModelBullet).PrefabPath,this.gameObject);
		this.BeReclaimed ();
	}
	
	#endregion
	public void SetTarget (GameObject target)
	{
		_targetTsf = target.transform;
		_targetView = target.GetComponent<ViewUnit>();
		isTrack = true;
		transform.LookAt(_targetTsf.position);
		ball.SetActive (true);
		eff.Play();
		this.enabled = true;
		
	}
}
