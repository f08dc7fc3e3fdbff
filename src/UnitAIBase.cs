/*
 * Shared base for unit behaviour components, where the component's enabled flag is the active
 * state. JobFinished turns a behaviour off and passes a state code to the finish callback, which
 * lets an owner chain behaviours. Subclasses cache their controller and skeleton animation lazily,
 * then drive clips by state name through PlayAnim.
 */
using System;
using UnityEngine;
using Core.MVC;

public class UnitAIBase : MonoBehaviour
{
	protected Action<int> _finishAction;
	protected CharacterController _controller;
	protected Rigidbody _body;
	protected SkeletonAnimation _animation;
	bool _stop;
	float _minWallDistance = 2f;
	float _maxSearchDistance = 200;
	protected Vector3 _rotateLeft = new Vector3(0, 180, 0);
	protected Vector3 _rotateRight = Vector3.zero;

	protected enum UnitAnimStates
	{
		drop,
		move,
		attack,
		die,
		win,
		idle
	}

	#region enum
	public enum UnitDirection
	{
		/// <summary>
		/// The numeric values serve as x-axis signs; ViewTornadoBullet compares bullet directions
		/// against them.
		/// </summary>
		Left = -1,
		Right = 1,
	}
	#endregion

	#region function
	
	protected void InitController()
	{
		if (_controller == null)
		{
			_controller = GetComponent<CharacterController>();	
		}
	}
	
	protected void InitAnimation()
	{
		if (_animation == null)
			_animation = GetComponentInChildren<SkeletonAnimation>();
	}

	/// <summary>
	/// Assignment replaces any earlier callback, so only one listener receives the state code.
	/// </summary>
	public void AddFinishAction(Action<int> action)
	{
		_finishAction = action;
	}

	#endregion

	public virtual void Active()
	{
		enabled = true;
	}

	public virtual void Disabled()
	{
		enabled = false;
	}

	public bool IsActive()
	{
		return enabled;
	}

	/// <summary>
	/// Disabling first stops Update before the callback runs. The code is chosen by the subclass:
	/// UnitAIFall sends 1 on landing, and UnitAIAttack sends 0 when its target is unavailable.
	/// </summary>
	protected virtual void JobFinished(int state)
	{
		Disabled();
		if (_finishAction != null)
			_finishAction(state);
	}

	#region animation
	
	protected void PlayAnim(UnitAnimStates state, bool isLoop)
	{
		string animName = state.ToString();
		// A looping clip already playing on track 0 under the same name is left running, not
		// restarted. A non-looping request always restarts the clip.
		if (isLoop&&_animation.state.GetCurrent(0)!=null && _animation.state.GetCurrent(0).animation.name.Equals(animName))
			return;
		_animation.state.SetAnimation(0, animName, isLoop);
	}
	
	#endregion

	#region Properties

	public float WallDistanceMin
	{
		get { return _minWallDistance; }
	}

	public float MaxSearchDistance
	{
		get { return _maxSearchDistance; }
	}

	public bool BeStop
	{
		get { return _stop; }
		set { _stop = value; }
	}

	#endregion
}
