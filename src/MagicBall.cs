/*
 * A damage-carrying projectile. Init stores the damage and parks the ball hidden at its parent's
 * origin, and Move shows it with a velocity and schedules Disappear after lifeTime seconds. Each
 * trigger contact raises MagicAttack against the model of the struck collider's parent View.
 */
using UnityEngine;
using Core.MVC;

public class MagicBall : MonoBehaviour
{
	public ParticleSystem particle;

	private int _demage;

	public void Init(int demage)
	{
		_demage = demage;
		gameObject.SetActive(false);
		transform.localPosition = Vector3.zero;
	}

	public void Move(Vector3 velocity, float lifeTime)
	{
		gameObject.SetActive(true);
		rigidbody.velocity = velocity;

		Invoke("Disappear", lifeTime);
	}

	public void OnTriggerEnter(Collider other)
	{
		NotifyManager.RaiseEvent(EventTypes.MagicAttack, other.transform.parent.GetComponent<View>().MyModel, _demage);
	}

	public void Disappear()
	{
		rigidbody.velocity = Vector3.zero;
		particle.Stop();
	}
}
