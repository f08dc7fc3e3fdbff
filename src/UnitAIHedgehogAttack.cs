/// <summary>
/// The hedgehog's blow: a melee attack, kept apart so that its view can be told from the others.
/// </summary>
public class UnitAIHedgehogAttack : UnitAIMeleeAttack
{
}
