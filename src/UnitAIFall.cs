/*
 * Falling behaviour. Active loops the drop clip and plays the audio, and each frame Update checks
 * the cached CharacterController, calling JobFinished(1) once it is grounded. Init must run first.
 */
using UnityEngine;

public class UnitAIFall : UnitAIBase
{
	string _audioName;	// audio play when active

	public void Init(string audioName)
	{
		InitController();
		InitAnimation();
		_audioName = audioName;
	}
	
	public override void Active()
	{
		base.Active();
		PlayAnim(UnitAnimStates.drop, true);
		ManagerAudio.PlayAudio(_audioName);
	}
	#region MonoBehavior
	void Update()
	{
		if (_controller.isGrounded)
		{
			JobFinished(1);
		}
	}
	#endregion
}
