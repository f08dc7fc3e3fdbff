/*
 * Aims a ballista and a turret at the current target each frame and, once the ballista is close
 * enough, fires a defense bullet from the asset factory at the target from the attack point.
 */
using UnityEngine;
using Core.Asset;
using Core.Task;
using Core.MVC;

public class DefenseAIArcherAttack: DefenseAIAttack
{
    public Transform turret;
    public Transform ballista;

    Vector3 ballistaAim,turretAim;
    Quaternion ballistaQuaternion,turretQuaternion;
    float speed = 180f;

    protected override bool AimTarget()
    {
        ballistaAim = _tsfTarget.position - ballista.position;
        ballistaAim.z = ballista.position.z - 1;
        ballistaQuaternion = Quaternion.LookRotation(ballistaAim);

        turretAim = _tsfTarget.position - turret.position;
        // Zeroing y limits the turret to a turn about the vertical axis; the turret turns at twice
        // the ballista's rate, 360 degrees per second against 180.
        turretAim.y = 0;
        turretQuaternion = Quaternion.LookRotation(turretAim);

        ballista.rotation = Quaternion.RotateTowards(ballista.rotation, ballistaQuaternion, speed * Time.deltaTime);
        turret.rotation = Quaternion.RotateTowards(turret.rotation, turretQuaternion, speed * 2 * Time.deltaTime);
        // Only the ballista's angle decides readiness: within 10 degrees counts as aimed even
        // while the turret is still turning.
        if (Quaternion.Angle(ballista.rotation, ballistaQuaternion) < 10)
            return true;
        return false;
    }

    protected override void AttackTarget()
    {
        GameObject go = 
            ToolSingleton<AssetPrefabFactory>.Instance.GetInvisibleAsset(_modelBullet.PrefabPath);
        ViewDefenseBullet view = go.GetComponent<ViewDefenseBullet>();
        view.Init(_modelBullet);
        view.transform.position = _attackPoint.position;
        view.SetTarget(_objTarget);
        go.SetActive(true);

    }

    protected override bool CheckTargetAvailable()
    {
        return _objTarget != null && _objTarget.GetComponent<ViewUnit>().isAlive && Vector3.Distance(_targetPos, _attackPoint.position) < _radius;
    }
}
