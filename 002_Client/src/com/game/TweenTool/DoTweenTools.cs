/*
 * Wraps DOTween calls so that C# and Lua code can animate UI transforms, graphics and plain values
 * with a single call each. Each helper builds a tweener on its target and applies the ease. Most
 * helpers also set the tweener to ignore time scale through SetUpdate(true). A completion handler
 * then passes the caller's param back to either a C# delegate or a LuaFunction. Some helpers also
 * record the tween in the shared dicRtTw table, keyed by the target object, which is how
 * StopTweenForLua later finds and kills it. The ping-pong helpers restart themselves from their
 * own completion handler and re-register each new leg, so they run until stopped.
 */
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;
using LuaInterface;
using UnityEngine.Events;

namespace com.game.TweenTool
{
    public static class DoTweenTools
    {
        /// <summary>
        /// Callback shape for the C#-facing helpers; it receives the param object that was passed
        /// alongside it when the tween was started.
        /// </summary>
        public delegate void DOTWEEN_CALL_BACK(object param);
        /// <summary>
        /// Holds the last tween started on each target by the registering helpers, with at most one
        /// entry per key. A new registration replaces the old entry without killing the old tween,
        /// so StopTweenForLua can only stop the newest tween on a target.
        /// </summary>
        static System.Collections.Generic.Dictionary<object, Tweener> dicRtTw = new System.Collections.Generic.Dictionary<object, Tweener>();

        public static void DoLocalRotate(RectTransform rt, Vector3 endValue, float duration, DG.Tweening.Ease ease, DOTWEEN_CALL_BACK callBack = null, object param = null)
        {
            // RotateMode.Fast takes the shortest path to endValue, and SetUpdate(true) lets the
            // rotation run even while Time.timeScale is 0.
            Tweener tw = rt.DOLocalRotate(endValue, duration, RotateMode.Fast);
            tw.SetEase(Ease.Linear).SetUpdate(true);
            // This second SetEase call replaces the Linear ease set just above, so the given ease
            // is the one that applies.
            tw.SetEase(ease).OnComplete(() => {
                if (callBack != null)
                {
                    callBack(param);
                }

            });
        }
        /// <summary>
        /// 缓动
        /// </summary>
        public static void DoLocalRotateForLua(RectTransform rt, Vector3 endValue, float duration, DG.Tweening.Ease ease, LuaFunction callBack = null, object param = null)
        {
            // Lua counterpart of DoLocalRotate: it does the same shortest-path rotation, but the
            // callback is a LuaFunction invoked with param on completion.
            Tweener tw = rt.DOLocalRotate(endValue, duration, RotateMode.Fast);
            tw.SetEase(Ease.Linear).SetUpdate(true);
            tw.SetEase(ease).OnComplete(() =>
            {
                if (callBack != null)
                {
                    callBack.Call(param);
                }

            });
        }
        public static void DoLocalRotateNormalForLua(RectTransform rt, Vector3 endValue, float duration, Ease ease, LuaFunction callBack = null, object param = null)
        {
            // FastBeyond360 lets the rotation go past a full turn instead of taking the shortest
            // path. An endValue of (0,0,720) therefore spins twice rather than settling without
            // visible motion.
            Tweener tw = rt.DOLocalRotate(endValue, duration, RotateMode.FastBeyond360);
            tw.SetEase(Ease.Linear).SetUpdate(true);
            tw.SetEase(ease).OnComplete(() =>
            {
                if (callBack != null)
                {
                    callBack.Call(param);
                }

            });
        }

        public static void DoLocalMoveY(RectTransform rt, float endValue, float duration, Ease ease, DOTWEEN_CALL_BACK callBack = null, object param = null)
        {
            // Moves only the local Y, with snapping off, so positions stay fractional. Nothing is
            // returned or registered, so StopTweenForLua can't stop this tween.
            Tweener tw = rt.DOLocalMoveY(endValue, duration, false);
            tw.SetUpdate(true);
            tw.SetEase(ease).OnComplete(() =>
            {
                if (callBack != null)
                {
                    callBack(param);
                }

            });
        }

