/*
 * Lobbed missile. Init plays the tail effect and launch sound, then fires the rigidbody with
 * gravity from the model's start position toward its target at a fixed speed of 30. On the first
 * collision, MissileExplode hides and halts the body, enables shake on whichever manager exists,
 * and spawns a pooled explosion. It then queues the effect and the missile for return to the pool
 * and raises MissileExplode with the position and model.
 */
using UnityEngine;
using Core.MVC;

public class ViewMissile : View
{
	public GameObject theModel;
	public ParticleSystem tailEff;
	
	bool _isActive;

	public override void Init(Model model)
	{
		base.Init(model);
		_isActive = true;
		theModel.SetActive(true);
		tailEff.Play();
		ManagerAudio.PlayAudio("apple_drop");
		CalculateAngle((_myModel as ModelMissile).InitPos, (_myModel as ModelMissile).TargetPos);
	}

	void CalculateAngle(Vector3 from, Vector3 to)
	{
		Vector3 distance = to - from;
		float gravity = - Physics.gravity.y;
		float velocity = 30;
		// Solves for the tangent of the launch angle at fixed speed v and gravity g. The flight
		// time squared is T² = 2(v² − dy·g − √((dy·g − v²)² − g²(dx² + dy²)))/g², using the
		// smaller root for the flatter arc, and then tan θ = (2dy + g·T²)/(2dx). With dy 0, dx 40,
		// v 30 and g 10: T² ≈ 1.88 and tan θ ≈ 0.23, about 13 degrees.
		float angle = (2 * distance.y
		               + gravity * ((velocity * velocity - distance.y * gravity - Mathf.Sqrt((distance.y * gravity - velocity * velocity) 
		                                                                                    * (distance.y * gravity - velocity * velocity) - gravity * gravity * (distance.x * distance.x + distance.y * distance.y))) * 2 / (gravity * gravity)))
			/ (2 * distance.x);
		// A negative discriminant makes Sqrt return NaN, meaning speed 30 cannot reach the target.
		// The missile is then left without velocity or gravity.
		if (angle.ToString() == float.NaN.ToString())
			return;
		float radian = Mathf.Atan(angle);

		float velocityX = Mathf.Cos(radian) * velocity;
		float velocityY = Mathf.Sin(radian) * velocity;
		// Only x and y are set, so the arc lies in the x-y plane and any z offset of the target is
		// ignored.
		Vector3 velocityVec = new Vector3(velocityX ,velocityY);
		transform.position = from;
		rigidbody.velocity = velocityVec;
		rigidbody.useGravity = true;
	}

	void OnCollisionEnter(Collision collision)
	{
		// The flag makes only the first collision explode the missile.
		if(_isActive)
		{
			_isActive = false;
			MissileExplode();
		}

	}

	void MissileExplode()
	{
		theModel.SetActive(false);
		tailEff.Stop();
		rigidbody.useGravity = false;
		rigidbody.velocity = Vector3.zero;
		if(ManagerBattlefield.Instance)ManagerBattlefield.Instance.EnableShake();
		else if (ManagerActivity.Instance) ManagerActivity.Instance.EnableShake();

		string effectPath = (_myModel as ModelMissile).EffectPath;
		GameObject effect = ToolSingleton<Core.Asset.AssetPrefabFactory>.Instance.GetAsset(effectPath);
		effect.transform.position = transform.position;
		ToolSingleton<Core.Asset.AssetPrefabFactory>.Instance.ReclaimAsset(effectPath, effect, 1f);
		ToolSingleton<Core.Asset.AssetPrefabFactory>.Instance.ReclaimAsset((_myModel as ModelMissile).PrefabPath, gameObject, 1.5f);
		NotifyManager.RaiseEvent(EventTypes.MissileExplode, transform.position, _myModel);
		ManagerAudio.PlayAudio("apple_bomb");
	}
}
