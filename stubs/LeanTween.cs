// Stands in for the LeanTween tweening library: alpha, moveX and moveY with an ease and ping-pong,
// run each frame by the engine stand-in.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeInOutSine }

public class LTDescr
{
    internal Action<float> m_apply;
    internal float m_from;
    internal float m_to;
    internal float m_time;
    internal float m_elapsed;
    internal LeanTweenType m_ease;
    internal bool m_pingPong;

    public LTDescr setEase(LeanTweenType ease)
    {
        m_ease = ease;
        return this;
    }

    public LTDescr setLoopPingPong()
    {
        m_pingPong = true;
        return this;
    }

    private float Ease(float t)
    {
        return m_ease == LeanTweenType.easeInOutSine ? (1f - (float)Math.Cos(Math.PI * t)) / 2f : t;
    }

    // Applies the value for the time passed; false once a single run is over
    internal bool Advance(float deltaTime)
    {
        m_elapsed += deltaTime;
        float t = m_time > 0f ? m_elapsed / m_time : 1f;
        bool done = !m_pingPong && t >= 1f;
        if (done)
        {
            t = 1f;
        }
        else if (m_pingPong)
        {
            // Out on even legs, back on odd ones
            float leg = t % 2f;
            t = leg <= 1f ? leg : 2f - leg;
        }
        m_apply(m_from + (m_to - m_from) * Ease(t));
        return !done;
    }
}

public static class LeanTween
{
    internal static List<LTDescr> s_tweens = new List<LTDescr>();

    public static LTDescr alpha(GameObject gameObject, float to, float time)
    {
        SpriteRenderer renderer = gameObject.GetComponent<SpriteRenderer>();
        return Add(renderer.color.a, to, time, a => renderer.color = new Color(renderer.color.r, renderer.color.g, renderer.color.b, a));
    }

    public static LTDescr moveX(GameObject gameObject, float to, float time)
    {
        Transform transform = gameObject.transform;
        return Add(transform.position.x, to, time, x => transform.position = new Vector3(x, transform.position.y, transform.position.z));
    }

    public static LTDescr moveY(GameObject gameObject, float to, float time)
    {
        Transform transform = gameObject.transform;
        return Add(transform.position.y, to, time, y => transform.position = new Vector3(transform.position.x, y, transform.position.z));
    }

    private static LTDescr Add(float from, float to, float time, Action<float> apply)
    {
        LTDescr tween = new LTDescr { m_from = from, m_to = to, m_time = time, m_apply = apply };
        s_tweens.Add(tween);
        return tween;
    }

    internal static void Update()
    {
        s_tweens.RemoveAll(tween => !tween.Advance(Time.deltaTime));
    }
}
