/*
 * Drives the main game-server connection through NetAppLayer with Disconnect, Connecting and
 * Listening states stepped by Update, and mirrors whether it is in Listening into
 * LoginManager.isConnectSuccess. EnterGame starts a fresh attempt, and ConnectCallback records
 * whether a failure may be retried. In Disconnect, retries run four seconds apart up to three
 * times, after which an alert offers to reconnect or return to login. A separate timer raises the
 * same alert when the device reports no internet for three seconds, and ResetLogin tears
 * everything down and shows the login panel.
 */
using GameBase.LogExt;
using GameBase.SingletonExt;
using GameEvent;
using UnityEngine;
using Client;
using com.game.uiBase;

public class LoginControl : SingletonMonoBehaviour<LoginControl>
{
    private LoginManager _loginManager;
    private float _startConnectTime;
    private readonly int SOCKET_CONNECT_TIME_OUT = 6;
    private bool _canReconnect=true;
    private readonly int MAX_AUTO_CONNECT_TIMES = 3;
    private  readonly float AUTO_CONNECT_INTERVAL = 4f;
    private float _startAutoConnectTime;
    private bool _isAutoConnect = false;
    private int _autoConnectCount;

    private enum ConnectState
    {
        Disconnect,
        Connecting,
        Listening,
    }

    private ConnectState _curConnectState = ConnectState.Disconnect;
    /// <summary>
    /// Every assignment goes through this setter, so LoginManager.isConnectSuccess is true exactly
    /// while the state is Listening; it relies on _loginManager having been set in Start.
    /// </summary>
    private ConnectState curConnectState
    {
        get
        {
            return _curConnectState;
        }
        set
        {
            _curConnectState = value;
            if (_curConnectState == ConnectState.Listening)
            {
                _loginManager.isConnectSuccess = true;
            }
            else
            {
                _loginManager.isConnectSuccess = false;
            }
        }
    }

    #region Unity回调

    // Use this for initialization
    protected void Start()
    {
        _loginManager = LoginManager.Instance;
    }

    /// <summary>
    /// -1 disables the no-network alert. ResetAutoConnect arms it with the current time and
    /// ShowNotReachable disarms it, so the alert shows once per arming.
    /// </summary>
    float _showNotReachableTime = -1;

    private void Update()
    {
        switch (curConnectState)
        {
            case ConnectState.Disconnect:
                UpdateDisconnect();
                break;
            case ConnectState.Connecting:
                UpdateConnecting();
                break;
            case ConnectState.Listening:
                UpdateListening();
                break;
        }
        // Example: armed at t=10 with no reachability, the alert appears on the first frame at or
        // after t=13.
        if (Application.internetReachability == NetworkReachability.NotReachable && (_showNotReachableTime > 0) && (Time.realtimeSinceStartup - _showNotReachableTime) >= 3f)
        {
            ShowNotReachable();
        }
    }

    #endregion

    #region Update private
    private void UpdateDisconnect()
    {
        if (_canReconnect)
        {
            if (_isAutoConnect)
            {
                // Trace: after ResetAutoConnect the count is 0 and the start time is 0, so the
                // first retry fires once four seconds of real time have passed since startup.
                // Retries then run at counts 1, 2 and 3, four seconds apart, and the next
                // Disconnect frame with count 3 gives up and shows the alert.
                if (_autoConnectCount < MAX_AUTO_CONNECT_TIMES)
                {
                    if (Time.realtimeSinceStartup - _startAutoConnectTime >= AUTO_CONNECT_INTERVAL)
                    {
                        _autoConnectCount++;
                        Log.Debug(string.Format("LoginModel ConnectCallback 第{0}次重连开始", _autoConnectCount));
                        _startAutoConnectTime = Time.realtimeSinceStartup;
                        Connect();
                    }
                }
                else
                {
                    _isAutoConnect = false;
                    Log.Debug(string.Format("{0}次连接失败", _autoConnectCount));
                    ShowNotReachable();
                }
            }
        }
        else
        {
            // A non-reconnectable failure cancels auto-connect and offers only a full relogin
            // through ResetLogin.
            _canReconnect = true;
            _isAutoConnect = false;
            Alert.ShowSysAlertSingle("网络异常，与服务器断开连接！", ResetLogin, "重新登录");
        }
    }

