/*
 * Keeps one shared instance, created on first access, that holds the chosen server address, the
 * account and the downloaded server list text. InitServerlistLoader must run before
 * StartDownloadServerlist or CloseServerListLoader, because both use the loader it attaches. A
 * finished download is stored and forwarded to Lua, and a login reset event clears all four
 * values.
 */
using UnityEngine;
using LuaInterface;
using GameEvent;

/// <summary>
/// 服务器列表管理器
/// 从网上下载服务器列表
/// </summary>
public class ServerListManager
{
    public string selectIp;

    public int selectPort;

    public string account;
    public string serverListStr{ get;private set; }

    public ServerListManager()
    {
        // Registered once, since the constructor runs only on the first Instance access.
        CSharpDispatcher.AddEventListener(CSharpEvent.LOGIN_RESET_LOGIN, Clear);
    }

    /** 单例 */
    private static ServerListManager _instance;
    public static ServerListManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ServerListManager();
            }
            return _instance;
        }
    }

    void Clear()
    {
        selectIp = null;
        selectPort = 0;
        account = null;
        serverListStr = null;
    }

    [NoToLua]
    public void InitServerlistLoader(GameObject root)
    {
        // Repeat calls keep the first loader and its callback and ignore the new root.
        if (_serverlistLoader == null)
        {
            _serverlistLoader = root.AddComponent<ServerListLoader>();
            _serverlistLoader.FinishLoadServerList = OnFinishLoadServerList;
        }
    }

    ServerListLoader _serverlistLoader;
    public void StartDownloadServerlist()
    {
        // Downloads only when no login platform is used or the SDK login has completed; otherwise
        // nothing happens.
        if (!SDK.loginPlatform || SDK.isLogin)
        {
            _serverlistLoader.StartDownLoad();
        }
    }

    [NoToLua]
    public void CloseServerListLoader()
    {
        _serverlistLoader.enabled = false;
    }

    public void OnFinishLoadServerList(string text)
    {
        serverListStr = text;
        CSharpDispatcher.DispatchToLua(CSharpEvent.SERVER_LIST_DOWNLOAD_FINISH, text, null, null);
    }

    public void PostManualSelectServer(string uid, int recommend, int select) 
    {
        string url = GameDefine.PostManualSelectServerUrl;
        if (!string.IsNullOrEmpty(url))
        {
            long time = TimeUtil.GetTimeStamp();
            string fullUrl = string.Format("{0}?uid={1}&recommend={2}&select={3}&time={4}", url, uid, recommend, select, time);
            Debug.Log("PostManualSelectServer:" + fullUrl);
            // Creating the WWW starts the GET request; its response is not read.
            WWW www = new WWW(fullUrl);
        }
    }
}
