/*
 * Turns a ballista toward its target and fires hailstone bullets from the attack point. AimTarget
 * eases the rotation toward the target on each call, and AttackTarget takes a hidden bullet from
 * the prefab factory, sets it up and shows it.
 */
using UnityEngine;
using Core.Asset;
public class DefenseAIHailstoneAttack : DefenseAIAttack {

	public Transform ballista;
	float speed=180f;
	Vector3 ballistaAim;
	Quaternion ballistaQuaternion;

	bool _Attack;

	protected override bool AimTarget()
	{
		ballistaAim = _tsfTarget.position-ballista.position;
		ballistaAim.z = ballista.position.z-1f;
		ballistaQuaternion = Quaternion.LookRotation(ballistaAim);
		// Turns at most speed × deltaTime degrees per call, which is 180 degrees per second, and
		// counts aim as done within 10 degrees.
		ballista.rotation = Quaternion.RotateTowards(ballista.rotation,
			ballistaQuaternion, speed*Time.deltaTime);
		if (Quaternion.Angle(ballista.rotation , ballistaQuaternion ) < 10f) {return true;}
		return false;
	}

	protected override void AttackTarget()
	{
		GameObject bullet = ToolSingleton< AssetPrefabFactory >.Instance.GetInvisibleAsset(_modelBullet.PrefabPath);
		ViewHailstoneBullet viewBullet = bullet.GetComponent<ViewHailstoneBullet>();
		viewBullet.Init(_modelBullet);
		viewBullet.transform.position = _attackPoint.position;
		viewBullet.SetTarget( _objTarget );
		bullet.SetActive(true);
	}

	protected override bool CheckTargetAvailable()
	{
		// Flips the flag and returns it, so successive calls give true, false, true and so on,
		// starting with true.
		return _Attack = !_Attack;
	}
}
