/*
 * Lobs a fire bullet sideways; aiming and target checks always pass, and the empty JobFinished
 * means this component never ends its own job.
 */
using UnityEngine;
using Core.Asset;
using Core.MVC;

public class DefenseAIArtilleryAttack : DefenseAITargetsAttack
{
    protected override bool AimTarget()
    {
        return true;
    }

    protected override void AttackTarget()
    {
        GameObject go =
            ToolSingleton<AssetPrefabFactory>.Instance.GetInvisibleAsset(_modelBullet.PrefabPath);
        ViewFireBullet bulletView = go.GetComponent<ViewFireBullet>();
        bulletView.Init(_modelBullet);
        bulletView.transform.position = _attackPoint.position;
        // Aim point: attack point x 10 and radius 6 give x 16 for a positive _leftOrRight, x 4
        // otherwise.
        var target = _attackPoint.position;
        if (_leftOrRight > 0)
            target.x += _radius;
        else
            target.x -= _radius;
        bulletView.SetTarget(_leftOrRight,target,_radius, _height);
        go.SetActive(true);

    }

    protected override bool CheckTargetAvailable()
    {
        return true;
    }

    protected override void JobFinished()
    {
        
    }
}
