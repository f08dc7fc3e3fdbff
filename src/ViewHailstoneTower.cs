/*
 * Sets up a hailstone tower: it initialises the core from the defence model, then gives the core's
 * hailstone search and attack components to InitAI.
 */
using UnityEngine;

public class ViewHailstoneTower : ViewDefense
{

	public override void Init (Core.MVC.Model model)
	{
		base.Init (model);
		theCore.Init ((model as ModelDefense).theCore);
		DefenseAIHailstoneSearch aiHailstoneSearch = theCore.gameObject.Get<DefenseAIHailstoneSearch>(false);
		DefenseAIHailstoneAttack aiHailstoneAttack = theCore.gameObject.Get<DefenseAIHailstoneAttack>(false);
		theCore.InitAI (aiHailstoneSearch, aiHailstoneAttack);
	}
}
