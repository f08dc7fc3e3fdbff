/*
 * Two-option enable setting; zero, the default value, means DoNothing.
 */
namespace AnimationOrTween
{
    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay = 1,
    }
}
