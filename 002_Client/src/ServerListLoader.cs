/*
 * Downloads the server list text with WWW from one of the semicolon-separated URLs in
 * GameDefine.ServerListUrl and passes it to FinishLoadServerList. StartDownLoad begins at the
 * first URL and is ignored until Reset ends the current cycle. Update acts as a watchdog and
 * performs the retries. A failed or stalled request is retried on the same URL until three
 * attempts are used; then, if no list is cached, an alert offers to try the next URL or exit. Only
 * the first URL gets signed account parameters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameBase.LogExt;
using System;
using System.Security.Cryptography;
using System.Text;

///<summary>
/// 下载服务器列表
///</summary>
public class ServerListLoader : MonoBehaviour
{
    enum LoadState
    {
        None,
        DownLoading,
        Finish,
        Error,
    }

    //缓存一个下载列表
    WWW _wwwServerList;
    public System.Action<string> FinishLoadServerList;
    LoadState _state = LoadState.None;

    //超时时间
    float _passTime = 0f;
    //尝试次数
    int _loadTimes = 1;
    /// <summary>
    /// _isTry defers a retry to the next Update. DisPoseServerListWWW calls StopAllCoroutines right
    /// after an error is reported, which would also stop a retry coroutine started at that point.
    /// </summary>
    bool _isTry = false;
    /// <summary>
    /// Blocks StartDownLoad while a cycle is running; Reset turns it back on.
    /// </summary>
    bool _canLoad = true;

    string[] _serverListArr;
    string _serverListUrl;
    int _switchIndex;
    readonly int MaxLoadTimes = 3;

    void Reset()
    {
        _passTime = 0f;
        _loadTimes = 1;
        _isTry = false;
        _canLoad = true;
    }

    void Awake()
    {
        InitServerList();
    }

    void Update()
    {
        if (_isTry)
        {
            _isTry = false;
            RetryDownload();
        }

        //超时判断
        if (_wwwServerList != null)
        {
            // _passTime counts time since the request began. An unfinished request is aborted
            // after 30 s, or after 10 s if its progress is still at most 0.1.
            if (!_wwwServerList.isDone && (_passTime >= 30f || (_passTime >= 10f && _wwwServerList.progress <= 0.1f)))
            {
                DisPoseServerListWWW();
                DownServerListError("获取服务器列表超时！");
            }
            else
            {
                _passTime += Time.deltaTime;
            }
        }
    }

    public void InitServerList()
    {
        string serverListUrl = GameDefine.ServerListUrl;
        _serverListArr = serverListUrl.Split(';');
    }

    public void StartDownLoad()
    {
        if (_canLoad)
        {
            _state = LoadState.DownLoading;
            _canLoad = false;
            _switchIndex = 0;
            _serverListUrl = _serverListArr[_switchIndex];
            StartCoroutine(WWWDownLoad(_serverListUrl));
        }
    }

    void RetryDownload()
    {
        _passTime = 0f;
        _loadTimes++;
        StartCoroutine(WWWDownLoad(_serverListUrl));
    }

    void SwitchDownload(object obj = null)
    {
        _switchIndex++;
        // Wraps around: with 3 URLs, index 2 goes back to 0, which again gets the signed query.
        _switchIndex = _switchIndex >= _serverListArr.Length ? 0 : _switchIndex;
        _serverListUrl = _serverListArr[_switchIndex];
        StartCoroutine(WWWDownLoad(_serverListUrl));
    }

    string WrapFullUrl(string url)
    {
        string fullUrl = string.Empty;
        if (_switchIndex == 0)
        {
            string userId = string.Empty;
            string openId = string.Empty;
            if (SDK.loginPlatform)
            {
                userId = SDK.Instance.uid;
                openId = SDK.Instance.channelUid;
            }
            else
            {
                userId = ServerListManager.Instance.account;
            }

            long timestamp = TimeUtil.GetTimeStamp();
            // sign is the MD5 hex of the user id, channel id and timestamp joined with a fixed
            // suffix. The query repeats the two ids escaped and the timestamp as a plain number.
            string sign = StrToMD5(userId + openId + timestamp + "YOUR_SIGN_KEY");
            fullUrl = string.Format("{0}?account={1}&channel={2}&time={3}&sign={4}", url, Uri.EscapeDataString(userId ?? ""), Uri.EscapeDataString(openId ?? ""), timestamp, sign);
        }
        else
        {
            fullUrl = url;
        }

        Log.Debug("服务器列表IP:" + fullUrl);
        return fullUrl;
    }

    IEnumerator WWWDownLoad(string url)
    {
        url = WrapFullUrl(url);
        Log.Debug(string.Format("尝试下载服务器列表：第{0}次", _loadTimes));
        _wwwServerList = new WWW(url);

        yield return _wwwServerList;

        // A response counts only if it has no error, is non-empty and contains "zone_list".
        if (_wwwServerList.error != null || string.IsNullOrEmpty(_wwwServerList.text) || !_wwwServerList.text.Contains("zone_list"))
        {
            Log.Debug("下载服务器列表出错！");
            // The error is reported before disposal, and disposal stops this coroutine as well.
            DownServerListError(_wwwServerList.error);
            DisPoseServerListWWW();
            yield break;
        }

        LoadServerListComplete();
        DisPoseServerListWWW();
        Reset();

        yield return null;
    }

    void LoadServerListComplete()
    {
        Log.Debug("服务器列表获取成功！");

        try
        {
            _state = LoadState.Finish;
            // Any exception here, a null FinishLoadServerList included, disposes the request,
            // shows the parse-error alert and is rethrown.
            FinishLoadServerList(_wwwServerList.text);
        }
        catch (Exception)
        {
            Log.Debug("服务器列表解析出错！");
            DisPoseServerListWWW();
            ServerListAnalyseErrorCallBack();
            throw;
        }
    }

    void DownServerListError(string error = null)
    {
        if (!string.IsNullOrEmpty(error))
        {
            Log.Error(error);
        }

        _state = LoadState.Error;
        // _loadTimes starts at 1 and each retry increments it, so attempts 1, 2 and 3 run before
        // giving up.
        if (_loadTimes < MaxLoadTimes)
        {
            _isTry = true;
        }
        else
        {
            // Reset lets StartDownLoad run again. The alert appears only when no list string is
            // cached.
            Reset();
            if (string.IsNullOrEmpty(ServerListManager.Instance.serverListStr))
            {
                Alert.Show("服务器列表获取失败，请检查网络设置！", SwitchDownload, ExitApp, null, null, "重新获取", "退出游戏");
            }
        }
    }

    void ServerListAnalyseErrorCallBack()
    {
        _state = LoadState.Error;
        Reset();

        if (string.IsNullOrEmpty(ServerListManager.Instance.serverListStr))
        {
            Alert.Show("无法获得服务器列表，请检查网络设置！", SwitchDownload, ExitApp, null, null, "重新获取", "退出游戏");
        }
    }

    void DisPoseServerListWWW()
    {
        if (_wwwServerList != null)
        {
            // Also stops the download coroutine that is waiting on this request.
            StopAllCoroutines();
            _passTime = 0f;

            _wwwServerList.Dispose();
            _wwwServerList = null;
        }
    }

    void ExitApp(object obj)
    {
        LuaExtendLib.ExitApp();
    }

    public string StrToMD5(string str)
    {
        byte[] data = System.Text.Encoding.UTF8.GetBytes(str);
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] OutBytes = md5.ComputeHash(data);

        StringBuilder OutString = new StringBuilder();
        for (int i = 0; i < OutBytes.Length; i++)
        {
            OutString.Append(OutBytes[i].ToString("x2"));
        }

        // Produces 32 lowercase hex characters for MD5's 16 bytes.
        return OutString.ToString().ToLower();
    }

    public float GetProgress()
    {
        // Progress is 0 except while a request is downloading, or 1 after success.
        switch (_state)
        {
            case LoadState.DownLoading:
                return _wwwServerList == null ? 0f : _wwwServerList.progress;
            case LoadState.Finish:
                return 1f;
            case LoadState.Error:
                return 0f;
            default:
                return 0f;
        }
    }
}
