/*
 * Fires timbo bullets at a fixed point rather than at a unit. Aiming and the target check always
 * pass, so the base Update shoots once per interval, and the empty JobFinished keeps it firing.
 */
using UnityEngine;
using Core.Asset;
public class DefenseAITimboAttack : DefenseAITargetsAttack {

	protected override bool AimTarget()
	{
		return true;
	}
	
	protected override void AttackTarget()
	{
		GameObject bullet = ToolSingleton< AssetPrefabFactory >.Instance.GetInvisibleAsset(_modelBullet.PrefabPath);
		ViewTimboBullet viewBullet = bullet.GetComponent<ViewTimboBullet>();
		viewBullet.Init(_modelBullet);
		viewBullet.transform.position = _attackPoint.position;
		Vector3 to = _attackPoint.position;
		// With attack point x 10 and radius 5, the aim point is x 15 on the right side and x 5
		// otherwise.
		if(_leftOrRight>0){to.x = to.x+_radius;}else{to.x = to.x-_radius;}
		viewBullet.SetTarget(_leftOrRight,to,_radius,_height);//朝目标固定点
		bullet.SetActive(true);
	}
	
	protected override bool CheckTargetAvailable()
	{
		return true;
	}

	//如果是环形的那么就不完成任务工作，一直工作
	protected override void JobFinished()
	{
	}
}
