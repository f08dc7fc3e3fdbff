/// <summary>
/// Defence view that only initialises theCore from the model's core and attaches no AI.
/// </summary>
public class ViewAbstacle : ViewDefense
{
	public override void Init (Core.MVC.Model model)
	{
		base.Init (model);

		theCore.Init ((model as ModelDefense).theCore);
	}
}
