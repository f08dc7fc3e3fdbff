using System.Collections;
using Core.MVC;
using UnityEngine;

/// <summary>
/// Loads a scene in the background and raises ChangeSceneFinish with the scene and its argument
/// once it is in.
/// </summary>
public class ToolScene : MonoBehaviour
{
	public static void LoadNewSceneAnsy(SceneNames scene, string param)
	{
		GameObject go = new GameObject("ToolScene");
		DontDestroyOnLoad(go);
		ToolScene loader = go.AddComponent<ToolScene>();
		loader.StartCoroutine(loader.Load(scene, param));
	}

	private IEnumerator Load(SceneNames scene, string param)
	{
		yield return Application.LoadLevelAsync(scene.ToString());
		NotifyManager.RaiseEvent(EventTypes.ChangeSceneFinish, scene, param);
		Destroy(gameObject);
	}
}
