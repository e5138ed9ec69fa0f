// Stand-in for DOTween (DG.Tweening): tweens of a Transform or SpriteRenderer with an ease and an
// OnComplete, advanced each frame on scaled time by one kept object and dropped when their target
// is destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only four eases; DOTween's real Ease enum has many more.
    /// </summary>
    public enum Ease { OutQuad, Linear, InOutSine, OutSine }

    public delegate void TweenCallback();

    public class Tweener
    {
        readonly Component target;
        readonly float duration;
        readonly Func<Action<float>> begin;
        Action<float> apply;
        float elapsed;
        Ease ease = Ease.OutQuad;
        TweenCallback onComplete;

        /// <summary>begin reads the start value when the tween first runs and gives the step for an eased fraction.</summary>
        internal Tweener(Component target, float duration, Func<Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            TweenUpdater.Add(this);
        }

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        /// <summary>False once the tween is over.</summary>
        internal bool Step(float deltaTime)
        {
            if (target == null) return false;
            if (apply == null) apply = begin();
            elapsed += deltaTime;
            float t = duration > 0 ? Mathf.Clamp(elapsed / duration, 0, 1) : 1;
            apply(Eased(t));
            if (t < 1) return true;
            onComplete?.Invoke();
            return false;
        }

        float Eased(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InOutSine: return -(MathF.Cos(MathF.PI * t) - 1) / 2;
                case Ease.OutSine: return MathF.Sin(t * MathF.PI / 2);
                default: return 1 - (1 - t) * (1 - t);
            }
        }
    }

    class TweenUpdater : MonoBehaviour
    {
        static TweenUpdater instance;
        readonly List<Tweener> tweens = new List<Tweener>();

        internal static void Add(Tweener tween)
        {
            if (instance == null)
            {
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<TweenUpdater>();
            }
            instance.tweens.Add(tween);
        }

        void Update()
        {
            foreach (var tween in tweens.ToArray())
                if (!tween.Step(Time.deltaTime)) tweens.Remove(tween);
        }
    }

    public static class ShortcutExtensions
    {
        static float Lerp(float from, float to, float t) { return from + (to - from) * t; }

        /// <summary>
        /// DOTween's DOLocalMoveY, DOMoveX and DOMoveY also take an optional snapping flag, which
        /// these stub versions lack.
        /// </summary>
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float from = target.localPosition.y;
                return t => target.localPosition = new Vector3(target.localPosition.x, Lerp(from, endValue, t), target.localPosition.z);
            });
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float from = target.position.x;
                return t => target.position = new Vector3(Lerp(from, endValue, t), target.position.y, target.position.z);
            });
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float from = target.position.y;
                return t => target.position = new Vector3(target.position.x, Lerp(from, endValue, t), target.position.z);
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.localScale;
                return t => target.localScale = new Vector3(Lerp(from.x, endValue.x, t), Lerp(from.y, endValue.y, t), Lerp(from.z, endValue.z, t));
            });
        }

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Color from = target.color;
                return t => target.color = new Color(Lerp(from.r, endValue.r, t), Lerp(from.g, endValue.g, t), Lerp(from.b, endValue.b, t), Lerp(from.a, endValue.a, t));
            });
        }
    }
}
