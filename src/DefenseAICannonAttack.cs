/*
 * Turns the main gun and turret toward the target, counts as aimed within 5 degrees, and fires a
 * factory bullet at the target with a shot sound while the target is alive, in range and at a
 * shallow angle.
 */
using UnityEngine;
using Core.Asset;
using Core.Task;
using Core.MVC;

public class DefenseAICannonAttack: DefenseAIAttack
{
    public Transform mainGun;
    public Transform turret;

    Vector3 gunAim;
    Vector3 turretAim;
    Quaternion gunQuaternion;
    Quaternion turretQuaternion;
    float speed = 180f;

    protected override bool AimTarget()
    {
        gunAim = _tsfTarget.position - mainGun.position;
        gunQuaternion = Quaternion.LookRotation(gunAim);

        // The turret's flat aim direction is measured from the main gun's position rather than the
        // turret's own.
        turretAim = _tsfTarget.position - mainGun.position;
        turretAim.y = 0;
        turretQuaternion = Quaternion.LookRotation(turretAim);

        mainGun.rotation = Quaternion.RotateTowards(mainGun.rotation, gunQuaternion, speed * Time.deltaTime);
        turret.rotation = Quaternion.RotateTowards(turret.rotation, turretQuaternion, speed * 2 * Time.deltaTime);
        if (Quaternion.Angle(mainGun.rotation, gunQuaternion) < 5)
            return true;
        return false;
    }

    protected override void AttackTarget()
    {
        GameObject go =
            ToolSingleton<AssetPrefabFactory>.Instance.GetAsset(_modelBullet.PrefabPath);
        ViewDefenseBullet view = go.GetComponent<ViewDefenseBullet>();
        view.Init(_modelBullet);
        view.transform.position = _attackPoint.position;
        view.SetTarget(_objTarget);
        ManagerAudio.PlayAudio("cat_shooting_01");
    }

    protected override bool CheckTargetAvailable()
    {
        // Slope limit: an x offset of 10 passes up to a y offset of 4.7; a steeper target fails
        // the check, which ends the job.
        bool judgeAngle = Mathf.Abs(_targetPos.y - _attackPoint.position.y) / Mathf.Abs(_targetPos.x - _attackPoint.position.x) <= 0.47f;
        return _objTarget != null && _objTarget.GetComponent<ViewUnit>().isAlive && Vector3.Distance(_targetPos, _attackPoint.position) < _radius && judgeAngle;
    }
}
