using UnityEngine;

/// <summary>
/// A MonoBehaviour that lives once: Instance finds it, or makes it on an object of its own that
/// is kept across scene loads.
/// </summary>
public class ToolSingleton<T> : MonoBehaviour where T : ToolSingleton<T>
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				go.AddComponent<T>();
			}
			return _instance;
		}
	}

	public virtual void Awake()
	{
		_instance = (T)this;
	}
}
