/// <summary>
/// The game's settings. GameStart sets them from the packaged game.txt and CheckDefineInitializer from
/// the remote check.txt: every public static field is set by its name (int, string, bool as 0 or 1).
/// </summary>
public class GameDefine
{
    /// <summary>0 starts the game without looking for updates.</summary>
    public static int IsOpenUpdate;
    /// <summary>Hash of the installed app build.</summary>
    public static string VersionHash;
    /// <summary>Where the update panel fetches its notices; empty keeps the panel's own address.</summary>
    public static string UpdateWorkNoticeDownloadUrl;
    /// <summary>The update server's root, ending with "/".</summary>
    public static string UpdateResUrl;
    public static bool IsOpenLog;
    public static string ServerListUrl;
    public static string ServerListParam;
    public static string PostManualSelectServerUrl;
    /// <summary>1 sends logins through the platform's sign-in (SDK.loginPlatform).</summary>
    public static bool IsLoginPlatform;
    /// <summary>1 records the game's logs in GameLog.txt under persistentDataPath.</summary>
    public static bool IsRecordLog;
    /// <summary>The debug patch's root, ending with "/": debugVersion.txt, filelist.txt and the dll bundle it names.</summary>
    public static string DebugPatchUrl;
    /// <summary>Where TrackingServer posts its onboarding records.</summary>
    public static string TrackingServerUrl;
}
