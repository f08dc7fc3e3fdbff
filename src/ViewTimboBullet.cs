/*
 * Bullet variant that keeps the base flight, wall clipping and pooling but replaces the hit step.
 * Instead of dealing damage, it sends UnitStopMove with the bullet's param2 to each unit in its
 * swept path.
 */
using UnityEngine;
using Core.Controller;
using Core.Asset;
using Core.MVC;

public class ViewTimboBullet : ViewFireBullet
{
	/// <summary>
	/// Raised every frame for each unit inside the swept length, where the base damage hits once.
	/// </summary>
	public override void OnHitTarget(float distance)
	{
		if (distance <= 0)
			return;

		// Only the bottom and middle launch points are cast here, and since no hit list is kept, a
		// unit stays in the results on every frame it lies within the ray length.
		RaycastHit[] hits = Physics.RaycastAll(_endPos, Vector3.right * _direction,
		                                       distance, (int)Layers.Military);
		for (int i = 0; i < hits.Length; i++)
		{
			View beAttacked = hits[i].transform.gameObject.transform.GetComponent<View>();
			if (beAttacked == null)
				continue;
			Model beAttackedModel = hits[i].transform.gameObject.transform.GetComponent<View>().MyModel;
			NotifyManager.RaiseEvent(EventTypes.UnitStopMove,
			                         beAttackedModel, (_myModel as ModelBullet).param2);
		}
		hits = Physics.RaycastAll(_middlePos, Vector3.right * _direction,
		                          distance, (int)Layers.Military);
		for (int i = 0; i < hits.Length; i++)
		{
			View beAttacked = hits[i].transform.gameObject.transform.GetComponent<View>();
			if (beAttacked == null)
				continue;
			Model beAttackedModel = hits[i].transform.gameObject.transform.GetComponent<View>().MyModel;
			NotifyManager.RaiseEvent(EventTypes.UnitStopMove,
			                         beAttackedModel, (_myModel as ModelBullet).param2);
		}

	}
}
