/*
 * Turns turret, axis and ballista toward the target and fires a boxer bullet along a clear
 * horizontal line; ready intervals alternate between firing and ending the job.
 */
using UnityEngine;
using Core.MVC;
using Core.Asset;
/// <summary>
///  拳击沙包
/// </summary>
public class DefenseAIBoxerAttack : DefenseAIAttack
{
    public Transform turret;
    public Transform axis; //车轴
    public Transform ballista;//弩
    public Transform basePos;//底座

    Vector3 ballistaAim,axisAim, turretAim;
    Quaternion ballistaQuaternion,axisQuaternion, turretQuaternion;
    float speed = 180f;
    bool _Attack;

    protected override bool AimTarget()
    {
        ballistaAim = _tsfTarget.position - ballista.position;
        ballistaAim.z = ballista.position.z - 1;
        ballistaQuaternion = Quaternion.LookRotation(ballistaAim);

        axisAim = _tsfTarget.position - axis.position;
        axisAim.z = axis.position.z - 1;
        axisQuaternion = Quaternion.LookRotation(axisAim);

        turretAim = _tsfTarget.position - turret.position;
        turretAim.y = 0;
        turretQuaternion = Quaternion.LookRotation(turretAim);

        ballista.rotation = Quaternion.RotateTowards(ballista.rotation, ballistaQuaternion, speed * Time.deltaTime);
        axis.rotation = Quaternion.RotateTowards(axis.rotation, axisQuaternion, speed * Time.deltaTime);
        turret.rotation = Quaternion.RotateTowards(turret.rotation, turretQuaternion, speed * 2 * Time.deltaTime);
        // Only the ballista's angle decides readiness, within 10 degrees.
        if (Quaternion.Angle(ballista.rotation, ballistaQuaternion) < 10)
            return true;
        return false;
    }

    protected override void AttackTarget()
    {
        Vector3 dis = _objTarget.transform.position-_attackPoint.position;
        dis.y = 0;
        dis.z = 0;
        dis.Normalize();

        RaycastHit hit;
        // The ray runs along x for the distance to the target; a wall or obstacle in between
        // cancels the shot, though the base loop still counts the interval as used.
        if(Physics.Raycast(_attackPoint.position,dis,out hit, Vector3.Distance(_objTarget.transform.position, _attackPoint.position), (int)(Layers.RoomWall | Layers.Obstacle)))
        {
            return;
        }

        GameObject go = 
            ToolSingleton<AssetPrefabFactory>.Instance.GetInvisibleAsset(_modelBullet.PrefabPath);
        ViewBoxerBullet view = go.GetComponent<ViewBoxerBullet>();
        view.Init(_modelBullet);
        view.transform.position = _attackPoint.position;
        view.SetTarget(_objTarget,_radius);
        go.SetActive(true);

    }

    protected override bool CheckTargetAvailable()
    {
        // The flag flips each call: the first ready interval fires, the next ends the job, and the
        // flag carries over to the next activation; alive and range are not checked.
        return _Attack = !_Attack;
    }
}
