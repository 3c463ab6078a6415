using UnityEngine;

/// <summary>
/// Every call takes a single parameter string whose format is agreed with the platform side.
/// Results arrive through IPlatformSDKCB.
/// </summary>
public interface IPlatformSDK
{
    //SDK登陆，传入游戏账号
    void LoginSDK( string customParams );

    //SDK查询登陆，传入游戏账号
    void LoginSDKResp( string customParams );

    //SDK登出
    void LogoutSDK( string customParams );

    //SDK支付
    void Pay( string customParams );

    //SDK上报数据
    void UploadAction( string customParams );

    #region only for android
    //SDK 事件统计
    void TrackEvent( string eventName );

    //SDK 打开web， eg：论坛、攻略。。。。
    void OpenWeb( string url );
    #endregion

    #region only for cn
    //是否已经Facebook登陆
    bool IsLoginWithFacebook();

    //获取AgentId
    int GetAgentId();
    #endregion
}
