using System;
using System.Collections.Generic;

namespace Core.MVC
{
	/// <summary>
	/// Base of the controllers: each registers its handlers in RegistEventHandle, and
	/// ManagerController removes them all when the controller's group is released.
	/// </summary>
	public class Controller
	{
		private List<KeyValuePair<Enum, NotifyManager.StandardDelegate>> _handlers = new List<KeyValuePair<Enum, NotifyManager.StandardDelegate>>();

		public virtual void Init()
		{
		}

		public virtual void RegistEventHandle()
		{
		}

		public void AddEventHandler(Enum eventType, NotifyManager.StandardDelegate handler)
		{
			NotifyManager.AddEventHandler(eventType, handler);
			_handlers.Add(new KeyValuePair<Enum, NotifyManager.StandardDelegate>(eventType, handler));
		}

		public void RaiseEvent(Enum eventType, params object[] objs)
		{
			NotifyManager.RaiseEvent(eventType, objs);
		}

		public void RemoveEventHandlers()
		{
			foreach (KeyValuePair<Enum, NotifyManager.StandardDelegate> handler in _handlers)
			{
				NotifyManager.RemoveEventHandler(handler.Key, handler.Value);
			}
			_handlers.Clear();
		}
	}
}
