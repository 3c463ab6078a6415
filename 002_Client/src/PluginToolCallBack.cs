using GameBase.SingletonExt;

/// <summary>
/// The object that native code sends its callbacks to, by its name "PluginToolCallBack": it holds the receivers of the
/// share and voice callbacks, and DriveWithLua adds the SDK's.
/// </summary>
public class PluginToolCallBack : SingletonMonoBehaviour<PluginToolCallBack>
{
    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(gameObject);
        gameObject.AddComponent<NativeFunctionToolCb>();
        gameObject.AddComponent<XFVoiceCallback>();
    }
}
