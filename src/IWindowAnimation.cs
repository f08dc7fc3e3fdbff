/*
 * Window enter and quit animations that report completion through a callback, plus a reset.
 */
using UnityEngine;

internal interface IWindowAnimation
{
    void EnterAnimation(EventDelegate.Callback onComplete);
    void QuitAnimation(EventDelegate.Callback onComplete);
    void ResetAnimation();
}
