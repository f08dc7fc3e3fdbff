using System;
using System.Collections.Generic;
using UnityEngine;

namespace Core.MVC
{
	/// <summary>
	/// Base of the views: it keeps its model and the handlers it bound to that model, and drops
	/// them when it is reclaimed or destroyed.
	/// </summary>
	public class View : MonoBehaviour
	{
		protected Model _myModel;
		private List<KeyValuePair<Enum, NotifyManager.StandardDelegate>> _bindings = new List<KeyValuePair<Enum, NotifyManager.StandardDelegate>>();

		public Model MyModel
		{
			get { return _myModel; }
		}

		public virtual void Init(Model model)
		{
			BeReclaimed();
			_myModel = model;
		}

		public void BindModel(Enum eventType, NotifyManager.StandardDelegate handler)
		{
			_myModel.AddHandler(eventType, handler);
			_bindings.Add(new KeyValuePair<Enum, NotifyManager.StandardDelegate>(eventType, handler));
		}

		public void BeReclaimed()
		{
			if (_myModel != null)
			{
				foreach (KeyValuePair<Enum, NotifyManager.StandardDelegate> binding in _bindings)
				{
					_myModel.RemoveHandler(binding.Key, binding.Value);
				}
			}
			_bindings.Clear();
		}

		protected virtual void OnDestroy()
		{
			BeReclaimed();
		}
	}
}
