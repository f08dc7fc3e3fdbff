using System;

namespace Core.CSV
{
	/// <summary>
	/// Reads a table that is loaded only when it is first needed, then tells the caller.
	/// </summary>
	public class CSVTemplate
	{
		public static void ReadTemplatePreview(Action onFinish)
		{
			CSVManager.GetInstance().Load<TemplatePreview>();
			onFinish();
		}
	}
}
