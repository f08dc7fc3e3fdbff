namespace Core.MVC
{
	/// <summary>
	/// A view that lives in a window.
	/// </summary>
	public class UIView : View
	{
	}
}
