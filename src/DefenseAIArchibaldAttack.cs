/*
 * Fires without aiming: AimTarget always reports ready, so the base loop shoots a factory bullet
 * from the attack point once per interval while the target exists, is alive and its cached
 * position stays within range.
 */
using UnityEngine;
using Core.Asset;
using Core.MVC;

public class DefenseAIArchibaldAttack : DefenseAIAttack
{
    protected override bool AimTarget()
    {
        return true;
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
