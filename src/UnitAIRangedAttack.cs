using UnityEngine;
using Core.Asset;

/// <summary>
/// Shoots the unit's bullet from its attack position at the target each interval; the bullet does
/// the damage (ViewUnitBullet). Finishes with 0 when the target is gone.
/// </summary>
public class UnitAIRangedAttack : UnitAIAttack
{
	Transform _attackPos;
	ModelBullet _bullet;
	GameObject _target;
	Vector3 _targetPos;

	public void Init(Transform attackPos, ModelBullet bullet, float interval, float range, string audioName)
	{
		InitAnimation();
		_attackPos = attackPos;
		_bullet = bullet;
		_interval = interval;
		_distance = range;
		_audioName = audioName;
	}

	public void Active(GameObject target, Vector3 attackPos)
	{
		_target = target;
		_targetPos = attackPos;
		base.Active();
	}

	protected override bool CheckTargetAvailable()
	{
		return UnitAIMeleeAttack.IsTargetAlive(_target);
	}

	protected override void AttackTarget()
	{
		_lastAttackTime = Time.time;
		PlayAnim(UnitAnimStates.attack, false);
		ManagerAudio.PlayAudio(_audioName);
		GameObject bulletObj = AssetPrefabFactory.Instance.GetAsset(_bullet.PrefabPath);
		bulletObj.transform.position = _attackPos.position;
		ViewUnitBullet bullet = bulletObj.GetComponent<ViewUnitBullet>();
		bullet.Init(_bullet);
		bullet.SetTarget(_target.transform, _targetPos);
	}
}
