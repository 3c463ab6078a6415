/*
 * Forwards account, payment, tracking and web requests from the game to Java methods on the
 * Android activity held by PluginTool. Each call re-reads that activity and does nothing when it
 * is null, so a request made before the activity exists is dropped without an error. LoginSDKResp,
 * Pay and UploadAction first unpack a JSON object string with LitJson and pass its fields as
 * strings, by position, to the Java side. The other calls pass either no data or a single string.
 */
using LitJson;
using UnityEngine;

/// <summary>
/// Facebook SDK封装
/// </summary>
public class PlatformSDK : IPlatformSDK
{
    /// <summary>
    /// Read fresh on every call rather than cached, so an activity created or replaced later is
    /// picked up.
    /// </summary>
    private AndroidJavaObject androidContext()
    {
        return PluginTool.Instance.activity;
    }

    public void LoginSDK(string customParams)
    {
        AndroidJavaObject activity = androidContext();
        if (activity != null)
        {
            activity.Call("_FBLogin");
        }
    }

    /// <summary>
    /// Every value is cast to string, so each key must hold a JSON string. They reach _FBLoginResp
    /// in the order uid, userName, accessToken.
    /// </summary>
    public void LoginSDKResp(string customParams)
    {
        JsonData jd = JsonMapper.ToObject(customParams);
        var uid = (string) jd["uid"];
        var userName = (string) jd["userName"];
        var accessToken = (string) jd["accessToken"];

        AndroidJavaObject activity = androidContext();
        if (activity != null)
        {
            activity.Call("_FBLoginResp", uid, userName, accessToken);
        }
    }

    public void LogoutSDK(string customParams)
    {
        AndroidJavaObject activity = androidContext();
        if (activity != null)
        {
            activity.Call("_FBLogout");
        }
    }

    public void ExitSDK(string customParams) 
    {
        AndroidJavaObject activity = androidContext();
        if (activity != null) 
        {
            activity.Call("_FBExit");
        }
    }
    
    /// <summary>
    /// All fourteen keys are read as strings, including number-like ones such as payMoney and
    /// productCount, so callers must quote them in the JSON. The argument order of the Call below
    /// must match the Java method's parameter list.
    /// </summary>
    public void Pay(string customParams)
    {
        JsonData jd = JsonMapper.ToObject(customParams);
        var orderId = (string)jd["orderId"];
        var productId = (string)jd["productId"];
        var productName = (string)jd["productName"];
        var productCount = (string)jd["productCount"];
        var payMoney = (string)jd["payMoney"];
        var serverId = (string)jd["serverId"];
        var serverName = (string)jd["serverName"];
        var roleId = (string)jd["roleId"];
        var roleName = (string)jd["roleName"];
        var rate = (string)jd["rate"];
        var paymentDesc = (string)jd["paymentDesc"];
        var notifyUrl = (string)jd["notifyUrl"];
        var appleProductId = (string)jd["appleProductId"];
        var currencyCode = (string)jd["currencyCode"];

        AndroidJavaObject activity = androidContext();
        if (activity != null)
        {
            activity.Call("_FBPay", orderId, productId, productName, productCount, payMoney, serverId, serverName, roleId, roleName, rate, paymentDesc, notifyUrl, appleProductId, currencyCode);
        }
    }

    /// <summary>
    /// Unlike Pay, this reads snake_case keys such as role_id and server_id, so the same role data
    /// must be renamed before it is passed here.
    /// </summary>
    public void UploadAction(string customParams)
    {
        JsonData jd = JsonMapper.ToObject(customParams);
        var action = (string)jd["action"];
        var uid = (string)jd["uid"];
        var roleId = (string)jd["role_id"];
        var roleName = (string)jd["role_name"];
        var roleLevel = (string)jd["role_level"];
        var vipLevel = (string)jd["vip_level"];
        var serverId = (string)jd["server_id"];
        var serverName = (string)jd["server_name"];
        var productCount = (string)jd["product_count"];
        var productName = (string)jd["product_name"];

        AndroidJavaObject activity = androidContext();
        if (activity != null)
        {
            activity.Call("_FBUploadAction", action, uid, roleId, roleName, roleLevel, vipLevel, serverId, serverName, productCount, productName);
        }
    }

    public void TrackEvent(string eventName)
    {
        AndroidJavaObject activity = androidContext();
        if (activity != null)
        {
            activity.Call("_FBTrackEvent", eventName);
        }
    }
    
    public void OpenWeb(string url)
    {
        AndroidJavaObject activity = androidContext();
        if (activity != null)
        {
            activity.Call("_FBOpenWeb", url);
        }
    }

    public bool IsLoginWithFacebook()
    {
        return false;
    }

    /// <summary>
    /// SDKHandler copies this value into SDK.Instance.agentId when it is constructed.
    /// </summary>
    public int GetAgentId() 
    {
        return 2;
    }
}
