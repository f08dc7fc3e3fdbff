/*
 * Collects every non-BoxCollider enemy in the sphere that lies on one side of this transform,
 * inside a cone where |dy|/|dx| is at most tanAlpha (about 60 degrees). The list is cleared and
 * refilled on every search. Both sides always return true, so the base calls JobFinished even when
 * nothing is found.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class DefenseAITimboSearch : DefenseAITargetsSearch {

	Collider[] _colliders;
	List<Collider> _areaColliders;
	//检索范围tanAlpha
	float tanAlpha = 1.73f;

	protected override bool SearchTargetR()
	{
		_colliders = Physics.OverlapSphere (_origin.position, _radius, _layer); 
		// The offsets are measured from this transform, not from _origin: dx 2 and dy 3 give 1.5
		// and pass, while dy 4 gives 2 and is dropped.
		_areaColliders = _colliders.Select (item => item).Where(item => Mathf.Abs(item.transform.position.y-transform.position.y)/Mathf.Abs(item.transform.position.x-transform.position.x) <= tanAlpha && item.transform.position.x > transform.position.x).ToList<Collider>();

		targets.Clear ();
		if (_areaColliders.Count >0) {
		for (int i = 0; i < _areaColliders.Count; i++) {
				if(_areaColliders [i].GetType().Name.Equals("BoxCollider")){
						continue;
				}
				targets.Add (_areaColliders [i].gameObject);
			}
			}
		return true;
	}

	protected override bool SearchTargetL()
	{
		_colliders = Physics.OverlapSphere (_origin.position, _radius, _layer);
				_areaColliders = _colliders.Select (item => item).Where (item => Mathf.Abs (item.transform.position.y - transform.position.y) / Mathf.Abs (item.transform.position.x - transform.position.x) <= tanAlpha && item.transform.position.x < transform.position.x).ToList<Collider> ();
		targets.Clear ();
		if (_areaColliders.Count > 0) {
			for (int i = 0; i < _areaColliders.Count; i++) {
				if(_areaColliders [i].GetType().Name.Equals("BoxCollider")){
						continue;
				}
				targets.Add(_areaColliders [i].gameObject);
			} 
		}
		
		return true;
	}
	
}
