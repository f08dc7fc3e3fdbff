// Stand-in for the Spine runtime: a SkeletonAnimation keeps, per track, the current animation with
// its name and loop and the queue that AddAnimation adds to; a non-looping animation ends after its
// duration (SkeletonAnimation.durations, "name:seconds" entries, else defaultDuration). Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class Animation
    {
        public string name;
        public float duration;
    }

    public class TrackEntry
    {
        public Animation animation;
        public bool loop;
        public float delay;
        public float time;
        public TrackEntry next;
    }

    public class AnimationState
    {
        readonly SkeletonAnimation owner;
        readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();
        public AnimationState(SkeletonAnimation owner) { this.owner = owner; }

        TrackEntry Entry(string name, bool loop, float delay)
        {
            TrackEntry e = new TrackEntry();
            e.animation = new Animation();
            e.animation.name = name;
            e.animation.duration = owner.Duration(name);
            e.loop = loop;
            e.delay = delay;
            return e;
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry e = Entry(animationName, loop, 0);
            tracks[trackIndex] = e;
            return e;
        }

        /// <summary>Queues after the last entry; delay 0 or less starts it when the one before ends.</summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            TrackEntry e = Entry(animationName, loop, delay);
            TrackEntry last;
            if (!tracks.TryGetValue(trackIndex, out last) || last == null) { tracks[trackIndex] = e; return e; }
            while (last.next != null) last = last.next;
            last.next = e;
            return e;
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            TrackEntry e;
            return tracks.TryGetValue(trackIndex, out e) ? e : null;
        }

        internal void Update(float delta)
        {
            foreach (int k in new List<int>(tracks.Keys))
            {
                TrackEntry e = tracks[k];
                if (e == null) continue;
                e.time += delta;
                // A non-looping entry with nothing queued after it is set to null once its
                // duration has passed, so GetCurrent then returns null; in the Spine runtime the
                // finished entry stays current and holds its last pose.
                if (e.next != null)
                {
                    float end = e.next.delay > 0 ? e.next.delay : e.animation.duration;
                    if (e.time >= end) { e.next.time = e.time - end; tracks[k] = e.next; }
                }
                else if (!e.loop && e.time >= e.animation.duration) tracks[k] = null;
            }
        }
    }

    /// <summary>
    /// These three classes are empty here, while the Spine runtime's classes of these names carry
    /// bones, event data and atlas textures.
    /// </summary>
    public class Skeleton { }
    public class Event { }
    public class AtlasPage { }
}

public class SkeletonDataAsset : Object { }

public class SkeletonRenderer : MonoBehaviour
{
    public SkeletonDataAsset skeletonDataAsset;
    public virtual void Reset() { }
}

public class SkeletonAnimation : SkeletonRenderer
{
    public bool loop;
    public float timeScale = 1f;
    public float defaultDuration = 1f;
    public string[] durations = new string[0];
    Spine.AnimationState _state;
    string _animationName;

    public Spine.AnimationState state
    {
        get { if (_state == null) _state = new Spine.AnimationState(this); return _state; }
    }

    public string AnimationName
    {
        get { Spine.TrackEntry e = state.GetCurrent(0); return e == null ? null : e.animation.name; }
        set { _animationName = value; state.SetAnimation(0, value, loop); }
    }

    /// <summary>A new state that starts the named animation again with the current loop.</summary>
    public override void Reset()
    {
        _state = null;
        if (!string.IsNullOrEmpty(_animationName)) state.SetAnimation(0, _animationName, loop);
    }

    internal float Duration(string name)
    {
        foreach (string d in durations)
        {
            int i = d.IndexOf(':');
            if (i > 0 && d.Substring(0, i) == name) return float.Parse(d.Substring(i + 1), System.Globalization.CultureInfo.InvariantCulture);
        }
        return defaultDuration;
    }

    void Update() { state.Update(Time.deltaTime * timeScale); }
}
