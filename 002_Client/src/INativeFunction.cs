using UnityEngine;

/// <summary>
/// Sizes come back as strings, not numbers. IsLowMemory returns 0 for true and -1 for false, so
/// compare against 0; a plain nonzero test reads it inverted.
/// </summary>
public interface INativeFunction
{
    //手机系统背景可用内存
    string GetSystemAvaialbeMemorySize();

    //手机iphone的ROM内存总空间 
    string GetRomTotalSize();

    //手机iphone的ROM可用内存空间
    string GetRomAvailableSize();

    //手机iphone的ROM是否低于%10 -1 false 0 true
    int IsLowMemory();

    //手机SD卡总空间,没有SD卡返回0
    string GetSDTotalSize();

    //手机SD卡可用空间,没有SD卡返回0
    string GetSDAvailableSize();

    //重启游戏 参数是延时时间
    void Restart(int delay);

    //设置屏幕亮度
    void SetScreenBrightness(int value);

    //屏幕亮度0-1
    float GetScreenBrightness();

    //获得当前网络类型
    string GetNetworkTypeStr();

    //获得当前的wifi连接信息
    int GetWifiLevel();

    //获得当前的电池电量信息
    float GetBatteryLevel();

    //获得pushDeviceToken
    string GetPushDeviceToken();

    //获取运营商名字
    string GetCarrierName();

    //获取基带版本ios只支持4s5 x5.0.1
    string GetBasebandVersion();

    //获取MAC地址
    string GetMacAddress();

    //获取唯一ID
    string GetUdid();

    //检查是否安装微信
    bool isWXAppInstalled();

    //检查微信是否支持Api
    bool isWXAppSupportApi();

    //分享微信圈,1是好友列表 2是朋友圈
    void ShareWX( string url, int shareType );

    //分享QQ
    void ShareQQ( string url );

    //qq分享结果,-1 不存在，0 成功，1 失败
    int qqSendResult();
}
