// Stand-in for DOTween (DG.Tweening): the Transform shortcuts that the game's scripts use. Tweens
// ease from the value at their start to the end value over the duration, advanced by a hidden
// object's Update in the player loop, then call OnComplete; Kill stops one without it. With no
// SetEase a tween eases InOutSine. Not DOTween.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        InOutSine,
    }

    public delegate void TweenCallback();

    public class Tweener
    {
        internal Transform target;
        internal float duration, elapsed;
        internal Action<float> apply;
        /// <summary>
        /// Tweens start as InOutSine here, while DOTween's default ease is OutQuad.
        /// </summary>
        Ease ease = Ease.InOutSine;
        TweenCallback onComplete;
        bool killed;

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

        /// <summary>
        /// Takes no argument and never runs OnComplete, whereas DOTween's Kill(complete) can
        /// complete the tween first.
        /// </summary>
        public void Kill()
        {
            killed = true;
        }

        // Answers false once the tween is over.
        internal bool Advance(float deltaTime)
        {
            if (killed || !target)
                return false;
            elapsed += deltaTime;
            float t = Math.Min(1f, elapsed / duration);
            apply(ease == Ease.Linear ? t : (float)(1 - Math.Cos(Math.PI * t)) / 2f);
            if (t < 1f)
                return true;
            onComplete?.Invoke();
            return false;
        }
    }

    class TweenRunner : MonoBehaviour
    {
        static TweenRunner runner;
        readonly List<Tweener> tweens = new List<Tweener>();

        internal static Tweener Add(Transform target, float duration, Action<float> apply)
        {
            if (!runner)
                runner = new GameObject("[DOTween]").AddComponent<TweenRunner>();
            Tweener tween = new Tweener { target = target, duration = duration, apply = apply };
            runner.tweens.Add(tween);
            return tween;
        }

        void Update()
        {
            foreach (Tweener tween in tweens.ToArray())
                if (!tween.Advance(Time.deltaTime))
                    tweens.Remove(tween);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            float from = target.localPosition.x;
            return TweenRunner.Add(target, duration, e => target.localPosition = new Vector3(from + (endValue - from) * e, target.localPosition.y, target.localPosition.z));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float from = target.localPosition.y;
            return TweenRunner.Add(target, duration, e => target.localPosition = new Vector3(target.localPosition.x, from + (endValue - from) * e, target.localPosition.z));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localPosition;
            return TweenRunner.Add(target, duration, e => target.localPosition = from + (endValue - from) * e);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localEulerAngles;
            return TweenRunner.Add(target, duration, e => target.localEulerAngles = from + (endValue - from) * e);
        }
    }
}
