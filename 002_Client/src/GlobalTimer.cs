/*
 * Runs registered callbacks on Unity's Update and LateUpdate, so other code can tick without its
 * own MonoBehaviour. Update calls the scaled-time list and then the unscaled one. LateUpdate calls
 * its own list after every Update of the frame. Each Add skips a delegate that is already
 * registered, and each Remove drops it.
 */
using System;
using System.Collections.Generic;
using GameBase.SingletonExt;
using UnityEngine;
/// <summary>
/// 根据 Unity3D 的生命周期事件所触发的事件
/// </summary>

public class GlobalTimer : SingletonMonoBehaviour<GlobalTimer>
{

    #region 管理FixedUpdate

    public static int FIXED_UPDATE_FRAME = 30;//修改后需要修改配置表所有配置：RecodePosTime配置

    #endregion
    public delegate void UPDATE(float dt);

    List<UPDATE> _updateList = new List<UPDATE>();
    List<UPDATE> _lateUpdateList = new List<UPDATE>();
    List<UPDATE> _unscaleUpdateList = new List<UPDATE>();

    #region Override Function
    // Update is called once per frame
    void Update()
    {
        // Count is read on every pass, so an action added during the loop runs in the same frame.
        // Each call has its own try, so an exception is logged and the remaining actions still
        // run.
        for (int i = 0; i < _updateList.Count; ++i)
        {
            try
            {
                _updateList[i](Time.deltaTime);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        for (int i = 0; i < _unscaleUpdateList.Count; ++i)
        {
            try
            {
                // Time.unscaledDeltaTime ignores Time.timeScale, so these actions keep ticking
                // while timeScale is 0.
                _unscaleUpdateList[i](Time.unscaledDeltaTime);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }
    }

    void LateUpdate()
    {
        for (int i = 0; i < _lateUpdateList.Count; ++i)
        {
            try
            {
                _lateUpdateList[i](Time.deltaTime);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }

        }
    }
    #endregion
    // Update=========================================
    public void AddUpdateAction(UPDATE updateAction)
    {
        // Delegates are equal when they share target and method, so registering the same method
        // twice adds it only once.
        if (!_updateList.Contains(updateAction))
        {
            _updateList.Add(updateAction);
        }
    }

    public void RemoveUpdateAction(UPDATE updateAction)
    {
        if (_updateList.Contains(updateAction))
        {
            _updateList.Remove(updateAction);
        }
    }

    // LateUpdate ====================================
    public void AddLateUpdateAction(UPDATE lateUpdateAction)
    {
        if (!_lateUpdateList.Contains(lateUpdateAction))
        {
            _lateUpdateList.Add(lateUpdateAction);
        }
    }

    public void RemoveLateUpdateAction(UPDATE lateUpdateAction)
    {
        if (_lateUpdateList.Contains(lateUpdateAction))
        {
            _lateUpdateList.Remove(lateUpdateAction);
        }
    }

    // Unscale time update ====================================
    public void AddUnscaleUpdateAction(UPDATE unscaleUpdateAction)
    {
        if (!_unscaleUpdateList.Contains(unscaleUpdateAction))
        {
            _unscaleUpdateList.Add(unscaleUpdateAction);
        }
    }

    public void RemoveUnscaleUpdateAction(UPDATE unscaleUpdateAction)
    {
        if (_unscaleUpdateList.Contains(unscaleUpdateAction))
        {
            _unscaleUpdateList.Remove(unscaleUpdateAction);
        }
    }
}
