// Stand-in for the DOTween plug-in (DG.Tweening): linear tweens of a transform, advanced each frame
// by a kept "[DOTween]" object, as the plug-in does.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tweener
    {
        internal Transform target;
        internal Action<float> apply;
        internal float duration;
        float elapsed;
        TweenCallback onComplete;

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        /// <summary>True once the tween has reached its end and called OnComplete.</summary>
        internal bool Advance(float deltaTime)
        {
            elapsed += deltaTime;
            // Progress is linear here; DOTween's default ease is OutQuad, which moves fastest at
            // the start.
            float part = duration > 0 ? Math.Min(1, elapsed / duration) : 1;
            apply(part);
            if (part < 1) return false;
            onComplete?.Invoke();
            return true;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localPosition;
            return DOTweenComponent.Add(target, duration, part => target.localPosition = Vector3.Lerp(from, endValue, part));
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localEulerAngles;
            // Euler angles are lerped componentwise, so 350 to 10 degrees turns back 340.
            // DOTween's default RotateMode.Fast takes the 20-degree short way.
            return DOTweenComponent.Add(target, duration, part => target.localEulerAngles = Vector3.Lerp(from, endValue, part));
        }
    }

    class DOTweenComponent : MonoBehaviour
    {
        static DOTweenComponent instance;
        readonly List<Tweener> tweens = new List<Tweener>();

        internal static Tweener Add(Transform target, float duration, Action<float> apply)
        {
            if (instance == null)
            {
                GameObject go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<DOTweenComponent>();
            }
            Tweener tween = new Tweener { target = target, duration = duration, apply = apply };
            instance.tweens.Add(tween);
            return tween;
        }

        void Update()
        {
            foreach (Tweener tween in tweens.ToArray())
            {
                if (tween.target == null || tween.Advance(Time.deltaTime)) tweens.Remove(tween);
            }
        }
    }
}