        public static Tweener DoLocalMoveYForLua(RectTransform rt, float endValue, float duration, Ease ease, LuaFunction callBack = null, object param = null)
        {
            Tweener tw = rt.DOLocalMoveY(endValue, duration, false);
            // Registered before the callbacks are attached, so StopTweenForLua(rt) can kill this
            // move while it runs. Returning the tweener also lets Lua keep it and pass it to Kill.
            AddToRtTw(rt, tw);
            tw.SetUpdate(true);
            tw.SetEase(ease).OnComplete(() => {
                // Uses the guarded removal, so if a newer tween was registered on rt in the
                // meantime, that tween's entry is left in place.
                RemoveFromRtTw(rt, tw);
                if (callBack != null)
                {
                    callBack.Call(param);
                }

            });
            return tw;
        }

        /// <summary>
        /// Same as DoLocalMoveYForLua but accepts any Transform, so objects outside the UI can be
        /// moved and stopped the same way.
        /// </summary>
        public static Tweener DoLocalMoveYForLua2(Transform rt, float endValue, float duration, Ease ease, LuaFunction callBack = null, object param = null)
        {
            Tweener tw = rt.DOLocalMoveY(endValue, duration, false);
            AddToRtTw(rt, tw);
            tw.SetUpdate(true);
            tw.SetEase(ease).OnComplete(() => {
                RemoveFromRtTw(rt, tw);
                if (callBack != null)
                {
                    callBack.Call(param);
                }

            });
            return tw;
        }
        static void AddToRtTw(object k, Tweener v)
        {
            // Replaces any existing entry for k. The previous tween keeps running; it just can no
            // longer be found here.
            if (dicRtTw.ContainsKey(k))
            {
                dicRtTw.Remove(k);
            }
            dicRtTw.Add(k, v);
        }
        /// <summary>
        /// Drops the entry of a tween that completed, unless a later tween has taken its key.
        /// </summary>
        static void RemoveFromRtTw(object k, Tweener v)
        {
            Tweener cur;
            // Compares against v by reference. If moves A and then B are started on the same
            // target, A's completion finds B stored and leaves it alone.
            if (dicRtTw.TryGetValue(k, out cur) && cur == v)
            {
                dicRtTw.Remove(k);
            }
        }
        /// <summary>
        /// Kill that tolerates null, for tweeners handed back to Lua.
        /// </summary>
        public static void Kill(Tweener tw)
        {
            if (tw != null)
            {
                tw.Kill();
            }
        }
        /// <summary>
        /// Kills the tween registered for rt and returns true, or returns false when none is found.
        /// When rt is a component without an entry of its own, it falls back to the Graphic on the
        /// same GameObject. Passing a RectTransform therefore stops a fade registered on its Image
        /// or Text.
        /// </summary>
        public static bool StopTweenForLua(object rt)
        {
            Tweener tw = null;
            if (rt == null)
            {
                return false;
            }
            dicRtTw.TryGetValue(rt, out tw);
            if (tw != null)
            {
                dicRtTw.Remove(rt);
                tw.Kill();
                return true;
            }
            else
            {
                tw = null;
                if (rt is Component)
                {
                    var cp = (Component)rt;
                    var gp = cp.GetComponent<Graphic>();
                    if (gp != null)
                    {
                        dicRtTw.TryGetValue(gp, out tw);
                        if (tw != null)
                        {
                            dicRtTw.Remove(gp);
                            tw.Kill();
                            return true;
                        }
                    }
                }

            }
            return false;
        }
        /// <summary>
        /// Moves in world space toward to, then on completion calls itself with from and to
        /// swapped. The object swings back and forth until StopTweenForLua(rt) kills the current
        /// leg. The first leg starts from the current position, not from from.
        /// </summary>
        public static void DoPingPongForLua(RectTransform rt, Vector3 from, Vector3 to, float dura)
        {
            Tweener tw = rt.DOMove(to, dura, false);
            AddToRtTw(rt, tw);
            tw.SetEase(Ease.Linear).SetUpdate(true);
            tw.OnComplete(() =>
            {
                // The entry is removed before the recursive call registers the next leg under the
                // same key.
                dicRtTw.Remove(rt);
                DoPingPongForLua(rt, to, from, dura);
            });

        }
        /// <summary>
        /// Local-space version of DoPingPongForLua, using the same swap-and-restart loop.
        /// </summary>
        public static void DoLocalPingPongForLua(RectTransform rt, Vector3 from, Vector3 to, float dura)
        {
            Tweener tw = rt.DOLocalMove(to, dura, false);
            AddToRtTw(rt, tw);
            tw.SetEase(Ease.Linear).SetUpdate(true);
            tw.OnComplete(() =>
            {
                dicRtTw.Remove(rt);
                DoLocalPingPongForLua(rt, to, from, dura);
            });

        }
        public static void DoFadePingPongForLua(Graphic img, float to, float dura)
        {
            // The starting alpha is read fresh on each leg. With alpha 1 and to 0.3, the first leg
            // fades from 1 to 0.3; the next call reads 0.3 and fades back to 1, and so on.
            var from = img.color.a;
            Tweener tw = img.DOFade(to, dura);
            AddToRtTw(img, tw);
            tw.SetEase(Ease.Linear).SetUpdate(true);
            tw.OnComplete(() =>
            {
                dicRtTw.Remove(img);
                DoFadePingPongForLua(img, from, dura);
            });
        }
        /// <summary>
        /// Alternates alpha between from and to: each leg fades to to, and the next call swaps the
        /// pair. The first leg begins at the text's current alpha rather than at from.
        /// </summary>
        public static void DoTextFadeForLua(Text text, float from, float to, float dura)
        {
            Tweener tw = text.DOFade(to, dura);
            AddToRtTw(text, tw);
            tw.SetEase(Ease.Linear).SetUpdate(true);
            tw.OnComplete(() =>
            {
                dicRtTw.Remove(text);
                DoTextFadeForLua(text, to, from, dura);
            });
        }
        /// <summary>
        /// Repeats the Y move loops times using DOTween's default loop type. With -1 the tween
        /// never completes, so callBack is never called. The tween isn't registered, so
        /// StopTweenForLua can't reach it.
        /// </summary>
        public static void DoLoopsLocalMoveYForLua(RectTransform rt, float endValue, float duration, int loops, DG.Tweening.Ease ease, LuaFunction callBack = null, object param = null)
        {
            Tweener tw = rt.DOLocalMoveY(endValue, duration, false);
            tw.SetUpdate(true);
            tw.SetLoops(loops);
            tw.SetEase(ease).OnComplete(() => {
                if (callBack != null)
                {
                    callBack.Call(param);
                }

            });
        }
        /// <summary>
        /// X-axis twin of DoLoopsLocalMoveYForLua, following the same loop and callback rules.
        /// </summary>
        public static void DoLoopsLocalMoveXForLua(RectTransform rt, float endValue, float duration, int loops, DG.Tweening.Ease ease, LuaFunction callBack = null, object param = null)
        {
            Tweener tw = rt.DOLocalMoveX(endValue, duration, false);
            tw.SetUpdate(true);
            tw.SetLoops(loops);
            tw.SetEase(ease).OnComplete(() => {
                if (callBack != null)
                {
                    callBack.Call(param);
                }

            });
        }

