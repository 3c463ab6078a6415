/*
 * Drives Lua or C# callbacks from a per-frame late-update hook on GlobalTimer, in three modes: a
 * one-shot delay, a fixed beat, and a delayed repeating timer with an end callback. Each Begin
 * method stores its callbacks and timing values in the shared fields, then registers one private
 * handler that receives the frame delta. That handler accumulates time and fires the callbacks
 * once their thresholds are reached. StopTimer unregisters every handler, resets the timing
 * fields, invokes any end callbacks and clears all references; the one-shot mode calls it itself
 * after firing.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using LuaInterface;
using GameBase;


public class vp_TimerForLua
{

	public delegate void CALL_BACK();

	/// <summary>
	/// Time accumulated since the last firing; a firing subtracts the period rather than zeroing,
	/// so overshoot carries into the next period.
	/// </summary>
	private float m_timeIndex;

	private float m_interval;

	/// <summary>
	/// Counts down in delay mode; in OnUpdate it is the minimum accumulated time before the first
	/// firing, and it is zeroed after that.
	/// </summary>
	private float m_delayTime;

	private LuaFunction m_timeCallBack = null;

	private LuaFunction m_timerEndCallBack = null;

	private CALL_BACK m_timeCallBackForCsharp = null;

	private CALL_BACK m_timerEndCallBackForCsharp = null;


	public vp_TimerForLua()
	{
	}

	/**
	 * 延迟调用函数
	 * 
	 * @param delay  延迟时间
	 * @param CallBack 回调函数
	 */
	public void BeginTimerDelay(float delay, LuaFunction CallBack = null)
	{
		m_timeCallBack = CallBack;
		m_delayTime = delay;
		GlobalTimer.Instance.AddLateUpdateAction(UpdatePure);
	}

	/**
	 * 以规定的时间间隔反复调用目标方法
	 * 
	 * @param interval  间隔时间
	 * @param CallBack 回调秒的方法
	 */
	public void BeginTimerBeat(float interval, LuaFunction CallBack = null)
	{
		m_timeIndex = 0;
		m_timeCallBack = CallBack;
		m_interval = interval;
		GlobalTimer.Instance.AddLateUpdateAction(UpdateBeat);
	}

	/**
     * 以规定的时间间隔反复调用目标方法
     * 
     * @param delay 第一次执行延迟时间
     * @param interval  间隔时间
     * @param timerCallBack 回调秒的方法
     * @param timerEndCallBack  结束时回调用方法
     */
	public void BeginTimer(float delay, float interval, LuaFunction timerCallBack = null, LuaFunction timerEndCallBack = null)
	{
		m_timeCallBack = timerCallBack;
		m_timerEndCallBack = timerEndCallBack;
		m_timeIndex = 0;
		m_delayTime = delay;
		// An interval within 0.00001 of zero becomes 0, so OnUpdate fires every frame once the
		// delay has passed; any other interval is raised to at least the current frame time, e.g.
		// 0.01 at 60 fps becomes about 0.0167.
		if (interval >= -0.00001 && interval <= 0.00001)
		{
			m_interval = 0;
		}
		else
		{
			m_interval  = interval;
			if( m_interval <= Time.deltaTime )
			{
				m_interval = Time.deltaTime;
			}
		}
		GlobalTimer.Instance.AddLateUpdateAction(OnUpdate);
	}

	public void BeginTimerForCsharp(float delay, float interval, CALL_BACK timerCallBack = null, CALL_BACK timerEndCallBack = null)
	{
		m_timeCallBackForCsharp = timerCallBack;
		m_timerEndCallBackForCsharp = timerEndCallBack;
		m_timeIndex = 0;
		m_delayTime = delay;
		if (interval >= -0.00001f && interval <= 0.00001f)
		{
			m_interval = 0;
		}
		else
		{
			m_interval = interval;
			if (m_interval <= Time.deltaTime)
			{
				m_interval = Time.deltaTime;
			}
		}
		GlobalTimer.Instance.AddLateUpdateAction(OnUpdate);
	}

	/**
     * 停止计时
     * 
     */
	public void StopTimer()
	{
        // All three handlers are removed because any mode may be running; the end callbacks sit in
        // the try so a throwing callback is logged and the references are still cleared.
        GlobalTimer.Instance.RemoveLateUpdateAction(OnUpdate);
		GlobalTimer.Instance.RemoveLateUpdateAction(UpdatePure);
        GlobalTimer.Instance.RemoveLateUpdateAction(UpdateBeat);
        m_timeIndex = 0;
		m_interval = 0;
		m_delayTime = 0;
        
		try
		{
			if (m_timerEndCallBack != null)
            {
				m_timerEndCallBack.Call();
			}
            if (null != m_timerEndCallBackForCsharp)
            {
                m_timerEndCallBackForCsharp();
            }
		}
		catch (Exception e)
        {
            GameLogManager.Instance.LogError("Custom_Log_Default", e);
		}
        

        m_timeCallBack = null;
		m_timerEndCallBack = null;
        m_timeCallBackForCsharp = null;
        m_timerEndCallBackForCsharp = null;
        
	}

	private void UpdatePure(float dt)
	{
		m_delayTime -= dt;
		if (m_delayTime <= 0)
		{
			if (m_timeCallBack != null)
			{
				m_timeCallBack.Call();
				// Cleared before StopTimer so the delay callback runs only once.
				m_timeCallBack = null;
			}
			StopTimer();
            GlobalTimer.Instance.RemoveLateUpdateAction(UpdatePure);
		}

		return;
	}

	private void UpdateBeat(float dt)
	{
		m_timeIndex += dt;
		// At most one firing per frame: if several intervals pass in one long frame, the remainder
		// stays in m_timeIndex and is worked off on later frames.
		if (m_timeIndex >= m_interval)
		{
			if (m_timeCallBack != null)
			{
				m_timeCallBack.Call();
			}
			m_timeIndex -= m_interval;
		}
	}

	private void OnUpdate(float dt)
	{
        m_timeIndex += dt;
		// With delay 2 and interval 0.5, the first call waits until 2 s have accumulated and
		// subtracts 2; delay is then 0, so later calls come every 0.5 s.
		if (m_timeIndex >= m_interval && m_timeIndex >= m_delayTime)
		{
			m_timeIndex -= Mathf.Max(m_interval, m_delayTime);
			m_delayTime = 0;
			if (m_timeCallBack != null)
			{
				m_timeCallBack.Call();
			}

            if (null != m_timeCallBackForCsharp)
            {
                m_timeCallBackForCsharp();
            }
		}
	}

	/**
	 * 获取系统时间 并转换为需要显示的格式
	 */
	public static string SystemTimeToString(bool showHours, bool showMinutes, bool showSeconds)
	{
		// Forwards to vp_TimeUtility with its three remaining flags set to false.
		return vp_TimeUtility.SystemTimeToString(showHours, showMinutes, showSeconds,false,false,false);
	}


    

	#region // tracking

	/// <summary>
	/// Calls to these methods are removed at compile time unless TIMER_TRACKING is defined.
	/// </summary>
	[Conditional("TIMER_TRACKING")]
	void TrackingState(bool value)
	{
	}
	[Conditional("TIMER_TRACKING")]
	public static void DumpAliveTimer()
	{
	}
	#endregion
}
