/*
 * Draws an aiming arrow from a fixed origin to a moving point. Init sets the origin, resets the
 * shaft and shows the object, and SetTarget then puts the head on the point and stretches the
 * shaft toward it.
 */
using UnityEngine;

public class MagicArrow : MonoBehaviour
{
	public Transform arrowHead;
	public Transform arrowShaft;
	public Renderer arrowShaftRender1;
	public Renderer arrowShaftRender2;

	Vector3 _posFrom;
	Vector3 _deltaDirection;
	Quaternion _diretion;
	Vector3 _shaftScale;

	public void Init(Vector3 pos)
	{
		_posFrom = pos;
		_shaftScale = Vector3.one;
		arrowHead.position = pos;
		arrowShaft.localScale = _shaftScale;
		gameObject.SetActive(true);
	}

	public void SetTarget(Vector3 pos)
	{
		_deltaDirection = pos - _posFrom;
		// LookRotation needs a nonzero direction, so a target on the origin leaves the arrow
		// unchanged.
		if (_deltaDirection == Vector3.zero)
			return;
		_diretion = Quaternion.LookRotation(_deltaDirection);
		float range = Vector3.Distance(_posFrom, pos);
		arrowHead.position = pos;
		arrowHead.rotation = _diretion;
		arrowShaft.rotation = _diretion;
		_shaftScale.z = range;
		arrowShaft.localScale = _shaftScale;
		// Tiling the shaft texture by the arrow's length keeps the pattern unstretched: a 5-unit
		// arrow repeats it 5 times.
		arrowShaftRender1.material.mainTextureScale = new Vector2(range, 1);
		arrowShaftRender2.material.mainTextureScale = new Vector2(range, 1);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
