/*
 * Single entry point the game uses for platform SDK features, wrapping one PlatformSDK and one
 * PlatformSDKExt. Most calls are gated on static flags in SDK. The loginPlatform flag guards
 * login, exit, player info and extension features, and isLogin guards payment, event tracking and
 * opening web pages. A blocked call does nothing, or returns an empty string, null or false. Calls
 * that reach PlatformSDK end up as Java calls on the Android activity.
 */
using UnityEngine;

/// <summary>
/// SDK管理接口。
/// </summary>

public class SDKHandler
{
    private PlatformSDK _platformSdk;
    private PlatformSDKExt _platformSdkExt;

    /// <summary>
    /// Building the handler also publishes the agent id, so SDK.Instance.agentId is set only once
    /// Instance has been read for the first time.
    /// </summary>
    public SDKHandler()
    {
        _platformSdk = new PlatformSDK();
        _platformSdkExt = new PlatformSDKExt();
        SDK.Instance.agentId = _platformSdk.GetAgentId();
    }

    private static SDKHandler _instance;

    /// <summary>
    /// Created lazily on first access, using a plain null check.
    /// </summary>
    public static SDKHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SDKHandler();
            }
            return _instance;
        }
    }


    /// <summary>
    /// 登录SDK
    /// </summary>
    public void LoginSDK() 
    {
        // LoginSDK passes null as customParams, and PlatformSDK.LoginSDK does not read it.
        if (!SDK.loginPlatform)
            return;
        _platformSdk.LoginSDK(null);
    }

    public void LoginSDKResp(string customParams)
    {
        if (!SDK.loginPlatform)
            return;
	    _platformSdk.LoginSDKResp(customParams);
    }
    
    /// <summary>
    /// Without an SDK login there is nothing to log out of, so the player is sent straight back to
    /// login through LoginManager instead.
    /// </summary>
    public void LogoutSDK()
    {
        if(SDK.isLogin)
        {
            _platformSdk.LogoutSDK(null);
        }
        else
        {
            LoginManager.Instance.ReturnLogin();
        }
    }
    
    /// <summary>
    /// 退出SDK
    /// </summary>
    public void ExitSDK(string callbackMethod = "exitCallback") 
    {
        // PlatformSDK.ExitSDK receives the callback name but calls _FBExit without passing it on.
        if (!SDK.loginPlatform)
        return;
        _platformSdk.ExitSDK(callbackMethod);
    }

    /// <summary>
    /// SDK付费
    /// </summary>
    public void Pay(string customParams)
    {
        // Payments need an SDK login, not just the platform flag that LoginSDK checks.
        if (!SDK.isLogin)
            return;
        _platformSdk.Pay(customParams);
    }

    /// <summary>
    /// 通知SDK打点
    /// </summary>
    /// <param name="eventName"></param>
    public void TrackEvent(string eventName)
    {
        if (!SDK.isLogin)
            return;
        _platformSdk.TrackEvent (eventName);
    }

    /// <summary>
    /// 打开web网页连接
    /// </summary>
    /// <param name="url"></param>
    public void OpenWeb(string url)
    {
        if(!SDK.isLogin)
            return;
        // Opens the URL with Unity's Application.OpenURL rather than PlatformSDK.OpenWeb, so the
        // Java _FBOpenWeb method is not involved, though a login is still required.
        Application.OpenURL(url);
    }

	/// 检查是否已经登录facebook
    public bool IsLoginWithFacebook()
    {
        return _platformSdk.IsLoginWithFacebook();
    }

    /// <summary>
    /// 调用渠道附加功能
    /// </summary>
    /// <param name="functionCode"> 功能ID</param>
    /// <param name="args"></param>
    public void InvokeCommonFunction(string functionCode,params object[] args)
    {
        // This call is not gated on either flag, unlike most others here. The same holds for
        // ReleaseResource, SendBIData and invokeSpecialFunction.
        _platformSdkExt.InvokeCommonFunction(functionCode, args);
    }

    /// <summary>
    /// 释放SDK资源
    /// </summary>
    public void ReleaseResource()
    {
        _platformSdkExt.releaseResource();
    }

    /// <summary>
    /// 上传玩家信息
    /// </summary>
    /// <param name="customParams">JSON类型字符串</param>
    public void SetUserExtInfo(string customParams)
    {
        if (!SDK.loginPlatform)
            return;
        // The JSON must use the snake_case keys that PlatformSDK.UploadAction reads.
        _platformSdk.UploadAction(customParams);
    }

    /// <summary>
    /// 發送資料到SDK自己的埋點統計
    /// </summary>
    /// <param name="callbackMethod">回調函數名 只適合部分SDK的實現方式</param>
    /// <param name="metric">統計指標</param>
    /// <param name="jsonString">自定義數據json格式化字符串</param>
    public void SendBIData(string callbackMethod, string metric, string jsonString)
    {
        _platformSdkExt.SendBIData(callbackMethod, metric, jsonString);
    }

    public void ShowTip(string info)
    {
        if (!SDK.loginPlatform)
            return;
        _platformSdkExt.ShowTip(info);
    }

    /// <summary>
    /// 獲得平台SDK版本號
    /// </summary>
    /// <returns></returns>
    public string GetSdkVersion()
    {
        // A blocked call returns string.Empty here but null from GetManifestData, so callers must
        // handle both forms of no value.
        if (!SDK.loginPlatform)
            return string.Empty;
        return _platformSdkExt.GetSdkVersion();
    }

    /// <summary>
    /// 獲得平台的manifest.xml配置文件中數據
    /// </summary>
    /// <param name="name">參數名</param>
    /// <returns>參數值</returns>
    public string GetManifestData(string name)
    {
        if (!SDK.loginPlatform)
            return null;
        return _platformSdkExt.GetManifestData(name);
    }
    
    /// <summary>
    /// 判断vplus工具是否已开启
    /// </summary>
    /// <returns></returns>
    public bool IsVPlusOpen()
    {
        if (!SDK.loginPlatform)
            return false;
        return _platformSdkExt.IsVPlusOpen();
    }
    
    /// <summary>
    /// V+相关功能
    /// </summary>
    public void InvokeVPlusFunction()
    {
        if (!SDK.loginPlatform)
            return;
        _platformSdkExt.InvokeVPlusFunction();
    }

    /// <summary>
    /// 是否已开启腾讯联运功能
    /// </summary>
    public bool isQQhulianOpen()
    {
        if (!SDK.loginPlatform)
            return false;
        return _platformSdkExt.isQQhulianOpen();
    }

    /// <summary>
    /// 开启腾讯会员
    /// </summary>
    public void invokeQQPayFunction(string vipType, string openMonth, string aid)
    {
        if (!SDK.loginPlatform)
            return;
        _platformSdkExt.invokeQQPayFunction(vipType, openMonth, aid);
    }

    /// <summary>
    /// 特殊功能接口是否已经打开 老q平台专用
    /// </summary>
    /// <param name="functionCode">功能id</param>
    /// <returns></returns>
    public bool isSpecialFunctionOpen(int functionCode, string channel)
    {
        if (!SDK.loginPlatform)
            return false;
        return _platformSdkExt.isSpecialFunctionOpen(functionCode, channel);
    }

    /// <summary>
    /// 调用OPPO V+工具
    /// </summary>
    /// <param name="functionCode">功能id</param>
    public void invokeSpecialFunction(int functionCode, string channel)
    {
        _platformSdkExt.invokeSpecialFunction(functionCode, channel);
    }

    public void shareQQ(int funcCode, string img)
    {
        if (!SDK.loginPlatform)
            return;
        _platformSdkExt.shareQQ(funcCode, img);
    }
}
