/// <summary>
/// At the end of the battle the unit stops all it does and cheers.
/// </summary>
public class UnitAIGameOver : UnitAIBase
{
	public void Init()
	{
		InitAnimation();
	}

	public override void Active()
	{
		foreach (UnitAIBase ai in GetComponents<UnitAIBase>())
		{
			if (ai != this)
			{
				ai.Disabled();
			}
		}
		base.Active();
		PlayAnim(UnitAnimStates.win, true);
	}
}
