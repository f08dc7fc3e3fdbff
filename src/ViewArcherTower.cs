/*
 * Sets up an archer tower: it initialises the core from the defence model, then gives the core's
 * search and attack components to InitAI.
 */
using UnityEngine;

public class ViewArcherTower : ViewDefense
{
	public override void Init (Core.MVC.Model model)
	{
		base.Init (model);
		theCore.Init ((model as ModelDefense).theCore);

		DefenseAIArcherSearch aiArcherSearch = theCore.gameObject.Get<DefenseAIArcherSearch>(false);
		DefenseAIArcherAttack aiArcherAttack = theCore.gameObject.Get<DefenseAIArcherAttack>(false);
		theCore.InitAI (aiArcherSearch, aiArcherAttack);
	}

}
