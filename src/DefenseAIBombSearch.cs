/*
 * Every interval, refills targets with the active objects of the non-box colliders on the layer
 * inside the radius; since SearchTarget always returns true, the first check ends the job even
 * when targets comes back empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class DefenseAIBombSearch : DefenseAIBase
{
    [HideInInspector]
    public List<GameObject> targets;
    public int leftOrRight;

    protected Transform _origin;
    protected float _radius;
    protected int _layer;

    float _lastTime;
    float _interval;

    Collider[] _colliders;

    public void Init(Transform origin, float radius, float interval, int layer)
    {
        _origin = origin;
        _radius = radius;
        _interval = interval;
        _layer = layer;
    }

    private void Update()
    {
        if (Time.time - _lastTime > _interval)
        {
            if (SearchTarget())
            {
                JobFinished();
            }
            _lastTime = Time.time;
        }
    }

    protected bool SearchTarget()
    {
        _colliders = Physics.OverlapSphere(_origin.position, _radius, _layer);

        // Clearing first means the list holds only this scan's hits.
        targets.Clear();
        if (_colliders.Length != 0)
        {
            for (int index = 0; index < _colliders.Length; index++)
            {
                if (!_colliders[index].gameObject.activeSelf)
                {
                    continue;
                }
                // Colliders whose runtime type name is exactly BoxCollider are left out, so only
                // other collider kinds count as targets.
                if (_colliders[index].GetType().Name.Equals("BoxCollider"))
                    continue;
                targets.Add(_colliders[index].gameObject);
            }
        }


        return true;
    }
}
