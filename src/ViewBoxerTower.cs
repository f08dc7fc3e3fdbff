/*
 * Sets up a boxer tower: the core is initialised from the defence model, then the core's boxer
 * search and attack components are given to InitAI.
 */
using UnityEngine;

public class ViewBoxerTower : ViewDefense
{
	
	public override void Init (Core.MVC.Model model)
	{
		base.Init (model);
		theCore.Init ((model as ModelDefense).theCore);
		
		DefenseAIBoxerSearch aiBoxerSearch = theCore.gameObject.Get<DefenseAIBoxerSearch>(false);
		DefenseAIBoxerAttack aiBoxerAttack = theCore.gameObject.Get<DefenseAIBoxerAttack>(false);
		theCore.InitAI (aiBoxerSearch, aiBoxerAttack);
	}
}
