/*
 * Runs per-object callbacks in Unity's FixedUpdate, Update and LateUpdate phases, and drives a
 * timed global time scale or pause. Each phase has three collections: an active dictionary keyed
 * by ITimer, a pending-add dictionary and a pending-remove list. The Add/Remove*Action methods
 * only touch the pending collections. Each phase applies removals, then additions, before
 * enumerating, and applies removals again afterwards, so callbacks can register or unregister
 * timers without changing the dictionary being enumerated. Update also counts down the scale set
 * by SetTimeScale or SetPause and calls ResetTimeScale when the countdown runs out.
 */
using System;
using System.Collections.Generic;
using GameBase.SingletonExt;
using UnityEngine;

public sealed class CTimerManager : SingletonMonoBehaviour<CTimerManager>
{
    #region Fields

    /// <summary>
    /// Records the last requested scale; the timeScale property reads Unity's own value, not this
    /// field.
    /// </summary>
    private float _TimeScale = 1f;
    /// <summary>
    /// Remaining duration of the current scale or pause; a value above zero means one is active,
    /// which isTimeScale reports.
    /// </summary>
    private float _TimeScaleTick;
    /// <summary>
    /// Chooses whether the countdown subtracts scaled or unscaled frame time.
    /// </summary>
    private bool _TimeScaleScaledTick;
    /// <summary>
    /// While true, only calls passing isForce can replace the current scale or pause.
    /// </summary>
    private bool _TimeScaleForced;
    private bool _IsPause = false;

    /// <summary>
    /// Active callbacks per phase, one action per timer, enumerated on every tick of that phase.
    /// </summary>
    private Dictionary<ITimer, Action> _OnUpdate = new Dictionary<ITimer, Action>();
    private Dictionary<ITimer, Action> _OnLateUpdate = new Dictionary<ITimer, Action>();
    private Dictionary<ITimer, Action> _OnFixedUpdate = new Dictionary<ITimer, Action>();

    /// <summary>
    /// Registrations made since the last tick of each phase. They are merged into the active
    /// dictionaries at the start of that phase's next tick, so a timer added from inside a callback
    /// first runs on the following tick.
    /// </summary>
    private Dictionary<ITimer, Action> _OnUpdateAddDict = new Dictionary<ITimer, Action>();
    private Dictionary<ITimer, Action> _OnLateUpdateAddDict = new Dictionary<ITimer, Action>();
    private Dictionary<ITimer, Action> _OnFixedUpdateAddDict = new Dictionary<ITimer, Action>();

    /// <summary>
    /// Timers queued for removal from the active dictionaries; applied both before and after
    /// enumeration.
    /// </summary>
    private List<ITimer> _OnUpdateRemoveList = new List<ITimer>();
    private List<ITimer> _OnLateUpdateRemoveList = new List<ITimer>();
    private List<ITimer> _OnFixedUpdateRemoveList = new List<ITimer>();

	#endregion

    #region Properties

    public bool isTimeScale
    {
        get { return _TimeScaleTick > 0f; }
    }

	public float timeScale
	{
		get { return UnityEngine.Time.timeScale; }
	}

    public float timeScaleTick
    {
        get { return _TimeScaleTick; }
    }

    public bool timeScaleScaledTick
    {
        get { return _TimeScaleScaledTick; }
    }

    public bool timeScaleForced
    {
        get { return _TimeScaleForced; }
    }

	public float time
	{
		get { return UnityEngine.Time.time; }
	}

	public float deltaTime
	{
		get { return UnityEngine.Time.deltaTime; }
	}

	public float unscaledDeltaTime
	{
		get { return UnityEngine.Time.unscaledDeltaTime; }
	}

	public float fixedTime
	{
		get { return UnityEngine.Time.fixedTime; }
	}

	public float fixedDeltaTime
	{
		get { return UnityEngine.Time.fixedDeltaTime; }
	}

	public float realtimeSinceStartup
	{
		get { return UnityEngine.Time.realtimeSinceStartup; }
	}

	public float captureFramerate
	{
		get { return UnityEngine.Time.captureFramerate; }
	}

	public float timeSinceLevelLoad
	{
		get { return UnityEngine.Time.timeSinceLevelLoad; }
	}

	/// <summary>
	/// Unity's integer frame count, returned as a float.
	/// </summary>
	public float frameCount
	{
		get { return UnityEngine.Time.frameCount; }
	}

