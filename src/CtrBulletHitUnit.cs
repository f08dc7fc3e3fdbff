using Core.MVC;

/// <summary>
/// A controller that registers no event handlers, so it reacts to nothing.
/// </summary>
public class CtrBulletHitUnit : Controller
{
	public CtrBulletHitUnit()
	{
	}

	public override void RegistEventHandle()
	{
	}
}
