/*
 * Runs vp_TimerForLua from Lua and from C#, plus CTimerManager's update actions and pause, by
 * stepping engine frames with real sleeps or a moved clock so that intervals pass between frames.
 * Each test destroys the GlobalTimer or CTimerManager object it used, then runs a frame so the
 * next test gets a fresh one.
 */
using System.Threading;
using LuaInterface;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class TimerTests
{
    /// <summary>
    /// An empty ITimer whose only use is as the owner key for update actions.
    /// </summary>
    sealed class Owner : ITimer
    {
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // 60 ms of real time passes before each frame, more than the 0.05 s interval below, so
            // each frame is expected to give one tick.
            Thread.Sleep(60);
            Engine.RunFrame();
        }
    }

    [Fact]
    public void ALuaTimerTicksOverFramesAndEndsWithItsCallback()
    {
        using (LuaState L = LuaTests.NewState())
        {
            Engine.RunFrame();
            Engine.RunFrame();
            L.DoString(@"ticks, ended = 0, false
                timer = vp_TimerForLua.New()
                timer:BeginTimer(0, 0.05, function() ticks = ticks + 1 end, function() ended = true end)");
            Frames(4);
            double ticks = (double)L.DoString("return ticks")[0];
            L.DoString("timer:StopTimer()");
            Frames(2);

            // Four frames gave four ticks; after StopTimer, two more frames add none, and the end
            // callback has run.
            Assert.Equal(4.0, ticks);
            Assert.Equal(new object[] { 4.0, true }, L.DoString("return ticks, ended"));
            Assert.Matches(@"^\d\d:\d\d$", (string)L.DoString("return vp_TimerForLua.SystemTimeToString(true, true, false)")[0]);
        }
        Object.Destroy(GlobalTimer.Instance.gameObject);
        Engine.RunFrame();
    }

    [Fact]
    public void ATimerAddedAgainWhileActiveRunsOnWithItsNewActionAndOneRemovedInTheFrameItWasAddedNeverRuns()
    {
        int runs = 0, removedRuns = 0;
        Owner owner = new Owner(), removed = new Owner();
        CTimerManager.Instance.AddUpdateAction(owner, () => runs++);
        Engine.RunFrame();
        CTimerManager.Instance.AddUpdateAction(owner, () => runs += 10);
        CTimerManager.Instance.AddUpdateAction(removed, () => removedRuns++);
        CTimerManager.Instance.RemoveUpdateAction(removed, null);
        Engine.RunFrame();
        Engine.RunFrame();

        // The first frame runs the first action once. Adding the same owner again swaps in the +10
        // action, which runs on the next two frames: 1 + 10 + 10 = 21, with one update action
        // left.
        Assert.Equal(21, runs);
        Assert.Equal(0, removedRuns);
        Assert.Equal(1, CTimerManager.Instance.countUpdate);
        Object.Destroy(CTimerManager.Instance.gameObject);
        Engine.RunFrame();
    }

    [Fact]
    public void ATimerWithALongDelayFiresOnceAtTheDelayAndThenOnceAnInterval()
    {
        int fires = 0;
        vp_TimerForLua timer = new vp_TimerForLua();
        Engine.RunFrame();
        Engine.RunFrame();
        timer.BeginTimerForCsharp(1f, 0.1f, () => fires++);
        Engine.AdvanceClock(1.05f);
        Engine.RunFrame();
        for (int i = 0; i < 3; i++) Engine.RunFrame();
        // After the first fire at 1.05 s, three frames without moving the clock add nothing.
        Assert.Equal(1, fires);
        Engine.AdvanceClock(0.1f);
        Engine.RunFrame();
        timer.StopTimer();

        Assert.Equal(2, fires);
        Object.Destroy(GlobalTimer.Instance.gameObject);
        Engine.RunFrame();
    }

    [Fact]
    public void PauseStopsGameTimeUntilItsDurationHasPassed()
    {
        Engine.RunFrame();
        CTimerManager.Instance.SetPause(0.2f);
        float pausedScale = Time.timeScale;
        Engine.RunFrame();
        bool paused = CTimerManager.Instance.isPause;
        float pausedDelta = Time.deltaTime;
        Thread.Sleep(250);
        Engine.RunFrame();

        Assert.True(paused);
        // SetPause sets timeScale to 0 at once, and the next frame's deltaTime is 0; after 250 ms
        // the 0.2 s pause has ended and the scale is back to 1.
        Assert.Equal(0f, pausedScale);
        Assert.Equal(0f, pausedDelta);
        Assert.False(CTimerManager.Instance.isPause);
        Assert.Equal(1f, Time.timeScale);
        Object.Destroy(CTimerManager.Instance.gameObject);
        Engine.RunFrame();
    }
}
