using UnityEngine;
/// <summary>
/// 全局log定义
/// </summary>
public static class GameLogDefine
{
    //需要打印不同颜色的log key  方便查询 以下是表格配置信息
    //0:CustomLogDefine[0] 默认
    //1:CustomLogDefine[1] 头像信息 日志
    //2:CustomLogDefine[2] YE日志
    public static readonly string[] CustomLogDefine = new string[] { "Custom_Log_Default", "Custom_Log_Avatar", "YE", "SocketBase", "SocketReceive", "SocketSend", "SocketReceiveLua", "SocketSendLua" };
}
