// Stand-ins for NGUI's tweens: each runs over its duration (on unscaled time unless told not to)
// and then calls onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public float delay;
    public bool ignoreTimeScale = true;
    /// <summary>
    /// NGUI's UITweener starts with a curve that rises from 0 at 0 to 1 at 1. This curve has no
    /// keys and samples every factor as 0, so a tween whose curve is never set stays at from.
    /// </summary>
    public AnimationCurve animationCurve = new AnimationCurve();
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    float factor;
    float direction = 1f;
    float waited;


    public void Play(bool forward)
    {
        direction = forward ? 1f : -1f;
        waited = 0;
        enabled = true;
    }
    public void PlayForward() { Play(true); }
    public void PlayReverse() { Play(false); }

    public void ResetToBeginning()
    {
        factor = direction > 0 ? 0f : 1f;
        Sample(factor);
    }

    void Update()
    {
        float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (waited < delay) { waited += dt; return; }
        factor = duration > 0 ? Mathf.Clamp01(factor + direction * dt / duration) : (direction > 0 ? 1f : 0f);
        Sample(factor);
        if ((direction > 0 && factor >= 1f) || (direction < 0 && factor <= 0f))
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    void Sample(float f) { OnUpdate(animationCurve.Evaluate(f)); }
    protected abstract void OnUpdate(float f);
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;
    protected override void OnUpdate(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
    protected override void OnUpdate(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;
    protected override void OnUpdate(float f) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, f)); }
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;
    protected override void OnUpdate(float f)
    {
        float a = Mathf.Lerp(from, to, f);
        UIWidget w = GetComponent<UIWidget>();
        if (w != null) w.alpha = a;
        UIPanel p = GetComponent<UIPanel>();
        if (p != null) p.alpha = a;
    }
}
