using System;
using System.Collections.Generic;

namespace Core.MVC
{
	/// <summary>
	/// The global event bus: handlers are kept per event (enum type and value), and a raised
	/// event reaches every handler registered for it at that moment.
	/// </summary>
	public class NotifyManager
	{
		public delegate void StandardDelegate(params object[] objs);

		private static Dictionary<Enum, StandardDelegate> _handlers = new Dictionary<Enum, StandardDelegate>();

		public static void AddEventHandler(Enum eventType, StandardDelegate handler)
		{
			StandardDelegate current;
			_handlers.TryGetValue(eventType, out current);
			_handlers[eventType] = (StandardDelegate)Delegate.Combine(current, handler);
		}

		public static void RemoveEventHandler(Enum eventType, StandardDelegate handler)
		{
			StandardDelegate current;
			if (_handlers.TryGetValue(eventType, out current))
			{
				current = (StandardDelegate)Delegate.Remove(current, handler);
				if (current == null)
					_handlers.Remove(eventType);
				else
					_handlers[eventType] = current;
			}
		}

		public static void RaiseEvent(Enum eventType, params object[] objs)
		{
			StandardDelegate handler;
			if (_handlers.TryGetValue(eventType, out handler))
			{
				handler(objs);
			}
		}
	}
}
