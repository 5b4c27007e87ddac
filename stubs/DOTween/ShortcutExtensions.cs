// Small replacement for the DOTween tween library (the DO... shortcuts on transforms, materials, sprites and images), for running the game without Unity.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static float Lerp(float a, float b, float f)
        {
            return a + (b - a) * f;
        }

        static Vector3 Lerp(Vector3 a, Vector3 b, float f)
        {
            return new Vector3(Lerp(a.x, b.x, f), Lerp(a.y, b.y, f), Lerp(a.z, b.z, f));
        }

        static Color Lerp(Color a, Color b, float f)
        {
            return new Color(Lerp(a.r, b.r, f), Lerp(a.g, b.g, f), Lerp(a.b, b.b, f), Lerp(a.a, b.a, f));
        }

        // End angles the short way round from the start, axis by axis.
        static Vector3 Nearest(Vector3 from, Vector3 to)
        {
            return new Vector3(from.x + Turn(to.x - from.x), from.y + Turn(to.y - from.y), from.z + Turn(to.z - from.z));
        }

        static float Turn(float d)
        {
            d %= 360;
            if (d > 180)
            {
                d -= 360;
            }
            if (d < -180)
            {
                d += 360;
            }
            return d;
        }

        static Tweener Make(UnityEngine.Object target, float duration, Func<Action<float>> startup)
        {
            return new Tweener(target, duration, startup);
        }

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration)
        {
            return Make(t, duration, () =>
            {
                Vector3 s = t.position;
                return f => t.position = Lerp(s, endValue, f);
            });
        }

        public static Tweener DOMoveX(this Transform t, float endValue, float duration)
        {
            return Make(t, duration, () =>
            {
                float s = t.position.x;
                return f => t.position = new Vector3(Lerp(s, endValue, f), t.position.y, t.position.z);
            });
        }

        public static Tweener DOMoveY(this Transform t, float endValue, float duration)
        {
            return Make(t, duration, () =>
            {
                float s = t.position.y;
                return f => t.position = new Vector3(t.position.x, Lerp(s, endValue, f), t.position.z);
            });
        }

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration)
        {
            return Make(t, duration, () =>
            {
                float s = t.localPosition.x;
                return f => t.localPosition = new Vector3(Lerp(s, endValue, f), t.localPosition.y, t.localPosition.z);
            });
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return Make(t, duration, () =>
            {
                Vector3 s = t.localScale;
                return f => t.localScale = Lerp(s, endValue, f);
            });
        }

        /// <summary>
        /// The mode argument is ignored, because RotateMode has only Fast here, while DOTween also
        /// offers other modes such as FastBeyond360.
        /// </summary>
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Make(t, duration, () =>
            {
                Vector3 s = t.eulerAngles;
                Vector3 e = Nearest(s, endValue);
                return f => t.eulerAngles = Lerp(s, e, f);
            });
        }

        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Make(t, duration, () =>
            {
                Vector3 s = t.localEulerAngles;
                Vector3 e = Nearest(s, endValue);
                return f => t.localEulerAngles = Lerp(s, e, f);
            });
        }

        // Shakes x and y around the start position, weaker towards the end with fadeOut, and ends on the start.
        public static Tweener DOShakePosition(this Transform t, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            // The randomness and snapping arguments are ignored, and the offset follows a fixed
            // pair of sine waves, so every run shakes the same way; DOTween instead picks random
            // shake directions within the randomness angle.
            return Make(t, duration, () =>
            {
                Vector3 s = t.position;
                return f =>
                {
                    float a = f >= 1 ? 0 : strength * (fadeOut ? 1 - f : 1);
                    float w = f * vibrato * 2 * (float)Math.PI;
                    t.position = new Vector3(s.x + a * (float)Math.Sin(w), s.y + a * (float)Math.Sin(w * 1.7f), s.z);
                };
            });
        }

        public static Tweener DOColor(this Material m, Color endValue, float duration)
        {
            return ColorTo(m, () => m.color, c => m.color = c, endValue, duration);
        }

        public static Tweener DOFade(this Material m, float endValue, float duration)
        {
            return FadeTo(m, () => m.color, c => m.color = c, endValue, duration);
        }

        public static Tweener DOColor(this SpriteRenderer r, Color endValue, float duration)
        {
            return ColorTo(r, () => r.color, c => r.color = c, endValue, duration);
        }

        public static Tweener DOFade(this SpriteRenderer r, float endValue, float duration)
        {
            return FadeTo(r, () => r.color, c => r.color = c, endValue, duration);
        }

        public static Tweener DOColor(this Image i, Color endValue, float duration)
        {
            return ColorTo(i, () => i.color, c => i.color = c, endValue, duration);
        }

        public static Tweener DOFade(this Image i, float endValue, float duration)
        {
            return FadeTo(i, () => i.color, c => i.color = c, endValue, duration);
        }

        static Tweener ColorTo(UnityEngine.Object target, Func<Color> get, Action<Color> set, Color endValue, float duration)
        {
            return Make(target, duration, () =>
            {
                Color s = get();
                return f => set(Lerp(s, endValue, f));
            });
        }

        static Tweener FadeTo(UnityEngine.Object target, Func<Color> get, Action<Color> set, float endValue, float duration)
        {
            return Make(target, duration, () =>
            {
                float s = get().a;
                return f =>
                {
                    Color c = get();
                    set(new Color(c.r, c.g, c.b, Lerp(s, endValue, f)));
                };
            });
        }
    }
}