        public static void DoLocalMoveX(RectTransform rt, float endValue, float duration, Ease ease, DOTWEEN_CALL_BACK callBack = null, object param = null)
        {
            Tweener tw = rt.DOLocalMoveX(endValue, duration, false);
            tw.SetUpdate(true);
            tw.SetEase(ease).OnComplete(() =>
            {
                if (callBack != null)
                {
                    callBack(param);
                }

            });
        }
        /// <summary>
        /// Registered and returned like DoLocalMoveYForLua, so it can be stopped either by target
        /// or by tweener.
        /// </summary>
        public static Tweener DoLocalMoveXForLua(RectTransform rt, float endValue, float duration, DG.Tweening.Ease ease, LuaFunction callBack = null, object param = null)
        {
            Tweener tw = rt.DOLocalMoveX(endValue, duration, false);
            AddToRtTw(rt, tw);
            tw.SetUpdate(true);
            tw.SetEase(ease).OnComplete(() => {
                RemoveFromRtTw(rt, tw);
                if (callBack != null)
                {
                    callBack.Call(param);
                }

            });
            return tw;
        }
        public static Tweener DoLocalMoveForLua(RectTransform rt, Vector2 endValue, float duration, DG.Tweening.Ease ease, LuaFunction callBack = null, object param = null)
        {
            // The Vector2 endValue converts to a Vector3 with z = 0, so the local z position is
            // driven to 0.
            Tweener tw = rt.DOLocalMove(endValue, duration, false);
            tw.SetUpdate(true);
            tw.SetEase(ease).OnComplete(() => {
                if (callBack != null)
                {
                    callBack.Call(param);
                }

            });
            return tw;
        }
        public static void DoGlobalMoveForLua(RectTransform rt, Vector3 endValue, float duration, DG.Tweening.Ease ease, LuaFunction callBack = null, object param = null)
        {
            // World-space move that targets Transform.position, unlike the local variants.
            Tweener tw = rt.DOMove(endValue, duration, false);
            tw.SetUpdate(true);
            tw.SetEase(ease).OnComplete(() => {
                if (callBack != null)
                {
                    callBack.Call(param);
                }

            });
        }
        public static void DoFadeForLua(Graphic img, float endValue, float duration, int loops, DG.Tweening.Ease ease, LuaFunction callBack = null, object param = null)
        {
            Tweener tw = img.DOFade(endValue, duration);
            // Registered under the Graphic itself, which is the key StopTweenForLua falls back to.
            // With loops set to -1 the completion never fires, and the entry stays until the tween
            // is stopped.
            AddToRtTw(img, tw);
            tw.SetUpdate(true);
            tw.SetLoops(loops);
            tw.SetEase(ease).OnComplete(() => {
                RemoveFromRtTw(img, tw);
                if (callBack != null)
                {
                    callBack.Call(param);
                }

            });
        }
        public static Tweener DoScale(RectTransform rt, float endValue, float duration, Ease ease, DOTWEEN_CALL_BACK callBack = null, object param = null)
        {
            // Uniform scale: endValue is applied to x, y and z alike.
            Tweener tw = rt.DOScale(endValue, duration);
            tw.SetUpdate(true);
            tw.SetEase(ease).OnComplete(() =>
            {
                if (callBack != null)
                {
                    callBack(param);
                }

            });

            return tw;
        }
        public static void DoScaleY(RectTransform rt, float endValue, float duration, Ease ease, DOTWEEN_CALL_BACK callBack = null, object param = null)
        {
            // Scales only Y and leaves x and z as they are.
            Tweener tw = rt.DOScaleY(endValue, duration);
            tw.SetUpdate(true);
            tw.SetEase(ease).OnComplete(() =>
            {
                if (callBack != null)
                {
                    callBack(param);
                }

            });
        }
        public static void DoScaleForLuaDelay(RectTransform rt, float endValue, float duration, float delay, Ease ease, LuaFunction callBack = null, object param = null)
        {
            Tweener tw = rt.DOScale(endValue, duration);
            tw.SetUpdate(true);
            tw.SetEase(ease);
            // The delay passes before the scale starts, and because of SetUpdate(true) it is
            // counted in unscaled time as well.
            tw.SetDelay(delay);
            tw.OnComplete(() =>
            {
                if (callBack != null)
                {
                    callBack.Call(param);
                }

            });
        }
        public static Tweener DoScaleForLua(RectTransform rt, float endValue, float duration, Ease ease, LuaFunction callBack = null, object param = null)
        {
            Tweener tw = rt.DOScale(endValue, duration);
            tw.SetUpdate(true);
            tw.SetEase(ease).OnComplete(() =>
            {
                if (callBack != null)
                {
                    callBack.Call(param);
                }

            });
            return tw;
        }
        public static Tweener DoSizeDeltaForLua(RectTransform rt, Vector2 endValue, float duration, Ease ease, LuaFunction callBack = null, object param = null)
        {
            // Animates sizeDelta, which changes the rect's width and height relative to its
            // anchors, without snapping.
            Tweener tw = rt.DOSizeDelta(endValue, duration, false);
            tw.SetUpdate(true);
            tw.SetEase(ease).OnComplete(() => {
                if (callBack != null)
                {
                    callBack.Call(param);
                }

            });
            return tw;
        }

