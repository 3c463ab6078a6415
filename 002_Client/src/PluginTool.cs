using UnityEngine;

/// <summary>
/// The way to the phone's Android activity, which the SDK, native-function and voice bridges call. Where no Java VM
/// runs, the activity is null and those bridges skip their native calls.
/// </summary>
public class PluginTool
{
    private static PluginTool _instance;

    public AndroidJavaObject activity;

    private PluginTool()
    {
        activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
    }

    public static PluginTool Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PluginTool();
            }
            return _instance;
        }
    }
}
