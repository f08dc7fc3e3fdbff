using UnityEngine;

public static class GameUtility
{
	/// <summary>
	/// The object at path ("a/b") below parent: first from parent itself, then from each
	/// descendant in turn, depth first. Null when there is none.
	/// </summary>
	public static Transform FindDeepChild(GameObject parent, string path)
	{
		Transform found = parent.transform.Find(path);
		if (found != null)
		{
			return found;
		}
		foreach (Transform child in parent.transform)
		{
			found = FindDeepChild(child.gameObject, path);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}

	public static T FindDeepChild<T>(GameObject parent, string path) where T : Component
	{
		Transform found = FindDeepChild(parent, path);
		if (found == null)
		{
			return null;
		}
		return found.GetComponent<T>();
	}
}
