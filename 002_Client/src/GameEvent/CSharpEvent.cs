/// <summary>
/// The names of the events that go through GameEvent.CSharpDispatcher; C2L_ events go from C# to Lua listeners.
/// Lua reads them as CSharpEvent.X.
/// </summary>
public static class CSharpEvent
{
    /// <summary>
    /// Each value repeats its constant's name letter for letter, so Lua code reading CSharpEvent.X
    /// and C# code using the constant hand the dispatcher the same string; a new event kept that
    /// way keeps both sides matching.
    /// </summary>
    public const string C2L_APPLICATION_QUIT = "C2L_APPLICATION_QUIT";
    public const string C2L_CLICK_BUTTON_EVENT = "C2L_CLICK_BUTTON_EVENT";
    public const string C2L_CROSS_SERVER_CONNECT_SUCCESS = "C2L_CROSS_SERVER_CONNECT_SUCCESS";
    public const string C2L_LX_LOG = "C2L_LX_LOG";
    public const string C2L_PROTO_TO_LUA = "C2L_PROTO_TO_LUA";
    public const string C2L_SAVE_LOG = "C2L_SAVE_LOG";
    public const string C2L_SDK_LOGIN_SUCCESS = "C2L_SDK_LOGIN_SUCCESS";
    public const string C2L_SHARE_CB = "C2L_SHARE_CB";
    public const string C2L_TEST_CHAT_CLEAR_MSG = "C2L_TEST_CHAT_CLEAR_MSG";
    public const string C2L_TEST_SHI_LIAN_TOWER = "C2L_TEST_SHI_LIAN_TOWER";
    public const string C2L_TOUCH_EVENT = "C2L_TOUCH_EVENT";
    public const string C2L_WINDOW_EVENT_CLOSE_WINDOW = "C2L_WINDOW_EVENT_CLOSE_WINDOW";
    public const string C2L_WINDOW_EVENT_SHOW_WINDOW = "C2L_WINDOW_EVENT_SHOW_WINDOW";
    /// <summary>
    /// These last five names carry no C2L_ prefix, and nothing in this class gives them a direction
    /// of their own.
    /// </summary>
    public const string LOGIN_RESET_LOGIN = "LOGIN_RESET_LOGIN";
    public const string SERVER_LIST_DOWNLOAD_FINISH = "SERVER_LIST_DOWNLOAD_FINISH";
    public const string SOCKET_CONNECT_SUCCESS_TO_LUA = "SOCKET_CONNECT_SUCCESS_TO_LUA";
    /// <summary>
    /// SOCKET_PAUSE_HEART_BEAH and SOCKET_RESUME_HEART_BEAH form a pair, and both are matched as
    /// exact strings, spelling included.
    /// </summary>
    public const string SOCKET_PAUSE_HEART_BEAH = "SOCKET_PAUSE_HEART_BEAH";
    public const string SOCKET_RESUME_HEART_BEAH = "SOCKET_RESUME_HEART_BEAH";
}
