using GameBase.SingletonExt;

/// <summary>The platform sign-in state. The sign-in service itself is the host's.</summary>
public class SDK : Singleton<SDK>
{
    /// <summary>Whether logins go through the platform's sign-in: the setting IsLoginPlatform, off unless it says 1.</summary>
    public static bool loginPlatform { get { return GameDefine.IsLoginPlatform; } }
    public static bool isLogin;
    public string uid;
    public string accessToken;
    public int agentId;
    public string channel;
    public string channelUid;
}
