/// <summary>
/// The bat: a ranged unit like the pirate cat, with its own sounds.
/// </summary>
public class ViewFly : ViewMaoShooter
{
    protected override string SoundName
    {
        get { return "fly"; }
    }
}
