// Stand-in for DOTween so the scripts' tweens run here: only the members they call.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, OutSine }

    public class Tweener
    {
        internal static readonly List<Tweener> running = new();
        readonly RectTransform target;
        readonly float from, to, duration;
        float elapsed;
        Ease ease;

        internal Tweener(RectTransform target, float to, float duration)
        {
            this.target = target;
            from = target.anchoredPosition.x;
            this.to = to;
            this.duration = duration;
            running.Add(this);
        }

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        internal bool Step(float deltaTime)
        {
            elapsed = Math.Min(elapsed + deltaTime, duration);
            float t = elapsed / duration;
            if (ease == Ease.OutSine) t = (float)Math.Sin(t * Math.PI / 2);
            target.anchoredPosition.x = from + (to - from) * t;
            return elapsed < duration;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOAnchorPosX(this RectTransform target, float to, float duration) => new Tweener(target, to, duration);
    }
}
