/*
 * Unit-fired bullet. SetTarget aims it and Update moves it at the model's speed toward a target
 * point. On the way, a short forward ray damages each structure or wall it crosses once and spawns
 * a hit effect there. On arrival, a live block or unit at the target is damaged, and the object is
 * pooled one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Core.Controller;
using Core.Asset;
using Core.MVC;

public class ViewUnitBullet : View
{
	public GameObject ball;
	public ParticleSystem eff;

	Transform _tsfTarget;
	Transform _myTransform;
	Vector3 _posTarget;
	RaycastHit _hitWall;
	List<Collider> _colliderHurted;
	float _speed;
	int _demage;
	string _prefabPath;
	string _effName;
	
	void Start()
	{
		_myTransform = transform;
	}
	
	void Update()
	{
		// With no target set yet, the bullet stays put.
		if (!_tsfTarget)
			return;
		_myTransform.position = Vector3.MoveTowards(_myTransform.position, _posTarget, _speed * Time.deltaTime);
		// Arrival within 0.1 units ends the flight. Otherwise a 1-unit ray along the facing set in
		// SetTarget checks the defence, core, wall, obstacle and ceiling layers.
		if (Vector3.Distance(_myTransform.position, _posTarget) <= 0.1f)
		{
			OnHitTarget();
		}
		else if (Physics.Raycast(_myTransform.position, _myTransform.forward, out _hitWall,
		                         1, (int)(Layers.Defens | Layers.RoomCore | Layers.RoomWall | Layers.Obstacle | Layers.Ceiling)))
		{
			// Each collider is damaged at most once per flight; the list is renewed in SetTarget.
			if (!_colliderHurted.Contains(_hitWall.collider))
			{
				_colliderHurted.Add(_hitWall.collider);
				// The damaged model comes from the View on the collider's parent object.
				Model beAttacked = _hitWall.collider.transform.parent.GetComponent<View>().MyModel;
				NotifyManager.RaiseEvent(EventTypes.UnitAttack, 
				                         beAttacked, _demage);
				// The cross-wall effect is placed at the hit point, faces the bullet's way and
				// returns to the pool after 1 second.
				GameObject effect = ToolSingleton<AssetPrefabFactory>.Instance.GetAsset(_effName);
				effect.transform.position = _hitWall.point;
				effect.transform.eulerAngles = _myTransform.eulerAngles;
				ToolSingleton<AssetPrefabFactory>.Instance.ReclaimAsset(_effName, effect, 1.0f);
			}
		}
	}

	public override void Init(Model model)
	{
		base.Init(model);
		_demage = (_myModel as ModelBullet).damage;
		_prefabPath = (_myModel as ModelBullet).PrefabPath;
		_speed = (_myModel as ModelBullet).speed;
		// Damage, prefab path and speed are copied from the model once, so model changes after
		// Init do not affect this flight.
		_effName = "Bullet/Prefab/BulletCrossWall";
	}
	
	void OnHitTarget()
	{
		// A live block takes priority over a unit on the same object. A dead target gets no
		// damage, but the bullet is still pooled.
		ViewBlock tsfBlock = _tsfTarget.GetComponent<ViewBlock>();
		ViewUnit tsfUnit = _tsfTarget.GetComponent<ViewUnit>();
		if (tsfBlock && tsfBlock.isAlive)
		{
			Model target = tsfBlock.MyModel;
			NotifyManager.RaiseEvent(EventTypes.UnitAttack, 
			                              target, _demage);
		}
		else if (tsfUnit && tsfUnit.isAlive)
		{
			NotifyManager.RaiseEvent(EventTypes.UnitAttackUnit, 
			                         tsfUnit.MyModel, _demage);
		}
		StartCoroutine(DelayReclaimed(1));
	}
	
	#region Animation
	
	protected IEnumerator DelayReclaimed(float delayTime)
	{
		enabled = false;
		ball.SetActive(false);
		eff.Stop();
		yield return new WaitForSeconds(delayTime);
		ToolSingleton<AssetPrefabFactory>.Instance.ReclaimAsset(_prefabPath, gameObject);
		BeReclaimed();
	}
	
	#endregion
	
	#region Interface
	
	/// <summary>
	/// Must be called before each flight. Facing is set once, toward the target transform's current
	/// position, and can differ from the point the bullet moves to.
	/// </summary>
	public void SetTarget(Transform tsf, Vector3 targetPos)
	{
		_tsfTarget = tsf;
		_posTarget = targetPos;
		transform.LookAt(_tsfTarget.position);
		_colliderHurted = new List<Collider>();
		ball.SetActive(true);
		eff.Play();
		enabled = true;
	}
	
	#endregion
}
