/*
 * Sets up an artillery tower: its ViewArtilleryDefense core is initialised from the defence model
 * and given an attack component but no search component.
 */
using UnityEngine;

public class ViewArtilleryTower : ViewBuilding
{
	public ViewArtilleryDefense targetCore;

	public override void Init (Core.MVC.Model model)
	{
		base.Init (model);
		targetCore.Init ((model as ModelDefense).theCore);
		DefenseAIArtilleryAttack aiArtilleryAttack = targetCore.gameObject.GetComponent<DefenseAIArtilleryAttack>();
		
		targetCore.InitAI (aiArtilleryAttack);
	}
}
