// Stand-in for LeanTween: the tweens the game starts run for real over the player's frames (the engine stand-in's per-frame hook), easing their value and calling their callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
    linear,
}

public class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static int lastId;

    static LeanTween()
    {
        EngineHost.Frame += Update;
    }

    public static LTDescr value(float from, float to, float time)
    {
        return Add(new LTDescr(from, to, time));
    }

    // The path's first and last points only steer the ends; the object passes through the others.
    public static LTDescr moveSpline(GameObject gameObject, Vector3[] to, float time)
    {
        var tween = new LTDescr(0f, 1f, time) { target = gameObject, spline = to };
        return Add(tween);
    }

    public static void cancel(int uniqueId)
    {
        tweens.RemoveAll(t => t.id == uniqueId);
    }

    static LTDescr Add(LTDescr tween)
    {
        tween.id = ++lastId;
        tweens.Add(tween);
        return tween;
    }

    static void Update()
    {
        foreach (var tween in tweens.ToArray())
        {
            if (!tweens.Contains(tween))
                continue;
            try
            {
                if (tween.Step(tween.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime))
                    tweens.Remove(tween);
            }
            catch (Exception e)
            {
                EngineLoop.Report(e);
            }
        }
    }
}

public class LTDescr
{
    readonly float from;
    readonly float to;
    readonly float time;
    float passed;
    bool started;
    bool pingPong;
    bool backward;
    Func<float, float> ease = t => t;
    Action<float> onUpdate;
    Action onComplete;
    Action onStart;
    internal bool ignoreTimeScale;
    internal GameObject target;
    internal Vector3[] spline;

    internal LTDescr(float from, float to, float time)
    {
        this.from = from;
        this.to = to;
        this.time = time;
    }

    public int id { get; internal set; }

    public LTDescr setOnUpdate(Action<float> onUpdate)
    {
        this.onUpdate = onUpdate;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    public LTDescr setOnStart(Action onStart)
    {
        this.onStart = onStart;
        return this;
    }

    public LTDescr setIgnoreTimeScale(bool useUnScaledTime)
    {
        ignoreTimeScale = useUnScaledTime;
        return this;
    }

    public LTDescr setEase(LeanTweenType easeType)
    {
        // The easeType argument is ignored and the ease is always linear; LeanTween sets the curve
        // that the given type names.
        ease = t => t;
        return this;
    }

    public LTDescr setEaseInOutCubic()
    {
        ease = t => t < 0.5f ? 4f * t * t * t : 1f - Mathf.Pow(-2f * t + 2f, 3f) / 2f;
        return this;
    }

    // Back and forth without end.
    public LTDescr setLoopPingPong()
    {
        pingPong = true;
        return this;
    }

    // Advances by dt seconds; true once the tween is done.
    internal bool Step(float dt)
    {
        if (spline != null && target == null)
            return true;
        if (!started)
        {
            started = true;
            onStart?.Invoke();
        }
        passed += dt;
        float ratio = time > 0f ? Mathf.Clamp01(passed / time) : 1f;
        float eased = ease(backward ? 1f - ratio : ratio);
        if (spline != null)
            target.transform.position = SplinePoint(eased);
        else
            onUpdate?.Invoke(from + (to - from) * eased);
        if (ratio < 1f)
            return false;
        if (pingPong)
        {
            backward = !backward;
            passed = 0f;
            return false;
        }
        onComplete?.Invoke();
        return true;
    }

    // Catmull-Rom through spline[1] .. spline[n - 2], each section taking an equal share of the ratio.
    Vector3 SplinePoint(float ratio)
    {
        int sections = spline.Length - 3;
        if (sections < 1)
            return spline[spline.Length - 1];
        float scaled = Mathf.Clamp01(ratio) * sections;
        int i = Mathf.Min((int)scaled, sections - 1);
        float t = scaled - i;
        Vector3 p0 = spline[i], p1 = spline[i + 1], p2 = spline[i + 2], p3 = spline[i + 3];
        return 0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (t * t) + (3f * p1 - p0 - 3f * p2 + p3) * (t * t * t));
    }
}
