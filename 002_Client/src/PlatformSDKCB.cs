using LitJson;
using UnityEngine;

/// <summary>
/// 平台SDK回调处理接口
/// </summary>

public class PlatformSDKCB : IPlatformSDKCB
{

    /// <summary>
    /// 登录回调处理
    /// </summary>
    /// <param name="result"></param>
    public void loginCallback(string result) 
    {
        // The session id is kept as the access token. Concatenating it with "" turns a JSON number
        // into text, and a missing session_id into an empty string.
        JsonData json = JsonMapper.ToObject(result);
        JsonData data = json["data"];
        SDK.Instance.accessToken = "" + data["session_id"];
        
        Debug.Log("loginCallback session_id" + SDK.Instance.accessToken);
    }

    /// <summary>
    /// 退出回调处理
    /// </summary>
    /// <param name="result"></param>
    public void exitCallback(string result) 
    {
        // Any exit reply quits the application, whatever its result says.
        Application.Quit();
    }

    /// <summary>
    /// 支付回调处理
    /// </summary>
    /// <param name="result"></param>
    public void payCallback(string result)
    {
    }
}
