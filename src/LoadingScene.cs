/*
 * Passes SceneName through the static LoadingStr.LoadingName, then loads the scene named Loading.
 */
using UnityEngine;

public class LoadingScene : MonoBehaviour
{
	public string SceneName;
	
	/// <summary>
	/// 切换到指定场景
	/// </summary>
	public void OnLoadScene()
    {
		LoadingStr.LoadingName = SceneName;
		Application.LoadLevel("Loading");
	}
}