        public static Tweener DoAnchorPosX(RectTransform rt, float endValue, float duration, Ease ease, DOTWEEN_CALL_BACK callBack = null, object param = null)
        {
            // Anchored-position tweens move the RectTransform relative to its anchors, unlike the
            // DOLocalMove helpers, which drive localPosition.
            Tweener tw = rt.DOAnchorPosX(endValue, duration, false);
            tw.SetUpdate(true);
            tw.SetEase(ease).OnComplete(() =>
            {
                if (callBack != null)
                {
                    callBack(param);
                }
            });
            return tw;
        }

        public static Tweener DoAnchorPosXForLua(RectTransform rt, float endValue, float duration, Ease ease, LuaFunction callBack = null, object param = null)
        {
            Tweener tw = rt.DOAnchorPosX(endValue, duration, false);
            tw.SetUpdate(true);
            tw.SetEase(ease).OnComplete(() => {
                if (callBack != null)
                {
                    callBack.Call(param);
                }

            });
            return tw;
        }

        public static Tweener DoAnchorPosYForLua(RectTransform rt, float endValue, float duration, Ease ease, LuaFunction callBack = null, object param = null)
        {
            Tweener tw = rt.DOAnchorPosY(endValue, duration, false);
            tw.SetUpdate(true);
            tw.SetEase(ease).OnComplete(() => {
                if (callBack != null)
                {
                    callBack.Call(param);
                }

            });
            return tw;
        }

