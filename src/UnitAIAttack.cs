using UnityEngine;

/// <summary>
/// Base for attack behaviours: attacks each interval while a target is valid, otherwise finishes
/// with state 0.
/// </summary>
public abstract class UnitAIAttack : UnitAIBase
{
	protected float _lastAttackTime;
	protected float _interval;
	protected string _audioName;
	protected float _distance;
	bool _subAttackSpeed;	// if Be sub attack speed
	float _subStartTime;	// start sub attac speed time
	float _subContinueTime;	// sub attac speed continue time
	float _subValue;		// sub attack value when attack

	#region 

	protected abstract bool CheckTargetAvailable();

	protected abstract void AttackTarget();

	public void SubAttackSpeed(float percent, float time)
	{
		// A slow already running is not refreshed or replaced.
		if (_subAttackSpeed)
			return;
		_subStartTime = Time.time;
		_subAttackSpeed = true;
		_subContinueTime = time;
		// The extra delay is interval × percent. With interval 2 and percent 0.5, 1 is added, so
		// the wait becomes 2 + 1 = 3. The animation runs at half speed.
		_subValue = _interval * percent;
		_animation.timeScale = 1 - percent;
	}

	#endregion

	#region MonoBehavior

	public virtual void Update()
	{
		// attack
		if(Time.time - _lastAttackTime > _interval + _subValue)
		{
			if(CheckTargetAvailable())
			{
				AttackTarget();
			}
			else
			{
				JobFinished(0);
			}
		}

		// atttack sub check
		if (_subAttackSpeed && Time.time - _subStartTime > _subContinueTime)
		{
			_subAttackSpeed = false;
			_subValue = 0;
			_animation.timeScale = 1.0f;;
		}
	}
	#endregion

	#region Properties

	public bool IsSubAttackSpeed
	{
		get{
			return _subAttackSpeed;
		}
	}
	#endregion
}
