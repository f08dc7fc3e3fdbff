/*
 * Picks, among colliders on the search layer within the radius of the origin, the one nearest this
 * component's own transform and stores its object as target; with none it returns false.
 */
using UnityEngine;
using System.Linq;
using Core.MVC;
using Core.Asset;
using Core.Task;

public class DefenseAIArchibaldSearch : DefenseAISearch
{
    Collider[] _colliders;

    protected override bool SearchTarget()
    {
        _colliders = Physics.OverlapSphere(_origin.position, _radius, _layer);
        
        if (_colliders.Length != 0)
        {
            Collider nearest = _colliders.Aggregate(
                (crtMin, next) =>
                    Vector3.Distance(next.transform.position, transform.position) < Vector3.Distance(crtMin.transform.position, transform.position) ? next : crtMin);
            target = nearest.gameObject;

            return true;
        }
        return false;
    }
}
