/*
 * A straight-line bullet that flies toward a target and damages units in a vertical band along its
 * path. SetTarget records the direction sign, target and height, clips the flight at a wall or
 * obstacle, and fixes three launch points. Update then moves the bullet each frame and passes the
 * distance covered to OnHitTarget, which subclasses override to apply other effects. Near the
 * target, the bullet returns to the prefab pool after a one-second delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Core.Controller;
using Core.Asset;
using Core.MVC;

public class ViewFireBullet : View
{
	public ParticleSystem eff;

	Vector3 _targetPos;
	Transform _myTransform;
	/// <summary>
	/// Launch points at the top, bottom and middle of the bullet's height. With height 2, rays
	/// start at y+1, y-1 and y.
	/// </summary>
	protected Vector3 _startPos;
	protected Vector3 _endPos;
	protected Vector3 _middlePos;
	protected int _direction;
	protected float _distance;
	protected float _height;
	// Units hit on this flight; each takes the damage once.
	List<Model> _hitModels = new List<Model>();


	void Start()
	{
		_myTransform = transform;
		
	}
	
	void Update()
	{
		_myTransform.LookAt(_targetPos);
		_myTransform.position = Vector3.MoveTowards(_myTransform.position, _targetPos, (_myModel as ModelBullet).speed * Time.deltaTime);
		// This is the distance covered so far. With _distance 20 and 15 left to the target, range
		// is 5, so rays of length 5 from the launch points cover the stretch already passed.
		float range = _distance - Vector3.Distance(_myTransform.position, _targetPos);
		// Runs every frame; a unit inside the swept length is hit on the first frame that reaches it.
		OnHitTarget(range);
		// Within 1 unit of the target the bullet is finished. DelayReclaimed disables this
		// component before its first yield, so the coroutine starts only once.
		if (Vector3.Distance(_myTransform.position, _targetPos) <= 1)
		{
			StartCoroutine(DelayReclaimed(1));
		}
	}

	/// <summary>
	/// Casts one ray along x from each of the bottom, top and middle launch points. Hits without a
	/// View and units already in _hitModels are skipped, and each new unit gets UnitBeAttacked with
	/// the bullet damage.
	/// </summary>
	public virtual void OnHitTarget(float distance)
	{
		if (distance <= 0)
			return;

		RaycastHit[] hits = Physics.RaycastAll(_endPos, Vector3.right * _direction,
		                                       distance, (int)Layers.Military);
		for (int i = 0; i < hits.Length; i++)
		{
			View beAttacked = hits[i].transform.gameObject.transform.GetComponent<View>();
			if (beAttacked == null || _hitModels.Contains(beAttacked.MyModel))
				continue;
			Model beAttackedModel = hits[i].transform.gameObject.transform.GetComponent<View>().MyModel;
			_hitModels.Add(beAttackedModel);
			NotifyManager.RaiseEvent(EventTypes.UnitBeAttacked,
			                         beAttackedModel, (_myModel as ModelBullet).damage);
		}
		hits = Physics.RaycastAll(_startPos, Vector3.right * _direction,
		                          distance, (int)Layers.Military);
		for (int i = 0; i < hits.Length; i++)
		{
			View beAttacked = hits[i].transform.gameObject.transform.GetComponent<View>();
			if (beAttacked == null || _hitModels.Contains(beAttacked.MyModel))
				continue;
			Model beAttackedModel = hits[i].transform.gameObject.transform.GetComponent<View>().MyModel;
			_hitModels.Add(beAttackedModel);
			NotifyManager.RaiseEvent(EventTypes.UnitBeAttacked,
			                         beAttackedModel, (_myModel as ModelBullet).damage);
		}
		hits = Physics.RaycastAll(_middlePos, Vector3.right * _direction,
		                          distance, (int)Layers.Military);
		for (int i = 0; i < hits.Length; i++)
		{
			View beAttacked = hits[i].transform.gameObject.transform.GetComponent<View>();
			if (beAttacked == null || _hitModels.Contains(beAttacked.MyModel))
				continue;
			Model beAttackedModel = hits[i].transform.gameObject.transform.GetComponent<View>().MyModel;
			_hitModels.Add(beAttackedModel);
			NotifyManager.RaiseEvent(EventTypes.UnitBeAttacked,
			                         beAttackedModel, (_myModel as ModelBullet).damage);
		}
	}

	#region Animation

	/// <summary>
	/// Stops movement and particles, then after delayTime hands the object back to the pool under
	/// the model's prefab path.
	/// </summary>
	protected IEnumerator DelayReclaimed(float delayTime)
	{
		enabled = false;
		eff.Stop();
		yield return new WaitForSeconds(delayTime);
		ToolSingleton<AssetPrefabFactory>.Instance.ReclaimAsset((_myModel as ModelBullet).PrefabPath, gameObject);
		BeReclaimed();
	}

	#endregion

	#region Interface

	/// <summary>
	/// Call before each flight; it also clears the hit list. If a wall or obstacle lies within
	/// distance along x, the target x moves to that object's x and _distance becomes the shorter
	/// straight-line length.
	/// </summary>
	public void SetTarget(int direction, Vector3 targetPos, 
	                      float distance, float height)
	{
		_distance = distance;
		_direction = direction;
		_targetPos = targetPos;
		_height = height;
		_hitModels.Clear();
		RaycastHit hit;
		if (Physics.Raycast(transform.position, Vector3.right * _direction,
		                    out hit, _distance, (int)(Layers.RoomWall | Layers.Obstacle)))
		{
			_targetPos.x = hit.transform.position.x;
			_distance = Vector3.Distance (transform.position, _targetPos);
		}
		transform.LookAt(targetPos);
		eff.Play();
		enabled = true;
		// The launch points are fixed here at the firing position, so every later sweep starts
		// from where the bullet was fired.
		_startPos = transform.position;
		_startPos.y += _height / 2;
		_endPos = transform.position;
		_endPos.y -= _height / 2;
		_middlePos = transform.position;
	}

	#endregion
}