    public void ShowNotReachable()
    {
        _showNotReachableTime = -1;
        // The reconnect button calls ResetAutoConnect without connecting. The Disconnect-state
        // update then starts the first retry, because the auto-connect start time was reset to 0.
        Alert.Show("您网络已断开，请检查网络！", ResetAutoConnect, ResetLogin, null, null, "重新连接", "重新登录", false, ViewTree.SysAlertCanvas);
    }


    private void UpdateConnecting()
    {
        //处理连接超时
        if (Time.realtimeSinceStartup - _startConnectTime > SOCKET_CONNECT_TIME_OUT)
        {
            Log.Debug("连接超时");
            Disconnect();
        }
    }

    private void UpdateListening()
    {
        if (NetAppLayer.Instance != null)
        {
            NetAppLayer.Instance.ProcessToc();
            if (!NetAppLayer.Instance.IsConnected())
            {
                // A successful connect calls ResetAutoConnect, so _isAutoConnect is still true
                // here and a dropped link falls into the timed retries.
                curConnectState = ConnectState.Disconnect;
                NetAppLayer.Instance.Close();
            }
        }
    }

    #endregion

    #region public

    public void EnterGame()
    {       
        Log.Debug("开始登录服务器！");
        NetAppLayer.Instance.Close();
        //确保本次是重新请求连接，而不是上次遗留的
        ResetAutoConnect();
        Connect();
    }

    private void Connect()
    {
        curConnectState = ConnectState.Connecting;
        NetAppLayer.Instance.SetConnectBack(ConnectCallback);
        ConnectToServer();
    }

    private void ConnectToServer()
    {
        _startConnectTime = Time.realtimeSinceStartup;
        string ip = ServerListManager.Instance.selectIp;
        int port = ServerListManager.Instance.selectPort;
        NetAppLayer.Instance.ConnectServer(ip, port);
    }

    private void ConnectCallback(ConnectResultEnum result)
    {
        Log.Debug("LoginControl ConnectCallback result:" + result);
        NetAppLayer.Instance.SetConnectBack(null);
        switch (result)
        {
            case ConnectResultEnum.Succ:
                curConnectState = ConnectState.Listening;
                // Resets the retry budget and re-arms auto-connect and the no-network timer for
                // any later drop.
                ResetAutoConnect();
                CSharpDispatcher.DispatchToLua(CSharpEvent.SOCKET_CONNECT_SUCCESS_TO_LUA);
                
                break;
            case ConnectResultEnum.FailCanReconnect:
                _canReconnect = true;
                curConnectState = ConnectState.Disconnect;
                break;
            case ConnectResultEnum.FailCanNotReconnect:
                _canReconnect = false;
                curConnectState = ConnectState.Disconnect;
                break;
            case ConnectResultEnum.FailConnectSocket:
                _canReconnect = true;
                curConnectState = ConnectState.Disconnect;
                NetAppLayer.Instance.Close();
                break;
        }
    }

    public void Disconnect()
    {
        if (curConnectState != ConnectState.Disconnect)
        {
            curConnectState = ConnectState.Disconnect;
            NetAppLayer.Instance.Close();
        }
    }

    private void ResetAutoConnect(object obj = null)
    {
        _isAutoConnect = true;
        _autoConnectCount = 0;
        _startAutoConnectTime = 0;
        _showNotReachableTime = Time.realtimeSinceStartup;
    }

    public void ResetLogin(object obj = null)
    {
        DataClear();

        curConnectState = ConnectState.Disconnect;
        _isAutoConnect = false;
        _autoConnectCount = 0;
        _startAutoConnectTime = 0;//关闭重连后，设置下重连时间。
        _showNotReachableTime = -1;
        // Passes true to Close, unlike the other close calls here. The state and retry fields are
        // cleared first, so no Disconnect-state update starts a retry.
        NetAppLayer.Instance.Close(true);
        ViewTree.ShowView(ModulePanelID.LOGIN_PANEL);
    }

    void DataClear()
    {
        // Resets Global data, then notifies both Lua and C# listeners with the same reset event.
        Global.Instance.ResetData();
        CSharpDispatcher.DispatchToLua(CSharpEvent.LOGIN_RESET_LOGIN);
        CSharpDispatcher.Dispatch(CSharpEvent.LOGIN_RESET_LOGIN);
    }
    #endregion
}