        public static Tweener DoAnchorPosForLua(RectTransform rt, Vector2 endValue, float duration, Ease ease, LuaFunction callBack = null, object param = null)
        {
            Tweener tw = rt.DOAnchorPos(endValue, duration, false);
            tw.SetUpdate(true);
            tw.SetEase(ease).OnComplete(() => {
                if (callBack != null)
                {
                    callBack.Call(param);
                }

            });
            return tw;
        }

        public static Tweener DOPunchScale(RectTransform rt, Vector3 punch, float duration, DG.Tweening.Ease ease, DOTWEEN_CALL_BACK callBack = null, object param = null)
        {
            // A punch overshoots by punch and oscillates back, so the scale ends where it began.
            Tweener tw = rt.DOPunchScale(punch, duration);
            tw.SetUpdate(true);
            tw.SetEase(ease).OnComplete(() =>
            {
                if (callBack != null)
                {
                    callBack(param);
                }

            });
            return tw;
        }
        public static void DOPunchScaleForLua(RectTransform rt, Vector3 punch, float duration, DG.Tweening.Ease ease, LuaFunction callBack = null, object param = null)
        {
            Tweener tw = rt.DOPunchScale(punch, duration);
            tw.SetUpdate(true);
            tw.SetEase(ease).OnComplete(() => {
                if (callBack != null)
                {
                    callBack.Call(param);
                }
            });

        }
        public static void DOLoopsPunchScaleForLua(RectTransform rt, Vector3 punch, float duration, int loops, DG.Tweening.Ease ease, LuaFunction callBack = null, object param = null)
        {
            Tweener tw = rt.DOPunchScale(punch, duration);
            tw.SetUpdate(true);
            tw.SetEase(ease);
            // Each loop repeats the whole punch, and since a punch returns to the starting scale,
            // the loops chain without drift.
            tw.SetLoops(loops);
            tw.OnComplete(() =>
            {
                if (callBack != null)
                {
                    callBack.Call(param);
                }
            });

        }
        public static void DOLoopsScaleForLua(RectTransform rt, Vector3 scale, float duration, int loops, DG.Tweening.Ease ease, LuaFunction callBack = null, object param = null)
        {
            Tweener tw = rt.DOScale(scale, duration);
            // Registered so that StopTweenForLua can end it; with loops set to -1 that is the only
            // way this entry is removed.
            AddToRtTw(rt, tw);
            tw.SetUpdate(true);
            tw.SetEase(ease);
            tw.SetLoops(loops);
            tw.OnComplete(() =>
            {
                dicRtTw.Remove(rt);
                if (callBack != null)
                {
                    callBack.Call(param);
                }
            });
        }
        public static void DoPingPongScaleForLua(RectTransform rt, Vector3 from, Vector3 to, float dura)
        {
            // Scale version of the ping-pong loop; the first leg starts from the current scale.
            Tweener tw = rt.DOScale(to, dura);
            AddToRtTw(rt, tw);
            tw.SetEase(Ease.Linear).SetUpdate(true);
            tw.OnComplete(() =>
            {
                dicRtTw.Remove(rt);
                DoPingPongScaleForLua(rt, to, from, dura);
            });

        }
        public static void DOTextForLua(Text txt, string str)
        {
            int strlen = str.ToCharArray().Length;
            // Duration grows with the text length and the current frame time. For example, 10
            // characters at a 0.02 s frame give 10 × 0.02 × 3 = 0.6 s.
            float dura = strlen * Time.deltaTime * 3;
            // The true argument lets the text contain rich-text tags while it is typed out.
            txt.DOText(str, dura, true);

        }

