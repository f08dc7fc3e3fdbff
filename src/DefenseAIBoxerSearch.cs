/*
 * Picks the nearest collider on the layer within the radius, keeping only those whose vertical
 * offset from this transform is at most 1.2 times the horizontal x offset.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Core.MVC;
using Core.Asset;
using Core.Task;
/// <summary>
///  拳击沙包
/// </summary>
public class DefenseAIBoxerSearch : DefenseAISearch
{
    Collider[] _colliders;
    List<Collider> _areaColliders;

    float tanAlpha=1.2f;

    protected override bool SearchTarget()
    {
        _colliders = Physics.OverlapSphere(_origin.position, _radius, _layer);

        // Example: an x offset of 5 allows up to 6 in y; a collider straight above or below fails
        // the ratio and is dropped.
        _areaColliders = _colliders.Where(item => Mathf.Abs(item.transform.position.y - transform.position.y) / Mathf.Abs(item.transform.position.x - transform.position.x) <= tanAlpha).ToList();

        if (_areaColliders.Count != 0)
        {
            Collider nearest = _areaColliders.Aggregate(
                (crtMin, next) =>
                    Vector3.Distance(next.transform.position, transform.position) < Vector3.Distance(crtMin.transform.position, transform.position) ? next : crtMin);
            target = nearest.gameObject;

            return true;
        }
        return false;
    }
}
