/*
 * Targets the first collider in the sphere that has a ViewUnit whose isSubAttackSpeed() is false
 * and that is not a BoxCollider.
 */
using UnityEngine;

public class DefenseAIHailstoneSearch : DefenseAISearch {
	Collider[] _colliders;

	protected override bool SearchTarget()
	{
		_colliders = Physics.OverlapSphere (_origin.position, _radius, _layer);

		if (_colliders.Length > 0) {
			for (int i = 0; i < _colliders.Length; i++) {
				ViewUnit unit =_colliders [i].gameObject.transform.GetComponent<ViewUnit>();
				if (unit == null || unit.isSubAttackSpeed()) {
					continue;
				}
				// This compares the exact type name, so only a plain BoxCollider is skipped.
				if(_colliders [i].GetType().Name.Equals("BoxCollider")){
					continue;
				}

				target = _colliders [i].gameObject;
				return true;
			}

		}
		return false;
	}
}