    /// <summary>
    /// Counts include pending additions, so a phase whose only timers are still pending still runs
    /// and merges them; queued removals are not subtracted.
    /// </summary>
    public int countUpdate
    {
        get { return (_OnUpdate == null) ? 0 : _OnUpdate.Count + _OnUpdateAddDict.Count; }
    }

    public int countFixedUpdate
    {
        get { return (_OnFixedUpdate == null) ? 0 : _OnFixedUpdate.Count + _OnFixedUpdateAddDict.Count; }
    }

    public int countLateUpdate
    {
        get { return (_OnLateUpdate == null) ? 0 : _OnLateUpdate.Count + _OnLateUpdateAddDict.Count; }
    }

    public bool isPause
    {
        get { return _IsPause; }
    }
    
	#endregion

    #region Methods

    /// <summary>
    /// Unity may call FixedUpdate zero or several times per rendered frame, so these callbacks run
    /// at the physics rate rather than once per frame.
    /// </summary>
    public void FixedUpdate()
    {
        if (countFixedUpdate > 0)
        {
            Remove(_OnFixedUpdate, _OnFixedUpdateRemoveList);
            Add(_OnFixedUpdate, _OnFixedUpdateAddDict);

            Dictionary<ITimer, Action>.Enumerator enumerator = _OnFixedUpdate.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // An exception from one callback is logged and the loop moves on, so one failing
                // timer does not stop the others in this tick.
                try
                {
                    enumerator.Current.Value();
                }
                catch (System.Exception e)
                {
                    GameLogManager.Instance.LogError("Custom_Log_Default", e);
                }
            }
            // Applies removals requested by the callbacks just run, so the counts are accurate
            // before the next tick.
            Remove(_OnFixedUpdate, _OnFixedUpdateRemoveList);
        }
    }

    private void Update()
    {
        // The countdown runs before the callbacks, so on the frame it expires the Update callbacks
        // already see timeScale back at 1.
        TimeScaleUpdate();
        if (countUpdate > 0)
        {
            // Removal comes before addition. A timer removed and then re-added in the same frame
            // ends up active with the new action. A timer added and then removed was already
            // dropped from the pending dictionary by RemoveUpdateAction.
            Remove(_OnUpdate, _OnUpdateRemoveList);
            Add(_OnUpdate, _OnUpdateAddDict);

            Dictionary<ITimer, Action>.Enumerator enumerator = _OnUpdate.GetEnumerator();
            while (enumerator.MoveNext())
            {
                try
                {
                    enumerator.Current.Value();
                }
                catch (System.Exception e)
                {
                    GameLogManager.Instance.LogError("Custom_Log_Default", e);
                }
            }
            Remove(_OnUpdate, _OnUpdateRemoveList);
        }
    }

    public void LateUpdate()
    {
        if (countLateUpdate > 0)
        {
            Remove(_OnLateUpdate, _OnLateUpdateRemoveList);
            Add(_OnLateUpdate, _OnLateUpdateAddDict);

            Dictionary<ITimer, Action>.Enumerator enumerator = _OnLateUpdate.GetEnumerator();
            while (enumerator.MoveNext())
            {
                try
                {
                    enumerator.Current.Value();
                }
                catch (System.Exception e)
                {
                    GameLogManager.Instance.LogError("Custom_Log_Default", e);
                }
            }
            Remove(_OnLateUpdate, _OnLateUpdateRemoveList);
        }
    }

    private void Add(Dictionary<ITimer, Action> dict, Dictionary<ITimer, Action> addDict)
    {
        if (addDict.Count > 0)
        {
            Dictionary<ITimer, Action>.Enumerator enumerator = addDict.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // Indexer assignment rather than Add, so a pending entry for a timer that is
                // already active replaces its action instead of throwing.
                dict[enumerator.Current.Key] = enumerator.Current.Value;
            }
            addDict.Clear();
        }
    }

    private void Remove(Dictionary<ITimer, Action> dict, List<ITimer> removeList)
    {
        if (removeList.Count > 0)
        {
            for (int i = 0; i < removeList.Count; i++)
            {
                dict.Remove(removeList[i]);
            }
            removeList.Clear();
        }
    }

    #region TimeScale

    private void TimeScaleUpdate()
    {
        if (_TimeScaleTick > 0f)
        {
            // Example: SetTimeScale(0.5f, 2f, true) subtracts the halved deltaTime each frame, so
            // it lasts about 4 real seconds; with scaledTick false it lasts about 2 real seconds.
            _TimeScaleTick -= (_TimeScaleScaledTick ? UnityEngine.Time.deltaTime : UnityEngine.Time.unscaledDeltaTime);
            if (_TimeScaleTick <= 0f)
            {
                ResetTimeScale();
            }
        }
    }

	/// <summary>
	/// Ignores a scale outside (0, 1] or a non-positive duration. A new non-forced call replaces an
	/// earlier non-forced one and restarts its countdown.
	/// </summary>
	public void SetTimeScale(float scale, float duration, bool scaledTick = false, bool isForce = false)
	{
        if (scale <= 0f || scale > 1.0f || duration <= 0f)
        {
            return;
        }

		if (!_TimeScaleForced || isForce)
		{
			_TimeScale = scale;
			_TimeScaleTick = duration;
			_TimeScaleScaledTick = scaledTick;
			_TimeScaleForced = isForce;

			UnityEngine.Time.timeScale = scale;
		}
	}

	/// <summary>
	/// Sets Unity's timeScale to 0 for duration seconds. The countdown is forced onto unscaled time
	/// because deltaTime is zero while paused, so a scaled countdown would never finish.
	/// </summary>
	public void SetPause(float duration, bool isForce = false)
	{
		if (duration <= 0f)
		{
			return;
		}
		if (!_TimeScaleForced || isForce)
		{

            _TimeScale = 1;
			_IsPause = true;
			_TimeScaleTick = duration;
			_TimeScaleScaledTick = false;
			_TimeScaleForced = isForce;

			UnityEngine.Time.timeScale = 0;
		}
	}

	/// <summary>
	/// Also clears the forced flag, so any caller may set a new scale afterwards;
	/// _TimeScaleScaledTick is left as it was and is overwritten by the next set.
	/// </summary>
	public void ResetTimeScale()
	{
		_IsPause = false;
		_TimeScale = 1f;
		_TimeScaleTick = 0f;
		_TimeScaleForced = false;

        UnityEngine.Time.timeScale = 1;
	}

	#endregion

    #region AddAction/RemoveAction

    /// <summary>
    /// A second add for a timer that is still pending is ignored and keeps the first action. An add
    /// for a timer that is already active is queued and replaces its action on the next Update.
    /// </summary>
    public void AddUpdateAction(ITimer timer, Action action)
    {
        if (_OnUpdateAddDict.ContainsKey(timer) == true)
        {
            return;
        }
        _OnUpdateAddDict.Add(timer, action);
    }

	public void AddLateUpdateAction(ITimer timer, Action action)
    {
        if (_OnLateUpdateAddDict.ContainsKey(timer) == true)
        {
            return;
        }
        _OnLateUpdateAddDict.Add(timer, action);
    }

    public void AddFixedUpdateAction(ITimer timer, Action action)
    {
        if (_OnFixedUpdateAddDict.ContainsKey(timer) == true)
        {
            return;
        }
        _OnFixedUpdateAddDict.Add(timer, action);
    }

	/// <summary>
	/// A pending add is dropped immediately. An active timer is only queued, so when this is called
	/// from inside a callback the timer may still run once more in the current tick before the
	/// queue is applied.
	/// </summary>
	public void RemoveUpdateAction(ITimer timer, Action action)
    {
        _OnUpdateAddDict.Remove(timer);
        if (_OnUpdate.ContainsKey(timer) == true)
        {
            _OnUpdateRemoveList.Add(timer);
        }
    }

	public void RemoveLateUpdateAction(ITimer timer, Action action)
    {
        _OnLateUpdateAddDict.Remove(timer);
        if (_OnLateUpdate.ContainsKey(timer) == true)
        {
            _OnLateUpdateRemoveList.Add(timer);
        }
    }

	public void RemoveFixedUpdateAction(ITimer timer, Action action)
    {
        _OnFixedUpdateAddDict.Remove(timer);
        if (_OnFixedUpdate.ContainsKey(timer) == true)
        {
            _OnFixedUpdateRemoveList.Add(timer);
        }
    }

	#endregion

	#endregion
}
