using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Core.Asset
{
	/// <summary>
	/// A pool of prefab instances keyed by their Resources path. A reclaimed instance is switched
	/// off and handed out again by the next GetAsset of the same path; Clean empties the pool when
	/// a battle ends.
	/// </summary>
	public class AssetPrefabFactory : ToolSingleton<AssetPrefabFactory>
	{
		private Dictionary<string, List<GameObject>> _pool = new Dictionary<string, List<GameObject>>();

		private List<GameObject> _made = new List<GameObject>();

		/// <summary>
		/// An active instance of the prefab at the path.
		/// </summary>
		public GameObject GetAsset(string assetName)
		{
			GameObject go = GetInvisibleAsset(assetName);
			go.SetActive(true);
			return go;
		}

		/// <summary>
		/// An inactive instance, for the caller to place before it switches it on.
		/// </summary>
		public GameObject GetInvisibleAsset(string assetName)
		{
			List<GameObject> free;
			if (_pool.TryGetValue(assetName, out free))
			{
				while (free.Count > 0)
				{
					GameObject pooled = free[free.Count - 1];
					free.RemoveAt(free.Count - 1);
					if (pooled != null)
					{
						return pooled;
					}
				}
			}
			GameObject go = (GameObject)Instantiate(Resources.Load(assetName));
			go.SetActive(false);
			_made.Add(go);
			return go;
		}

		public void ReclaimAsset(string assetName, GameObject obj)
		{
			if (obj == null)
			{
				return;
			}
			obj.SetActive(false);
			List<GameObject> free;
			if (!_pool.TryGetValue(assetName, out free))
			{
				free = new List<GameObject>();
				_pool[assetName] = free;
			}
			if (!free.Contains(obj))
			{
				free.Add(obj);
			}
		}

		public void ReclaimAsset(string assetName, GameObject obj, float delay)
		{
			StartCoroutine(ReclaimLater(assetName, obj, delay));
		}

		private IEnumerator ReclaimLater(string assetName, GameObject obj, float delay)
		{
			yield return new WaitForSeconds(delay);
			ReclaimAsset(assetName, obj);
		}

		/// <summary>
		/// Destroys every instance the pool made and forgets the delayed reclaims.
		/// </summary>
		public void Clean()
		{
			StopAllCoroutines();
			foreach (GameObject go in _made)
			{
				if (go != null)
				{
					Destroy(go);
				}
			}
			_made.Clear();
			_pool.Clear();
		}
	}
}
