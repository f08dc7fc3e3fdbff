/*
 * Keeps a delegate chain per event for the views bound to this instance: AddHandler adds a handler
 * to the chain, RemoveHandler takes one off, and Refresh calls the chain with its arguments.
 */
using System;
using System.Collections.Generic;

namespace Core.MVC
{
	/// <summary>
	/// Base of the models. Refresh reaches only the views bound to this instance; RaiseEvent goes
	/// out on the global bus.
	/// </summary>
	public class Model
	{
		private Dictionary<Enum, NotifyManager.StandardDelegate> _handlers = new Dictionary<Enum, NotifyManager.StandardDelegate>();

		public void Refresh(Enum eventType, params object[] objs)
		{
			NotifyManager.StandardDelegate handler;
			if (_handlers.TryGetValue(eventType, out handler) && handler != null)
			{
				handler(objs);
			}
		}

		public void RaiseEvent(Enum eventType, params object[] objs)
		{
			NotifyManager.RaiseEvent(eventType, objs);
		}

		internal void AddHandler(Enum eventType, NotifyManager.StandardDelegate handler)
		{
			NotifyManager.StandardDelegate current;
			_handlers.TryGetValue(eventType, out current);
			// For a new event TryGetValue leaves current null, and Delegate.Combine with null
			// returns the handler alone.
			_handlers[eventType] = (NotifyManager.StandardDelegate)Delegate.Combine(current, handler);
		}

		internal void RemoveHandler(Enum eventType, NotifyManager.StandardDelegate handler)
		{
			NotifyManager.StandardDelegate current;
			if (_handlers.TryGetValue(eventType, out current))
			{
				// Unlike the global bus, an emptied chain stays in the dictionary as null, so
				// Refresh checks for null.
				_handlers[eventType] = (NotifyManager.StandardDelegate)Delegate.Remove(current, handler);
			}
		}
	}
}
