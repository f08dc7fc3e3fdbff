/// <summary>
/// The hedgehog's walk: as UnitAIMove, but it reports reaching a target with 1 and nothing ahead
/// with 0, as ViewHedgehog reads it.
/// </summary>
public class UnitAIHedgehogMove : UnitAIMove
{
	protected override void Finish(bool reached)
	{
		JobFinished(reached ? 1 : 0);
	}
}
