using System;
using UnityEngine;
using System.Collections;

/// <summary>
/// One debug page. OnStart is a coroutine for setup, OnUpdate runs every frame, and the callbacks
/// supply what the page draws.
/// </summary>
interface IDebugMenu
{
    /// <summary>
    /// page name
    /// </summary>
    /// <returns></returns>
    string GetPageName();

    /// <summary>
    /// 每个page draw的内容通过callback传入
    /// </summary>
    /// <returns></returns>
    Action<bool> GetDrawMenuCB();

    /// <summary>
    /// 每个page draw的内容通过callback传入
    /// </summary>
    /// <returns></returns>
    Func<string> GetDrawInfoCB();

    /// <summary>
    /// default ShowInfo
    /// </summary>
    /// <returns></returns>
    bool IsShowInfoByDefalut();

    /// <summary>
    /// call per frame
    /// </summary>
    void OnUpdate();

    /// <summary>
    /// IEnumerator
    /// </summary>
    /// <returns></returns>
    IEnumerator OnStart();
}
