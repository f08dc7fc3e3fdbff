/*
 * Runs the shared attack loop: Init supplies attack point, bullet, range and interval, Active
 * enables it on a target, and Update aims each frame, then fires once per interval while the
 * target stays valid or else ends the job.
 */
using UnityEngine;

public abstract class DefenseAIAttack : DefenseAIBase
{
    protected ModelBullet _modelBullet;
    protected Transform _attackPoint;
    protected GameObject _objTarget;
    protected Transform _tsfTarget;
    protected Vector3 _targetPos;
    protected float _radius;


    float _lastTime;
    float _interval;

    protected abstract bool AimTarget();
    protected abstract void AttackTarget();
    protected abstract bool CheckTargetAvailable();

    public void Init(Transform attackPoint, ModelBullet modelBullet, float radius, float interval)
    {
        _attackPoint = attackPoint;
        _modelBullet = modelBullet;
        _radius = radius;
        _interval = interval;
    }

    public void Active(GameObject crtTarget)
    {
        Active();
        _objTarget = crtTarget;
        _tsfTarget = crtTarget.transform;
        // A target below this object is aimed 1.5 units above its position.
        if (_tsfTarget.position.y < transform.position.y)
        {
            _targetPos = _tsfTarget.position + new Vector3(0f, 1.5f, 0f);
        }
        else
        {
            _targetPos = _tsfTarget.position;
        }
    }

    private void Update()
    {
        if (ToolSingleton<ManagerGameState>.Instance.GetState != GameState.GS_Game_Play)
            return;
        if (AimTarget())
        {
            if (Time.time - _lastTime > _interval)
            {
                if (CheckTargetAvailable())
                {
                    AttackTarget();
                    // The aim position is refreshed only after a shot, so the next check measures
                    // range to where the target stood at the last shot or at activation.
                    if (_tsfTarget.position.y < transform.position.y)
                    {
                        _targetPos = _tsfTarget.position + new Vector3(0f, 1.5f, 0f);
                    }
                    else
                    {
                        _targetPos = _tsfTarget.position;
                    }
                    _lastTime = Time.time;
                }
                else
                {
                    JobFinished();
                }
            }
        }
    }
}
