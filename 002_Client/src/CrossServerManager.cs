/*
 * Keeps a second, cross-server connection through NetAppLayer's crossServerProto, driven by a
 * three-state machine that Update advances each frame. ConnectServer stores the target, starts a
 * timer and registers ConnectCallback, whose result moves the state to Listening or back to
 * Disconnect and sets the retry flags. In Disconnect, reconnectable failures trigger automatic
 * retries to the stored host and port. In Connecting, a six-second timeout forces Disconnect, and
 * in Listening, cross-server messages are processed every frame until the link drops.
 */
using Client;
using GameEvent;
using UnityEngine;
using GameBase.LogExt;

public class CrossServerManager : GameBase.SingletonExt.SingletonMonoBehaviour<CrossServerManager>
{
    /// <summary>
    /// Seconds, compared against Time.realtimeSinceStartup in UpdateConnecting.
    /// </summary>
    private readonly int SOCKET_CONNECT_TIME_OUT = 6;
    public bool isCrossServer = false;
    private bool canReconnect = true;


    /// <summary>
    /// Checked after the increment in UpdateDisconnect. The count is reset to 0 on the first
    /// failure, so retries run at counts 1 and 2, and the next failure raises it to 3 and stops
    /// auto-connect: two retries after the first attempt.
    /// </summary>
    private readonly int MAX_AUTO_CONNECT_TIMES = 3;

    private float startConnectTime;
    private string ipAdress = string.Empty;
    private bool isAutoConnect = false;
    private int autoConnectCount;
    private int port;

    private ConnectState curConnectState = ConnectState.Disconnect;
    private enum ConnectState
    {
        Disconnect,
        Connecting,
        Listening,
    }

    #region Unity回调

    void Update()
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
    }

    #endregion

    #region Update private
    private void UpdateDisconnect()
    {
        if (canReconnect)
        {
            if (isAutoConnect)
            {
                // There is no delay between attempts: a retry starts on the first Disconnect frame
                // after the failure.
                autoConnectCount++;
                if (autoConnectCount < MAX_AUTO_CONNECT_TIMES)
                {
                    ConnectServer(ipAdress, port);
                }
                else
                {
                    isAutoConnect = false;
                    Log.Debug(string.Format("第{0}次跨服连接失败", autoConnectCount));
                }
            }
        }
        else
        {
            // A non-reconnectable failure is held for one frame, then the flags reset, which
            // cancels any auto-connect without retrying.
            canReconnect = true;
            isAutoConnect = false;
        }
    }

    private void UpdateConnecting()
    {
        //处理连接超时
        if (Time.realtimeSinceStartup - startConnectTime > SOCKET_CONNECT_TIME_OUT)
        {
            Disconnect();
        }
    }

    public void Disconnect()
    {
        if (curConnectState != ConnectState.Disconnect)
        {
            curConnectState = ConnectState.Disconnect;
            Close();
        }
    }

    private void UpdateListening()
    {
        if (NetAppLayer.Instance != null)
        {
            NetAppLayer.Instance.ProcessTocForCrossServer();
            if (!NetAppLayer.Instance.IsConnected(NetAppLayer.Instance.crossServerProto))
                Disconnect();
        }
    }
    #endregion

    #region public
    
    public void ConnectServer(string host, int port)
    {
        // The stored host, port and start time are what the automatic retries and the timeout
        // check reuse. The callback is registered before the connect call so the result has a
        // handler.
        this.ipAdress = host;
        this.port = port;
        this.startConnectTime = Time.realtimeSinceStartup;
        curConnectState = ConnectState.Connecting;
        SetConnectBack(ConnectCallback);
        NetAppLayer.Instance.crossServerProto.ConnectServer(host, port);
    }

    public void SetConnectBack(Client.ConnectDelegate callBack)
    {
        NetAppLayer.Instance.crossServerProto.SetConnectBack(callBack);
    }

    public void Close(bool resetConnect=false)
    {
        // Also closes a socket still connecting, so a late connect cannot report back.
        if (NetAppLayer.Instance.crossServerProto != null)
        {
            isCrossServer = false;
            NetAppLayer.Instance.crossServerProto.SetConnectBack(null);
            NetAppLayer.Instance.crossServerProto.Close(resetConnect);
        }
    }
    #endregion

    private void ConnectCallback(ConnectResultEnum result)
    {
        // Detached first so each attempt reports at most once; the next ConnectServer registers it
        // again.
        SetConnectBack(null);
        switch (result)
        {
            case ConnectResultEnum.Succ:
                isCrossServer = true;
                isAutoConnect = false;
                CSharpDispatcher.DispatchToLua(CSharpEvent.C2L_CROSS_SERVER_CONNECT_SUCCESS);
                curConnectState = ConnectState.Listening;
                break;
            case ConnectResultEnum.FailCanReconnect:
                canReconnect = true;
                // A first reconnectable failure starts auto-connect with a fresh count.
                if (!isAutoConnect) autoConnectCount = 0;
                isAutoConnect = true;
                curConnectState = ConnectState.Disconnect;
                break;
            case ConnectResultEnum.FailCanNotReconnect:
                canReconnect = false;
                curConnectState = ConnectState.Disconnect;
                break;
            case ConnectResultEnum.FailConnectSocket:
                canReconnect = true;
                curConnectState = ConnectState.Disconnect;
                Close();
                break;
        }
    }
}