        public static void DOLocalJumpForLua(RectTransform rt, float endY, int loops, DG.Tweening.Ease ease, float jumpPower, int numJumps, float duration, bool snapping, LuaFunction callBack = null, object param = null)
        {
            // Keeps the current local x and z, so only the height of the landing point changes.
            Vector3 endValue = new Vector3(rt.localPosition.x, endY, rt.localPosition.z);
            // DOLocalJump returns a Sequence, so loops, ease and update mode are set on the whole
            // sequence before it is played.
            Sequence tw = rt.DOLocalJump(endValue, jumpPower, numJumps, duration, snapping);
            tw.SetLoops(loops);
            tw.OnComplete(() =>
            {
                if (callBack != null)
                {
                    callBack.Call(param);
                }
            });
            tw.SetEase(ease).SetUpdate(true);
            tw.Play();
        }
        public static Tweener DoChangeFloatForLua(float from, float to, float duration, LuaFunction onChange, LuaFunction onComplete, object param = null)
        {
            // DOTween.To with only a setter animates a virtual float from from to to and hands
            // each step to onChange. SetUpdate isn't called here, so the tween follows
            // Time.timeScale.
            Tweener tw = DOTween.To((v) => {
                if (onChange != null)
                {
                    onChange.Call(v);
                }
            }, from, to, duration);
            tw.OnComplete(() => {
                if (onComplete != null)
                {
                    onComplete.Call();
                }
            });
            return tw;
        }
        public static void DoChangeVector4ForLua(Vector4 from, Vector4 to, float duration, LuaFunction onChange, LuaFunction onComplete, object param = null, object key = null)
        {
            // DOTween animates the surrogate wrapper here. The getter and setter keep the current
            // value in this captured local, and Lua receives the plain Vector4 through v.value.
            DG.Tweening.Core.Surrogates.Vector4Wrapper current = new DG.Tweening.Core.Surrogates.Vector4Wrapper(from);
            Tweener tw = DOTween.To(() => {
                return current;
            }, (v) => {
                current = v;
                if (onChange != null)
                {
                    onChange.Call(v.value);
                }
            }, to, duration);
            tw.OnComplete(() => {
                if (onComplete != null)
                {
                    onComplete.Call();
                }
            }).SetUpdate(true);
            // Registered only when a key is given; StopTweenForLua(key) can then kill it.
            if (key != null)
            {
                AddToRtTw(key, tw);
            }
        }

        public static void ImageFillChange(Image img, float from, float to, float changeRate, UnityAction<float> onChange = null, UnityAction onComplete = null)
        {
            // Duration grows with the distance covered: going from 0.2 to 0.8 with changeRate 2
            // gives 0.6 × 2 = 1.2 s, so changeRate is seconds per full fill.
            float durationTime = Mathf.Abs(to - from) * changeRate;
            DOSetter<float> setterCB = (v) =>
            {
                img.fillAmount = v;
                if (onChange != null)
                {
                    onChange(v);
                }
            };
            TweenCallback completeCB = () => {
                if (onComplete != null)
                {
                    onComplete();
                }
            };
            // SetUpdate isn't called, so this fill follows Time.timeScale and pauses when it is 0.
            var tw = DOTween.To(setterCB, from, to, durationTime);

            tw.OnComplete(completeCB);

        }
        public static Tweener DoAlpha(Image img, float to, float duration, Ease ease, UnityAction callBack = null)
        {
            // C# fade with a UnityAction callback; it ignores time scale and is not registered in
            // dicRtTw.
            Tweener tw = img.DOFade(to, duration);
            tw.SetEase(ease).SetUpdate(true);
            tw.OnComplete(() => {
                if (callBack != null)
                {
                    callBack();
                }
            });
            return tw;
        }
        
        public static Sequence CreateSequence()
        {
            // Lets Lua build a sequence step by step using the Append helpers below.
            return DOTween.Sequence();
        }
        public static void AppendTweenerToSequenceForLua(Sequence seq, Tweener tw)
        {
            // Does nothing if either argument is null, so Lua can pass an unset value without an
            // error.
            if (seq != null && tw != null)
            {
                seq.Append(tw);
            }
        }
        public static void AppendCallbackToSequenceForLua(Sequence seq, LuaFunction cb = null, object param = null)
        {
            // With a null callback nothing is appended. Otherwise param is captured now and handed
            // to cb when the sequence reaches this point.
            if (seq != null && cb != null)
            {
                seq.AppendCallback(() => {
                    if (cb != null)
                    {
                        cb.Call(param);
                    }
                });
            }
        }
    }
}
