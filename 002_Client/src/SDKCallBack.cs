/*
 * Receives SDK result strings as JSON, branches on their integer resultCode, and updates the
 * shared SDK login state. The handlers use the PlatformSDKCB created in Start, so they rely on
 * Start having run first.
 */
using System;
using GameCore;
using GameEvent;
using LitJson;
using UnityEngine;

/// <summary>
/// SDK回调处理
/// </summary>
[AddComponentMenu("Game/SDK/SDKCallBack")]
public class SDKCallBack : GameBase.SingletonExt.SingletonMonoBehaviour<SDKCallBack>
{

    private PlatformSDKCB _platformSdkCb;
    
    void Start()
    {
        _platformSdkCb = new PlatformSDKCB();
    }
    /// <summary>
    /// CP登录处理
    /// </summary>
    /// <param name="result"></param>
    void loginCallback(string result)
    {
        JsonData json = JsonMapper.ToObject(result);
        // A resultCode of 4 is the only login success path. A code of 3 just clears the login
        // state, and any other value also resets the login flow through LoginControl.
        int code = (int)json["resultCode"];
        if(code == 4)
        {
            // The uid is read from PlayerPrefs under the key Application.dataPath, trimmed, with
            // the empty string if it is absent. It is set, along with the access token that
            // PlatformSDKCB.loginCallback stores, before isLogin and the Lua event, so listeners
            // see both values.
            SDK.Instance.uid = PlayerPrefs.GetString(Application.dataPath, "").Trim();

            _platformSdkCb.loginCallback(result);
            SDK.isLogin = true;
            CSharpDispatcher.DispatchToLua(CSharpEvent.C2L_SDK_LOGIN_SUCCESS);
        }
        else if(code == 3)
        {
            SDK.Instance.uid = null;
            SDK.isLogin = false;
        }
        else
        {
            SDK.Instance.uid = null;
            SDK.isLogin = false;
            LoginControl.Instance.ResetLogin();
        }
    }

    /// <summary>
    /// 退出处理
    /// </summary>
    /// <param name="result"></param>
    void exitCallback(string result)
    {
        Debug.Log("SDK_Unity exitCallback result:"+result);
        JsonData json = JsonMapper.ToObject(result);
        _platformSdkCb.exitCallback(result);
        int code = (int)json["resultCode"];
    }

    /// <summary>
    /// 支付回调处理
    /// </summary>
    /// <param name="result"></param>
    void payCallback(string result)
    {
        Debug.Log("SDK_Unity payCallback result:" + result);
        JsonData json = JsonMapper.ToObject(result);
        // The result is handed on before resultCode is checked, and the branch below only logs and
        // changes no state.
        _platformSdkCb.payCallback(result);
        int code = (int)json["resultCode"];
        if(code == 7)
        {
            Debug.Log("SDK_Unity pay success");
        }
        else
        {
            Debug.Log("SDK_Unity pay fail");
        }
    }

    /// <summary>
    /// 发送埋点统计消息结果回调
    /// </summary>
    /// <param name="message"></param>
    void sendBIDataCallback(string message)
    {
        Debug.Log("SDK_Unity sendBIDataCallback message="+ message);
    }
}
