/*
 * Switches an AI component on and off and ends its job by disabling it before calling the one
 * stored finish action, which each AddFinishAction call replaces.
 */
using UnityEngine;

public class DefenseAIBase : MonoBehaviour
{
    protected System.Action _finishAction;

    public void AddFinishAction(System.Action action)
    {
        _finishAction = action;
    }

    public virtual void Active()
    {
        enabled = true;
    }

    public virtual void Disabled()
    {
        enabled = false;
    }

    protected virtual void JobFinished()
    {
        Disabled();
        if (null != _finishAction)
            _finishAction();
    }
}
