using UnityEngine;

/// <summary>
/// Looks left and right from the attack position for the nearest thing on its layers and turns
/// the unit towards it. Finishes with 1 when something was found, 0 when there is nothing on
/// either side (the direction is then kept).
/// </summary>
public class UnitAIFindDirection : UnitAIBase
{
	public int direction = (int)UnitDirection.Right;
	Transform _attackPos;
	int _layerMask;

	public void Init(Transform attackPos, int layerMask, float range)
	{
		_attackPos = attackPos;
		_layerMask = layerMask;
	}

	public void Active(int state)
	{
		base.Active();
	}

	void Update()
	{
		int side = NearestSide(_attackPos.position, _layerMask, MaxSearchDistance);
		if (side != 0)
		{
			direction = side;
		}
		transform.eulerAngles = direction == (int)UnitDirection.Left ? _rotateLeft : _rotateRight;
		JobFinished(side != 0 ? 1 : 0);
	}

	/// <summary>
	/// The side (-1 left, 1 right) of the nearest collider on the layers along a horizontal line
	/// through from, or 0 when there is none within maxDistance.
	/// </summary>
	public static int NearestSide(Vector3 from, int layerMask, float maxDistance)
	{
		RaycastHit left, right;
		bool hasLeft = Physics.Raycast(from, Vector3.left, out left, maxDistance, layerMask);
		bool hasRight = Physics.Raycast(from, Vector3.right, out right, maxDistance, layerMask);
		if (hasLeft && (!hasRight || left.distance < right.distance))
		{
			return (int)UnitDirection.Left;
		}
		return hasRight ? (int)UnitDirection.Right : 0;
	}
}
