/*
 * Finds the nearest enemy inside a shallow cone around the origin for a cannon to fire at.
 * Colliders from the sphere are kept when their slope from the origin is at most tanAlpha, and the
 * closest one becomes target.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class DefenseAICannonSearch : DefenseAISearch {

	Collider[] _colliders;
	List<Collider> _areaColliders;
	//检索范围tanAlpha
	float tanAlpha = 0.47f;

	protected override bool SearchTarget()
	{
		_colliders = Physics.OverlapSphere(_origin.position, _radius, _layer);

		// A collider below the origin is measured at its top edge: origin y 5, collider y 2,
		// height 4 and x gap 10 give (2+4-5)/10 = 0.1, which passes.
		_areaColliders = _colliders.Select (item => item).Where(item => Mathf.Abs(item.transform.position.y<_origin.position.y?item.transform.position.y+item.bounds.size.y- _origin.position.y:
			item.transform.position.y- _origin.position.y) / Mathf.Abs(item.transform.position.x - _origin.position.x) <= tanAlpha).ToList<Collider>();

		if (_areaColliders.Count > 0) {
			
			// Distance is measured from this transform, and on a tie the earlier collider is kept.
			var nearestCollider = _areaColliders.Aggregate ((crtMin, next) => {
				float tmpMinDistance = Vector3.Distance (crtMin.transform.position, transform.position);
				float tmpNextDistance = Vector3.Distance (next.transform.position, transform.position);

				return tmpNextDistance >=tmpMinDistance? crtMin : next;});
			target = nearestCollider.gameObject;
			return true;
		}

		return false;
	}
}
