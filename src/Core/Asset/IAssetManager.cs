/*
 * Contract for getting, storing and checking named Unity assets; lookups return through a callback
 * instead of a value.
 */
using System;
using Object = UnityEngine.Object;

namespace Core.Asset
{
	internal interface IAssetManager
	{
		void GetAsset(string assetName, Action<Object> callback);
		void SaveAsset(string assetName, Object asset);
		bool HasAsset(string assetName);
	}
}
