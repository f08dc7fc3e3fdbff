/*
 * Bullet variant that knocks units back along its direction. Each unit found by the bottom and
 * middle rays is moved by the full flight distance, or stopped short of a wall. It then gets
 * damage when the bullet's damage is positive, and a UnitBeRepel event with the push length and
 * direction.
 */
using UnityEngine;
using Core.Controller;
using Core.Asset;
using Core.MVC;

public class ViewTornadoBullet : ViewFireBullet
{
	public override void OnHitTarget(float distance)
	{
		if (distance <= 0)
			return;
		
		RaycastHit[] hits = Physics.RaycastAll(_endPos, Vector3.right * _direction,
		                                       distance, (int)Layers.Military);
		for (int i = 0; i < hits.Length; i++)
		{
			View beAttacked = hits[i].transform.gameObject.transform.GetComponent<View>();
			if (beAttacked == null)
				continue;
			Model beAttackedModel = hits[i].transform.gameObject.transform.GetComponent<View>().MyModel;
			// With no wall in the way, the push is the whole flight distance: a unit at x 10
			// facing right with _distance 8 lands at x 18.
			float range = _distance;
			Vector3 endPos = hits[i].transform.position + Vector3.right * _direction * range;
			RaycastHit hitWall;
			if (Physics.Raycast(hits[i].transform.position, Vector3.right * _direction,
			                    out hitWall, _distance, (int)(Layers.RoomWall | Layers.Obstacle)))
			{
				// A wall within _distance stops the unit 1 unit short. With the unit at x 10,
				// direction right and the wall hit at x 15, range is 4 and endPos x is 14.
				range = Vector3.Distance(hitWall.point, hits[i].transform.position) - 1;
				endPos = hits[i].transform.position + Vector3.right * _direction * range;
				// The clamp keeps the end position at least 1 unit on the unit's side of the wall
				// point, whichever way the bullet flies.
				if (_direction == (int)UnitAIBase.UnitDirection.Left)
				{
					if (endPos.x < hitWall.point.x + 1)
						endPos.x = hitWall.point.x + 1;
				} else if (_direction == (int)UnitAIBase.UnitDirection.Right)
				{
					if (endPos.x > hitWall.point.x - 1)
						endPos.x = hitWall.point.x - 1;
				}
			}
			// The unit's transform is moved here directly, and UnitBeRepel reports the same range.
			hits[i].transform.position = endPos;
			// A bullet with zero damage only repels.
			if ((_myModel as ModelBullet).damage > 0)
				NotifyManager.RaiseEvent(EventTypes.UnitBeAttacked,
			                         beAttackedModel, (_myModel as ModelBullet).damage);
			NotifyManager.RaiseEvent(EventTypes.UnitBeRepel, 
			                         beAttackedModel, range, _direction);
		}
		// The middle ray repeats the same push, damage and repel steps for the units it finds.
		hits = Physics.RaycastAll(_middlePos, Vector3.right * _direction,
		                          distance, (int)Layers.Military);
		for (int i = 0; i < hits.Length; i++)
		{
			View beAttacked = hits[i].transform.gameObject.transform.GetComponent<View>();
			if (beAttacked == null)
				continue;
			Model beAttackedModel = hits[i].transform.gameObject.transform.GetComponent<View>().MyModel;
			float range = _distance;
			Vector3 endPos = hits[i].transform.position + Vector3.right * _direction * range;
			RaycastHit hitWall;
			if (Physics.Raycast(hits[i].transform.position, Vector3.right * _direction,
			                    out hitWall, _distance, (int)(Layers.RoomWall | Layers.Obstacle)))
			{
				range = Vector3.Distance(hitWall.point, hits[i].transform.position) - 1;
				endPos = hits[i].transform.position + Vector3.right * _direction * range;
				if (_direction == (int)UnitAIBase.UnitDirection.Left)
				{
					if (endPos.x < hitWall.point.x + 1)
						endPos.x = hitWall.point.x + 1;
				} else if (_direction == (int)UnitAIBase.UnitDirection.Right)
				{
					if (endPos.x > hitWall.point.x - 1)
						endPos.x = hitWall.point.x - 1;
				}
			}
			hits[i].transform.position = endPos;
			if ((_myModel as ModelBullet).damage > 0)
				NotifyManager.RaiseEvent(EventTypes.UnitBeAttacked,
				                         beAttackedModel, (_myModel as ModelBullet).damage);
			NotifyManager.RaiseEvent(EventTypes.UnitBeRepel, 
			                         beAttackedModel, range, _direction);
		}
	}
}
