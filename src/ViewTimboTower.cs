/*
 * Sets up a timbo tower: its ViewArtilleryDefense core is initialised from the defence model and
 * given only its timbo attack component.
 */
using UnityEngine;

public class ViewTimboTower : ViewBuilding
{
	public ViewArtilleryDefense targetCore;

	public override void Init (Core.MVC.Model model)
	{
		base.Init (model);
		targetCore.Init ((model as ModelDefense).theCore);
		DefenseAITimboAttack aiTimboAttack = targetCore.gameObject.Get<DefenseAITimboAttack>(false);
		
		targetCore.InitAI (aiTimboAttack);
	}

}
