// Replacement of DG.Tweening (DOTween): the shortcut tweens of transforms, rect transforms, graphics and texts.
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(() => target.localPosition, v => target.localPosition = Snap(v, snapping), endValue, duration, Vector3.LerpUnclamped);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(() => target.localPosition.x, x => target.localPosition = Snap(new Vector3(x, target.localPosition.y, target.localPosition.z), snapping), endValue, duration, Mathf.LerpUnclamped);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(() => target.localPosition.y, y => target.localPosition = Snap(new Vector3(target.localPosition.x, y, target.localPosition.z), snapping), endValue, duration, Mathf.LerpUnclamped);
        }

        /// <summary>To a world position.</summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(() => target.TransformPoint(Vector3.zero), v =>
            {
                v = Snap(v, snapping);
                target.localPosition = target.parent == null ? v : target.parent.InverseTransformPoint(v);
            }, endValue, duration, Vector3.LerpUnclamped);
        }

        /// <summary>Through the euler angles; with RotateMode.Fast each angle takes its shorter way.</summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 start = Vector3.zero, end = endValue;
            return new Tweener(duration, () =>
            {
                start = target.localRotation.eulerAngles;
                if (mode == RotateMode.Fast) end = start + new Vector3(Turn(endValue.x - start.x), Turn(endValue.y - start.y), Turn(endValue.z - start.z));
            }, e => target.localRotation = Quaternion.Euler(e == 1 ? endValue : Vector3.LerpUnclamped(start, end, e)));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Make(() => target.localScale, v => target.localScale = v, endValue, duration, Vector3.LerpUnclamped);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration) { return target.DOScale(Vector3.one * endValue, duration); }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return Tweener.Make(() => target.localScale.y, y => target.localScale = new Vector3(target.localScale.x, y, target.localScale.z), endValue, duration, Mathf.LerpUnclamped);
        }

        /// <summary>The scale swings by punch around its start, five times with a fading reach, and ends where it began.</summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration)
        {
            Vector3 start = Vector3.zero;
            // DOTween's DOPunchScale also takes vibrato and elasticity; this one has neither, and
            // its number of swings and its fading are fixed.
            return new Tweener(duration, () => start = target.localScale, e => target.localScale = start + punch * (Mathf.Sin(e * Mathf.PI * 10) * (1 - e)));
        }

        /// <summary>Moves to endValue while jumping numJumps times jumpPower high; a sequence, so its ease bends the whole jump.</summary>
        public static Sequence DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            Vector3 start = Vector3.zero;
            Tweener jump = new Tweener(duration, () => start = target.localPosition, e => target.localPosition = e == 1 ? endValue
                : Snap(Vector3.LerpUnclamped(start, endValue, e) + new Vector3(0, jumpPower * Mathf.Abs(Mathf.Sin(e * Mathf.PI * numJumps))), snapping));
            jump.SetEase(Ease.Linear);
            return DOTween.Sequence().Append(jump);
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            // Vector2.Lerp clamps its factor to 0..1 here and in DOSizeDelta, so an overshooting
            // ease such as OutBack stops at endValue instead of passing it as in DOTween; the
            // other shortcuts here use unclamped lerps.
            return Tweener.Make(() => target.anchoredPosition, v => target.anchoredPosition = Snap(v, snapping), endValue, duration, Vector2.Lerp);
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(() => target.anchoredPosition.x, x => target.anchoredPosition = Snap(new Vector2(x, target.anchoredPosition.y), snapping), endValue, duration, Mathf.LerpUnclamped);
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(() => target.anchoredPosition.y, y => target.anchoredPosition = Snap(new Vector2(target.anchoredPosition.x, y), snapping), endValue, duration, Mathf.LerpUnclamped);
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(() => target.sizeDelta, v => target.sizeDelta = Snap(v, snapping), endValue, duration, Vector2.Lerp);
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return Tweener.Make(() => target.color.a, a => target.color = new Color(target.color.r, target.color.g, target.color.b, a), endValue, duration, Mathf.LerpUnclamped);
        }

        /// <summary>Writes endValue out character by character; with richTextEnabled a tag comes whole and takes no time.</summary>
        public static Tweener DOText(this Text target, string endValue, float duration, bool richTextEnabled = true)
        {
            // This starts from an empty text and ignores what the Text showed before, while
            // DOTween's DOText begins from the current text; it also lacks DOTween's scramble mode
            // and scramble characters.
            return new Tweener(duration, () => { }, e =>
            {
                int shown = Mathf.RoundToInt(e * Visible(endValue, richTextEnabled));
                StringBuilder text = new StringBuilder();
                for (int i = 0; i < endValue.Length; i++)
                {
                    int length = Mathf.Max(Tag(endValue, i, richTextEnabled), 1);
                    if (length == 1 && shown-- <= 0) break;
                    text.Append(endValue, i, length);
                    i += length - 1;
                }
                target.text = text.ToString();
            });
        }

        /// <summary>The length of the tag that starts at i, 0 where none does.</summary>
        static int Tag(string text, int i, bool richTextEnabled)
        {
            int end = richTextEnabled && text[i] == '<' ? text.IndexOf('>', i) : -1;
            return end < 0 ? 0 : end - i + 1;
        }

        static int Visible(string text, bool richTextEnabled)
        {
            int count = 0;
            for (int i = 0; i < text.Length; i++)
            {
                int tag = Tag(text, i, richTextEnabled);
                if (tag > 0) i += tag - 1; else count++;
            }
            return count;
        }

        static float Turn(float degrees)
        {
            degrees %= 360;
            return degrees > 180 ? degrees - 360 : degrees < -180 ? degrees + 360 : degrees;
        }

        static Vector3 Snap(Vector3 v, bool snapping) { return snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v; }

        static Vector2 Snap(Vector2 v, bool snapping) { return snapping ? (Vector2)Snap((Vector3)v, true) : v; }
    }
}
