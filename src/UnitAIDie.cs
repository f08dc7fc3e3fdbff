/*
 * Death behaviour. Init caches the animation and sets the audio and the death effect path. Active
 * plays the audio and places a pooled death effect at the unit, which returns to the factory after
 * 5 seconds.
 */
using UnityEngine;

public class UnitAIDie : UnitAIBase
{
	string _audioName;	// audio play when active
	string _effName;	//  eff play when active

	public void Init(string activeAudioName)
	{
		InitAnimation();
		_audioName = activeAudioName;
		_effName = "Military/Prefab/DeathEff";
	}

	public void SetDieAuido(string audioName)
	{
		_audioName = audioName;
	}
	
	public override void Active()
	{
		base.Active();
		ManagerAudio.PlayAudio(_audioName);
		GameObject eff = ToolSingleton<Core.Asset.AssetPrefabFactory>.Instance.GetAsset(_effName);
		eff.transform.position = transform.position;
		ToolSingleton<Core.Asset.AssetPrefabFactory>.Instance.ReclaimAsset(_effName, eff, 5f);
	}
}
