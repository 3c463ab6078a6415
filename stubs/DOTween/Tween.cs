// Replacement of DG.Tweening (DOTween): tweens, sequences and DOTween.To, advanced each frame of the engine stand-in.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Core.Surrogates;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening.Core.Surrogates
{
    public struct Vector4Wrapper
    {
        public Vector4 value;
        public Vector4Wrapper(Vector4 value) { this.value = value; }
    }
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum RotateMode
    {
        /// <summary>The shortest way to the end angles.</summary>
        Fast,
        /// <summary>From the start angles to the end angles as given: 720 turns twice.</summary>
        FastBeyond360,
    }

    /// <summary>
    /// A change over time that plays from the next frame: after its delay it runs its loops, each from the
    /// start value (read when the delay is over) to the end value, which the last step sets exactly; then
    /// OnComplete is called once. Time is the scaled frame time, or the unscaled one after SetUpdate(true).
    /// </summary>
    public abstract class Tween
    {
        internal float m_duration, m_delay;
        /// <summary>The time since the start, delay included; -1 until the first frame after the tween is made, which starts it at 0.</summary>
        internal float m_position = -1;
        internal int m_loops = 1;
        internal Ease m_ease;
        internal bool m_unscaled, m_started, m_completed, m_killed;
        /// <summary>The sequence that plays this tween, which the runner then leaves alone.</summary>
        internal Sequence m_owner;
        TweenCallback m_onComplete;

        internal Tween(float duration, Ease ease)
        {
            m_duration = duration;
            m_ease = ease;
            DOTween.Add(this);
        }

        /// <summary>Delay and every loop; a tween that loops for ever counts one loop.</summary>
        internal float FullDuration { get { return m_delay + m_duration * Mathf.Max(m_loops, 1); } }

        public Tween SetEase(Ease ease) { m_ease = ease; return this; }

        /// <summary>True: the tween runs on unscaled time, so it plays on while Time.timeScale is 0.</summary>
        public Tween SetUpdate(bool isIndependentUpdate) { m_unscaled = isIndependentUpdate; return this; }

        /// <summary>-1 loops for ever; each loop restarts from the start value.</summary>
        public Tween SetLoops(int loops) { m_loops = loops == 0 ? 1 : loops; return this; }

        public Tween SetDelay(float delay) { m_delay = delay; return this; }

        public Tween OnComplete(TweenCallback action) { m_onComplete = action; return this; }

        /// <summary>Tweens play as soon as they are made: this keeps playing one that plays.</summary>
        public void Play() { }

        /// <summary>Stops the tween where it is, without OnComplete.</summary>
        public void Kill() { m_killed = true; }

        /// <summary>Moves to that time since the start (delay included); false once every loop is done.</summary>
        internal bool Goto(float position)
        {
            m_position = position;
            float p = position - m_delay;
            if (p < 0) return true;
            if (!m_started)
            {
                m_started = true;
                Begin();
            }
            bool done = m_loops > 0 && p >= m_duration * m_loops;
            float t = done || m_duration <= 0 ? 1 : p % m_duration / m_duration;
            Apply(t >= 1 ? 1 : Easing.Evaluate(m_ease, t));
            bool completes = done && !m_completed;
            m_completed = done;
            if (completes && m_onComplete != null) m_onComplete();
            return !done;
        }

        /// <summary>Reads the start value.</summary>
        internal abstract void Begin();

        /// <summary>Sets the value at that eased share of the way; at 1 the end value itself.</summary>
        internal abstract void Apply(float e);
    }

    public sealed class Tweener : Tween
    {
        readonly Action m_begin;
        readonly Action<float> m_apply;

        internal Tweener(float duration, Action begin, Action<float> apply) : base(duration, Ease.OutQuad)
        {
            m_begin = begin;
            m_apply = apply;
        }

        internal override void Begin() { m_begin(); }

        internal override void Apply(float e) { m_apply(e); }

        /// <summary>A tween of the value the getter reads, from there to end, through lerp(start, end, e).</summary>
        internal static Tweener Make<T>(DOGetter<T> getter, DOSetter<T> setter, T end, float duration, Func<T, T, float, T> lerp)
        {
            T start = default(T);
            return new Tweener(duration, () => start = getter(), e => setter(e == 1 ? end : lerp(start, end, e)));
        }
    }

    /// <summary>Plays its tweens one after the other and calls its callbacks at their places; its ease bends its whole time.</summary>
    public sealed class Sequence : Tween
    {
        /// <summary>Tweens and callbacks in the order appended, with their places in the sequence's time.</summary>
        readonly List<KeyValuePair<float, object>> m_items = new List<KeyValuePair<float, object>>();
        float m_time = -1;

        internal Sequence() : base(0, Ease.Linear) { }

        public Sequence Append(Tween t)
        {
            t.m_owner = this;
            m_items.Add(new KeyValuePair<float, object>(m_duration, t));
            m_duration += t.FullDuration;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            m_items.Add(new KeyValuePair<float, object>(m_duration, callback));
            return this;
        }

        internal override void Begin() { }

        internal override void Apply(float e)
        {
            float time = e * m_duration;
            if (time < m_time) m_time = -1;
            foreach (KeyValuePair<float, object> item in m_items)
            {
                Tween t = item.Value as Tween;
                if (t != null && !t.m_killed) t.Goto(time - item.Key);
                if (t == null && item.Key > m_time && item.Key <= time) ((TweenCallback)item.Value)();
            }
            m_time = time;
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> s_tweens = new List<Tween>();
        static GameObject s_runner;

        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return Tweener.Make(() => startValue, setter, endValue, duration, Mathf.LerpUnclamped);
        }

        public static Tweener To(DOGetter<Vector4Wrapper> getter, DOSetter<Vector4Wrapper> setter, Vector4 endValue, float duration)
        {
            return Tweener.Make(getter, setter, new Vector4Wrapper(endValue), duration, (a, b, e) => new Vector4Wrapper(new Vector4(
                Mathf.LerpUnclamped(a.value.x, b.value.x, e), Mathf.LerpUnclamped(a.value.y, b.value.y, e),
                Mathf.LerpUnclamped(a.value.z, b.value.z, e), Mathf.LerpUnclamped(a.value.w, b.value.w, e))));
        }

        public static Sequence Sequence() { return new Sequence(); }

        /// <summary>The hidden object whose Update plays the tweens is made with the first tween (and again once destroyed).</summary>
        internal static void Add(Tween t)
        {
            s_tweens.Add(t);
            if (s_runner != null) return;
            s_runner = new GameObject("[DOTween]");
            s_runner.AddComponent<TweenRunner>();
        }

        /// <summary>One frame: each tween that plays on its own moves on; an exception is logged and kills that tween only.</summary>
        internal static void Update()
        {
            foreach (Tween t in s_tweens.ToArray())
            {
                if (t.m_killed || t.m_owner != null) continue;
                try
                {
                    t.m_killed = !t.Goto(t.m_position < 0 ? 0 : t.m_position + (t.m_unscaled ? Time.unscaledDeltaTime : Time.deltaTime));
                }
                catch (Exception e)
                {
                    t.m_killed = true;
                    Debug.LogException(e);
                }
            }
            s_tweens.RemoveAll(t => t.m_killed || t.m_owner != null);
        }
    }

    internal sealed class TweenRunner : MonoBehaviour
    {
        void Update() { DOTween.Update(); }
    }
}
