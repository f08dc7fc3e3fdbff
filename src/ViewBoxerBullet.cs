/*
 * Bullet that flies to a unit and knocks it back along x. SetTarget starts tracking, and Update
 * steers toward the target, or toward its last position once it dies, counting a hit within 1
 * unit. OnHitTarget pushes a still-tracked target away from the launch point, stopping short of
 * walls, raises events, and the bullet is reclaimed a second later.
 */
using UnityEngine;
using System.Collections;
using Core.MVC;
using Core.Asset;

public class ViewBoxerBullet : Core.MVC.View
{
	#region Fields
	public GameObject ball;
	public ParticleSystem eff;
	GameObject _target;
	ViewUnit _targetView;
	Vector3 _targetPos;
	Transform _myTransform;
	bool isTrack;
	Vector3 _startPos;
	float _distance;

	#endregion

	#region MonoBehaviour

	// Use this for initialization
	void Start ()
	{
		_myTransform = this.transform;
		_startPos = this.transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!_target) {return;}
		if (!_targetView.isAlive) {isTrack = false;}
		if (isTrack) {_targetPos = _target.transform.position;}


		_myTransform.LookAt(_targetPos);
		_myTransform.position = Vector3.MoveTowards (_myTransform.position,_targetPos,(_myModel as ModelBullet).speed * Time.deltaTime);
		if (Vector3.Distance(_myTransform.position,_targetPos) <= 1f) {OnHitTarget();}
	}


	void OnHitTarget()
	{
		if (isTrack) 
		{
			Core.MVC.Model model = _target.transform.GetComponent<Core.MVC.View>().MyModel;

			// Only the x component is kept, so after Normalize dir is (±1,0,0), or zero when the
			// target is at the start x.
			var dir = _target.transform.position - _startPos;
			dir.y= 0;
			dir.z = 0;
			dir.Normalize();


			var pushDistance = this._distance;
			var resultPos = _target.transform.position + dir * pushDistance;
			RaycastHit raycastHit;
			var rayStart = _target.transform.position;
			rayStart.y++;
			// The ray starts 1 unit above the target and reaches as far as the full push, checking
			// room walls and obstacles.
			if (Physics.Raycast(rayStart, dir, out raycastHit,this._distance,(int)(Layers.RoomWall | Layers.Obstacle))) 
			{
				// Example: target at x 10 is pushed 5 right and the ray hits at x 13. The slanted
				// distance is about 3.16, so the push is 2.16 and x would be 12.16; it is clamped
				// to 12, keeping 1 unit from the wall.
				pushDistance = Vector3.Distance(raycastHit.point, _target.transform.position) -1;
			    resultPos = _target.transform.position + dir * pushDistance;
				if (dir.x == -1)
				{
					if (resultPos.x < raycastHit.point.x + 1)
					{
						resultPos.x = raycastHit.point.x + 1;
					}
				}
				else if (dir.x == 1)
				{
					if (resultPos.x > raycastHit.point.x - 1)
					{
						resultPos.x = raycastHit.point.x - 1;
					}
				} 
		    }
			_target.transform.position = resultPos;
			if ((_myModel as ModelBullet).damage > 0)
			{
				NotifyManager.RaiseEvent (EventTypes.UnitBeAttacked, model, (_myModel as ModelBullet).damage);
			}
				
			// The reported push is the unclamped pushDistance, and the direction is sent as −1, 0
			// or 1.
			NotifyManager.RaiseEvent(EventTypes.UnitBeRepel,model,pushDistance,(int)dir.x);
		}

		StartCoroutine (DelayReclaimed (1f));
	}




	protected IEnumerator DelayReclaimed (float  delayTime)
	{
		this.enabled = false;
		ball.SetActive (false);
		eff.Stop();
		yield return new WaitForSeconds (delayTime);
		ToolSingleton< AssetPrefabFactory >.Instance.ReclaimAsset((_myModel as ModelBullet).PrefabPath,this.gameObject);
		this.BeReclaimed ();
	}

	#endregion
	public void SetTarget (GameObject target,float distance)
	{
		_target = target;
		_distance = distance;
		_targetView = target.GetComponent<ViewUnit>();
		_startPos = transform.position;
		isTrack = true;
		transform.LookAt(_target.transform.position);
		ball.SetActive (true);
		eff.Play();
		this.enabled = true;

	}
}
