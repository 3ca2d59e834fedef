// Stand-in for DOTween: tweens moving a value from its current value to an end value over game time (Host.TweenStep).
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions { }
    public struct VectorOptions { }
    public struct ColorOptions { }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public sealed class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        internal DOGetter<T1> getter;
        internal DOSetter<T1> setter;
        internal T2 endValue;
        internal Func<T1, T2, float, T1> lerp;
        T1 from;

        internal override void Begin() => from = getter();
        internal override void Apply(float t) => setter(t >= 1f && endValue is T1 e ? e : lerp(from, endValue, t));
    }
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Unset = 0, Linear = 1, OutQuad = 6, OutElastic = 24 }

    public abstract class Tween
    {
        internal object target;
        internal float duration, elapsed;
        internal bool started, active = true;
        internal TweenCallback onComplete, onStepComplete;
        internal abstract void Begin();
        internal abstract void Apply(float t);

        internal void Step(float dt)
        {
            if (target is UnityEngine.Object o && o == null) { active = false; return; }
            if (!started) { started = true; Begin(); }
            elapsed += dt;
            float t = duration <= 0 ? 1f : Math.Min(1f, elapsed / duration);
            Apply(t);
            if (t >= 1f) Complete();
        }

        internal void Finish()
        {
            if (!started) { started = true; Begin(); }
            Apply(1f);
            Complete();
        }

        internal void Complete()
        {
            active = false;
            onStepComplete?.Invoke();
            onComplete?.Invoke();
        }
    }

    public abstract class Tweener : Tween { }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static bool hooked;

        static void Hook()
        {
            if (hooked) return;
            hooked = true;
            Host.TweenStep += Update;
            Host.OnReset += () => tweens.Clear();
        }

        static void Update(float dt)
        {
            foreach (var t in tweens.ToArray())
            {
                if (!t.active) continue;
                try { t.Step(dt); }
                catch (Exception e) { t.active = false; Debug.LogException(e); }
            }
            tweens.RemoveAll(t => !t.active);
        }

        internal static TweenerCore<T, T, O> Add<T, O>(object target, DOGetter<T> getter, DOSetter<T> setter, T end, float duration, Func<T, T, float, T> lerp)
            where O : struct
        {
            Hook();
            var tw = new TweenerCore<T, T, O> { target = target, getter = getter, setter = setter, endValue = end, duration = duration, lerp = lerp };
            tweens.Add(tw);
            return tw;
        }

        internal static float Lf(float a, float b, float t) => a + (b - a) * t;
        internal static Vector3 Lv(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
        static Color Lc(Color a, Color b, float t) => new Color(Lf(a.r, b.r, t), Lf(a.g, b.g, t), Lf(a.b, b.b, t), Lf(a.a, b.a, t));

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => Add<float, FloatOptions>(null, getter, setter, endValue, duration, Lf);
        public static TweenerCore<Color, Color, ColorOptions> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
            => Add<Color, ColorOptions>(null, getter, setter, endValue, duration, Lc);

        internal static int Kill(object target, bool complete)
        {
            int n = 0;
            foreach (var t in tweens.ToArray())
            {
                if (!t.active || !ReferenceEquals(t.target, target)) continue;
                n++;
                if (complete) t.Finish(); else t.active = false;
            }
            return n;
        }
    }

    public static class ShortcutExtensions
    {
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

        static TweenerCore<Vector3, Vector3, VectorOptions> V(object target, DOGetter<Vector3> g, DOSetter<Vector3> s, Vector3 end, float d)
            => DOTween.Add<Vector3, VectorOptions>(target, g, s, end, d, DOTween.Lv);

        /// <summary>
        /// snapping is ignored in this stub. DOTween rounds the values to whole numbers when it is
        /// true.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => V(target, () => target.position, x => target.position = x, endValue, duration);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => V(target, () => target.localPosition, x => target.localPosition = x, endValue, duration);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
            => V(target, () => target.localPosition, v => { var p = target.localPosition; p.y = v.y; target.localPosition = p; }, new Vector3(0, endValue, 0), duration);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
            => V(target, () => target.localScale, x => target.localScale = x, new Vector3(endValue, endValue, endValue), duration);
        public static TweenerCore<float, float, FloatOptions> DOOrthoSize(this Camera target, float endValue, float duration)
            => DOTween.Add<float, FloatOptions>(target, () => target.orthographicSize, x => target.orthographicSize = x, endValue, duration, DOTween.Lf);
    }

    public static class DOTweenModuleUI
    {
        public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue, float duration)
            => DOTween.Add<float, FloatOptions>(target, () => target.alpha, x => target.alpha = x, endValue, duration, DOTween.Lf);
        public static TweenerCore<float, float, FloatOptions> DOFillAmount(this Image target, float endValue, float duration)
            => DOTween.Add<float, FloatOptions>(target, () => target.fillAmount, x => target.fillAmount = x, endValue, duration, DOTween.Lf);
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// The ease is ignored in this stub, so every tween moves linearly. DOTween applies the
        /// given curve.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween => t;
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { t.onStepComplete = action; return t; }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active) return;
            if (complete) t.Finish(); else t.active = false;
        }
        /// <summary>
        /// Does nothing in this stub. DOTween plays the tween forward.
        /// </summary>
        public static void PlayForward(this Tween t) { }
    }
}
