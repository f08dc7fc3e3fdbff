/*
 * Knocks back every collected target along x away from this object, stopping at walls and
 * obstacles, raises a damage event per target with the bullet's damage, then clears the list and
 * plays the bomb sound.
 */
using UnityEngine;
using Core.MVC;
using Core.Task;
using Core.Asset;

public class DefenseAIBombAttack : DefenseAITargetsAttack
{
    protected override bool AimTarget()
    {
        return true;
    }

    protected override void AttackTarget()
    {
        int count = _objTargets.Count;
        for (int i = 0; i < count; i++)
        {
            GameObject go = _objTargets[i];
            Model defenseModel = go.transform.GetComponent<View>().MyModel;
            // Keeping only the x offset makes the push purely sideways; a target level with this
            // object in x normalizes to zero and is not moved.
            Vector3 dis = go.transform.position - transform.position;
            dis.y = 0;
            dis.z = 0;
            dis.Normalize();

            float range = _radius;
            // Example: _radius 5 with a target 2 away moves the target 3 further, or up to a wall
            // nearer than that; a target already beyond _radius is not moved.
            range -= Vector3.Distance(go.transform.position, transform.position);
            RaycastHit hit;
            if (Physics.Raycast(go.transform.position, dis, out hit, range, (int)(Layers.RoomWall | Layers.Obstacle)))
            {
                // A wall or obstacle hit within the push distance shortens the push to the gap up
                // to the hit point.
                range = Vector3.Distance(hit.point, go.transform.position);
            }

            if (range > 0)
            {
                go.transform.position = go.transform.position + dis * range;
            }
            NotifyManager.RaiseEvent(EventTypes.UnitBeAttacked, defenseModel, _modelBullet.damage);

        }
        _objTargets.Clear();

        ManagerAudio.PlayAudio("apple_bomb");
    }

    protected override bool CheckTargetAvailable()
    {
        return true;
    }

    protected override void JobFinished()
    {
        base.JobFinished();
    }
}
