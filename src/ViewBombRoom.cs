/*
 * Sets up a bomb room from the defence model: the core, the ceiling and both walls, then the
 * core's search and attack AI. BombCoreDestory is registered as the core's bomb action, which
 * wrecks the whole room.
 */
using UnityEngine;

public class ViewBombRoom : ViewBombDefense
{
	public ViewCeiling theCeiling;
	public ViewWall wallLeft;
	public ViewWall wallRight;
	
	public override void Init (Core.MVC.Model model)
	{
		base.Init (model);
		theCore.Init ((model as ModelDefense).theCore);
		theCeiling.Init ((model as ModelDefense).theCeiling);
		wallLeft.Init ((model as ModelDefense).leftWall);
		wallRight.Init ((model as ModelDefense).rightWall);

		DefenseAIBombSearch aiBombSearch = theCore.gameObject.Get<DefenseAIBombSearch>(false);
		DefenseAIBombAttack aiBombAttack = theCore.gameObject.Get<DefenseAIBombAttack>(false);

		theCore.InitAI (aiBombSearch, aiBombAttack);
		theCore.SetBombAction (BombCoreDestory);
	}


	/// <summary>
	/// Deals 10000 damage to the core and to the ceiling and each wall that is still alive. It then
	/// shows the collapse smoke and enables shake through the battlefield manager or, when that is
	/// absent, the activity manager.
	/// </summary>
	void BombCoreDestory()
	{
		(this.MyModel as ModelDefense).theCore.GetAttack(10000);//简单粗暴 结束单位
		if (theCeiling.isAlive) {
			(this.MyModel as ModelDefense).theCeiling.GetAttack(10000);}//简单粗暴 结束单位
		if (wallLeft.isAlive) {
			(this.MyModel as ModelDefense).leftWall.GetAttack(10000);}//简单粗暴 结束单位
		if (wallRight.isAlive) {
			(this.MyModel as ModelDefense).rightWall.GetAttack(10000);}//简单粗暴 结束单位
		collapseSmoke.SetActive (true);
		if (ManagerBattlefield.Instance) {
			ManagerBattlefield.Instance.EnableShake ();
		} else if(ManagerActivity.Instance){
			ManagerActivity.Instance.EnableShake ();
		}
		
	}
}
