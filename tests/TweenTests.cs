/*
 * Exercises DOTween tweens, eases, loops, unscaled timing, sequences and the Lua-facing
 * DoTweenTools by pumping Engine.RunFrame in real time, so every result depends on the wall-clock
 * time that passes between frames. RunUntil is the shared loop that sleeps, runs one frame and
 * rechecks its condition. It gives up after two seconds, so a tween that never completes fails on
 * the asserts instead of hanging. Assertions placed inside a condition run once per frame, which
 * lets tests check in-flight values as well as end values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using DG.Tweening;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class TweenTests
{
    /// <summary>Frames until done, for two seconds at most.</summary>
    static void RunUntil(Func<bool> done)
    {
        Stopwatch clock = Stopwatch.StartNew();
        // The condition is checked before any frame runs, so one that is already true returns
        // without advancing the engine.
        while (!done() && clock.Elapsed.TotalSeconds < 2)
        {
            // Sleeping before each frame makes real time pass, so every frame hands the tweens a
            // nonzero delta.
            Thread.Sleep(5);
            Engine.RunFrame();
        }
    }

    [Fact]
    public void ATweenMovesATransformOverFramesAndCallsOnComplete()
    {
        Transform target = new GameObject("Tweened").transform;
        List<float> xs = new List<float>();
        int completed = 0;
        target.DOLocalMoveX(100, 0.3f).OnComplete(() => completed++);
        Stopwatch clock = Stopwatch.StartNew();
        RunUntil(() =>
        {
            // Sampling happens every check, including the one before the first frame, so xs begins
            // with the starting position 0.
            xs.Add(target.localPosition.x);
            return completed > 0;
        });

        // A 0.3 s tween cannot finish much sooner than 0.3 s of real time; the 0.25 lower bound
        // leaves room for frame timing slack.
        Assert.InRange(clock.Elapsed.TotalSeconds, 0.25, 2);
        Assert.Contains(xs, x => x > 0 && x < 100);
        Assert.Equal(100f, target.localPosition.x);
        Assert.Equal(1, completed);
    }

    [Fact]
    public void EveryEaseEndsExactlyOnItsEndValueAndInsGoSlowerThanOuts()
    {
        Ease[] eases = (Ease[])Enum.GetValues(typeof(Ease));
        float[] values = new float[eases.Length];
        int completed = 0;
        for (int i = 0; i < eases.Length; i++)
        {
            // A C# for loop shares one variable across iterations, so copying i into n gives each
            // lambda its own index.
            int n = i;
            DOTween.To(v => values[n] = v, 0.1f, 0.7f, 0.1f).SetEase(eases[n]).OnComplete(() => completed++);
        }
        RunUntil(() =>
        {
            // Checked every frame while the tweens run, at equal progress an In ease lags Linear
            // and an Out ease leads it. For example, at the halfway point InQuad gives 0.1 + 0.6 ×
            // 0.25 = 0.25, Linear gives 0.4 and OutQuad gives 0.55.
            Assert.True(values[(int)Ease.InQuad] <= values[(int)Ease.Linear] && values[(int)Ease.Linear] <= values[(int)Ease.OutQuad]);
            Assert.True(values[(int)Ease.InCubic] <= values[(int)Ease.InSine] && values[(int)Ease.OutSine] <= values[(int)Ease.OutCubic]);
            return completed == eases.Length;
        });

        // Every ease, including overshooting ones, must land exactly on 0.7 when it completes.
        Assert.All(values, v => Assert.Equal(0.7f, v));
    }

    [Fact]
    public void LoopsRestartFromTheStartAndCompleteOnceAfterTheLast()
    {
        float last = 0;
        int restarts = 0, completed = 0;
        DOTween.To(v =>
        {
            // With a linear ease each loop starts again from 0, so a value below the previous one
            // marks a restart; three loops give two restarts.
            if (v < last) restarts++;
            last = v;
        }, 0, 1, 0.2f).SetEase(Ease.Linear).SetLoops(3).OnComplete(() => completed++);
        RunUntil(() => completed > 0);
        // The extra frames show that a finished tween neither writes again nor completes a second
        // time.
        for (int i = 0; i < 5; i++) Engine.RunFrame();

        Assert.Equal(2, restarts);
        Assert.Equal(1f, last);
        Assert.Equal(1, completed);
    }

    [Fact]
    public void UnscaledTweensPlayAfterTheirDelayWhileTimeStandsStillAndKilledOnesStop()
    {
        float unscaled = 0, scaled = 0, killed = 0;
        bool done = false;
        // At timeScale 0 only tweens set with SetUpdate(true) advance; the finally block restores
        // 1 so later tests are not frozen.
        Time.timeScale = 0;
        try
        {
            DOTween.To(v => unscaled = v, 0, 1, 0.05f).SetUpdate(true).SetDelay(0.3f).OnComplete(() => done = true);
            DOTween.To(v => scaled = v, 0, 1, 0.05f);
            Tween tween = DOTween.To(v => killed = v, 0, 1, 1f).SetUpdate(true).OnComplete(() => killed = -1);
            Engine.RunFrame();
            // The tween is killed after a single frame of its one-second run, so its OnComplete
            // never sets -1 and killed stays below 0.99.
            tween.Kill();
            Engine.RunFrame();
            // After two frames the 0.3 s delay has not elapsed, so the unscaled tween has written
            // nothing yet.
            Assert.Equal(0f, unscaled);
            RunUntil(() => done);
        }
        finally
        {
            Time.timeScale = 1;
        }

        Assert.Equal(1f, unscaled);
        Assert.Equal(0f, scaled);
        Assert.InRange(killed, 0, 0.99f);
    }

    [Fact]
    public void ASequencePlaysItsTweensInTurnAndCallsItsCallbacksInPlace()
    {
        Transform target = new GameObject("Sequenced").transform;
        List<string> log = new List<string>();
        Sequence sequence = DOTween.Sequence();
        sequence.AppendCallback(() => log.Add("start"));
        // The logged position shows y still at 0 when the x move ends, proving the second move
        // waits for the first.
        sequence.Append(target.DOLocalMoveX(10, 0.05f).OnComplete(() => log.Add("x " + target.localPosition.x + ", y " + target.localPosition.y)));
        sequence.AppendCallback(() => log.Add("middle"));
        sequence.Append(target.DOLocalMoveY(20, 0.05f));
        sequence.OnComplete(() => log.Add("end"));
        RunUntil(() => log.Contains("end"));

        Assert.Equal(new[] { "start", "x 10, y 0", "middle", "end" }, log);
        Assert.True(target.localPosition == new Vector3(10, 20, 0));
    }

    [Fact]
    public void LuaStopsTheTweensOfDoTweenToolsByTheirKeysAndFillsSequencesThroughIt()
    {
        RectTransform moved = new GameObject("ToolMoved").AddComponent<RectTransform>(), stopped = new GameObject("ToolStopped").AddComponent<RectTransform>();
        UnityEngine.UI.Image faded = new GameObject("ToolFaded").AddComponent<UnityEngine.UI.Image>();
        using (LuaInterface.LuaState L = LuaTests.NewState())
        {
            object[] started = L.DoString(@"log = {}
                local T, Linear = com.game.TweenTool.DoTweenTools, DG.Tweening.Ease.Linear
                local function add(p) log[#log + 1] = p end
                function stop(stopped, faded) return T.StopTweenForLua(stopped), T.StopTweenForLua(stopped), T.StopTweenForLua(faded) end
                return function(moved, stopped, faded)
                    T.DoLocalMoveXForLua(moved, 100, 0.1, Linear, add, 'moved')
                    T.DoLocalMoveYForLua(stopped, 100, 5, Linear)
                    T.DoFadeForLua(faded, 0, 5, 1, Linear)
                    local seq = T.CreateSequence()
                    T.AppendCallbackToSequenceForLua(seq, add, 'first')
                    T.AppendTweenerToSequenceForLua(seq, T.DoScaleForLua(moved, 2, 0.05, Linear))
                    T.AppendCallbackToSequenceForLua(seq, add, 'scaled')
                    return tostring(seq)
                end");
            Assert.Equal(new object[] { "DG.Tweening.Sequence" }, ((LuaInterface.LuaFunction)started[0]).Call(moved, stopped, faded));
            // The sleep between the two frames lets the 5 s tweens advance slightly before they
            // are stopped, which is why stopped.y ends above 0.01 but far below 100.
            Engine.RunFrame();
            Thread.Sleep(20);
            Engine.RunFrame();
            object[] stops = L.GetFunction("stop").Call(stopped, faded.rectTransform);
            RunUntil(() => (double)L.DoString("return #log")[0] == 3);

            // Stopping the same target twice returns true and then false, so the first call
            // removes its tween; the image's fade is found through its RectTransform.
            Assert.Equal(new object[] { true, false, true }, stops);

            // The 0.05 s sequence finishes before the 0.1 s move, so both of its callbacks precede
            // "moved".
            Assert.Equal(new object[] { "first", "scaled", "moved" }, L.DoString("return log[1], log[2], log[3]"));
            Assert.Equal(new Vector3(100, 0, 0), moved.localPosition);
            Assert.Equal(Vector3.one * 2, moved.localScale);
            Assert.InRange(stopped.localPosition.y, 0.01f, 2);
            Assert.InRange(faded.color.a, 0.9f, 0.999f);
        }
    }
}
