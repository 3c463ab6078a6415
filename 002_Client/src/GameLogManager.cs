/*
 * Wraps UnityEngine.Debug behind a lazily created singleton. Each message gets a header of time,
 * tag and log name, is appended to a file when recording is on, and is then passed to the Unity
 * console. Most log calls are gated by IsEnableLog, which DriveWithLua.EnableLog sets. They are
 * also compiled away at call sites unless CSHARP_LOG or UNITY_EDITOR is defined. The error methods
 * have neither gate. The remaining members forward straight to Debug's drawing and console calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using GameBase.ColorExt;
using GameBase.StringExt;
using GameBase.UtilsExt;
using UnityEngine;

// 游戏中的Log管理器
public sealed class GameLogManager
{
    /// <summary>
    /// These are the symbols named in the Conditional attributes below; a call to such a method is
    /// kept only where one of them is defined.
    /// </summary>
    public const string CSHARP_LOG = "CSHARP_LOG";          // C# 自定义开关
    public const string UNITY_EDITOR = "UNITY_EDITOR";

    private static GameLogManager m_Instance;                                       // 缓存的log实例
    private bool m_isEnableLogs;                // 是否允许输出所有log
    private bool m_IsRecordLogs;
    /// <summary>
    /// A name is present only while it is enabled, and SetLogEnabled keeps at most one entry per
    /// name.
    /// </summary>
    private Dictionary<string, bool> m_DictEnabledLog = new Dictionary<string, bool>();

    // Recording starts as the setting IsRecordLog says; records go to GameLog.txt under persistentDataPath.
    private GameLogManager()
    {
        m_IsRecordLogs = GameDefine.IsRecordLog;
    }

    // ------------------------------------------------------------------------
    /// <summary>
    /// 管理器实例
    /// </summary>
    /// <returns></returns>
    public static GameLogManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                // The instance is created on first access, and only then does the constructor read
                // the record setting. Later changes to GameDefine.IsRecordLog need the
                // IsRecordLogs setter to take effect.
                m_Instance = new GameLogManager();
            }
            return m_Instance;
        }
    }

    // ------------------------------------------------------------------------
    /// <summary>
    /// 设置log是否可用
    /// </summary>
    internal void SetLogEnabled(string name, bool enabled)
    {
        // Adding only when absent and removing only when present makes repeated calls harmless,
        // where Add would otherwise throw on a duplicate key.
        if (enabled && !m_DictEnabledLog.ContainsKey(name))
        {
            m_DictEnabledLog.Add(name, true);
        }
        else if (!enabled && m_DictEnabledLog.ContainsKey(name))
        {
            m_DictEnabledLog.Remove(name);
        }
    }

    // ------------------------------------------------------------------------
    /// <summary>
    /// 获取log是否可用
    /// </summary>
    internal bool IsLogEnabled(string name)
    {
        // Returns the global switch whatever name is passed, so all log names are turned on or off
        // together.
        return m_isEnableLogs;
    }

    // ------------------------------------------------------------------------
    /// <summary>
    /// 获取记录log文件是否有效
    /// </summary>
    internal bool IsRecordLogs { get { return m_IsRecordLogs; } set { m_IsRecordLogs = value; } }

    // ------------------------------------------------------------------------
    /// <summary>
    /// 获取或设置是否允许输出所有log
    /// </summary>
    public bool IsEnableLog { get { return m_isEnableLogs; } set { m_isEnableLogs = value; } }

    // ------------------------------------------------------------------------
    private void RecordLog(string msg)
    {
        if (m_IsRecordLogs)
        {
            // Each call opens the file, appends and closes it, creating the file if it is missing.
            // An IO exception reaches the caller of the log method.
            File.AppendAllText(Path.Combine(Application.persistentDataPath, "GameLog.txt"), msg + "\n");
        }
    }

    // ------------------------------------------------------------------------
    private void RecordLog(string format, params object[] args)
    {
        // 格式化字符串
        var message = StringUtils.SafeFormat(format, args);
        // The file gets the formatted text, while the Format log methods still hand the
        // unformatted string and args to Unity separately.
        RecordLog(message);
    }

    // ------------------------------------------------------------------------
    /// <summary>
    /// 为信息添加基本信息
    /// </summary>
    /// <param name="tag">Tag</param>
    /// <param name="name">哪个Log</param>
    /// <param name="msg">Message</param>
    /// <returns></returns>
    private string MsgWithHeadInfo(string tag, string name, string msg)
    {
        // The message goes into the {3} slot as plain text, so placeholders in it survive, and the
        // Format methods then use this string as their format. For example, tag Log, name YE and
        // format hp={0} become [now][Log][YE]：hp={0}, and args 5 give hp=5.
        return StringUtils.SafeFormat("[{0}][{1}][{2}]：{3}", System.DateTime.Now, tag, name, msg);
    }

    // ------------------------------------------------------------------------
    /// <summary>
    /// 针对信息 添加color info
    /// </summary>
    /// <param name="color"></param>
    /// <param name="msg"></param>
    /// <returns></returns>
    private string MsgWithColor(Color color, string msg)
    {
        // Unity's console renders this rich-text tag. The colored overloads record to the file
        // before wrapping, so the file holds no tags.
        return StringUtils.SafeFormat("<color={0}>{1}</color>",
            ColorUtils.ColorToString(color), msg);
    }

    // ------------------------------------------------------------------------
    public bool developerConsoleVisible
    {
        // Forwards reads and writes to Unity's developer console flag.
        get { return UnityEngine.Debug.developerConsoleVisible; }
        set { UnityEngine.Debug.developerConsoleVisible = value; }
    }

    // ------------------------------------------------------------------------
    public bool isDebugBuild
    {
        get { return UnityEngine.Debug.isDebugBuild; }
    }

    // ------------------------------------------------------------------------
    [Conditional(CSHARP_LOG), Conditional(UNITY_EDITOR)]
    public void Assert(string name, bool condition, string message)
    {
        // Logs only when the condition is false and logging is switched on, and it reports through
        // Debug.LogError.
        if (!condition && this.IsLogEnabled(name))
        {
            message = MsgWithHeadInfo("Asset", name, message);
            RecordLog(message);
            UnityEngine.Debug.LogError(message);
        }
    }

    // ------------------------------------------------------------------------
    [Conditional(CSHARP_LOG), Conditional(UNITY_EDITOR)]
    public void AssertFormat(string name, bool condition, string format, params object[] args)
    {
        if (!condition && this.IsLogEnabled(name))
        {
            format = MsgWithHeadInfo("Asset", name, format);
            RecordLog(format, args);
            UnityEngine.Debug.LogErrorFormat(format, args);
        }
    }

    // ---------------------------
    // Log

    // ------------------------------------------------------------------------
    [Conditional(UNITY_EDITOR)]
    [Conditional(CSHARP_LOG)]
    public void Log(string name, string message)
    {
        if (this.IsLogEnabled(name))
        {
            message = MsgWithHeadInfo("Log", name, message);
            RecordLog(message);
            UnityEngine.Debug.Log(message);
        }
    }

    [Conditional(UNITY_EDITOR)]
    [Conditional(CSHARP_LOG)]
    public void Log(string name, object message)
    {
        // A null message throws NullReferenceException at ToString.
        Log(name, message.ToString());
    }

    // ------------------------------------------------------------------------
    [Conditional(CSHARP_LOG)]
    [Conditional(UNITY_EDITOR)]
    public void Log(string name, string message, Color color)
    {
        if (this.IsLogEnabled(name))
        {
            message = MsgWithHeadInfo("Log", name, message);

            RecordLog(message);
            UnityEngine.Debug.Log(MsgWithColor(color, message));
        }
    }

    // ------------------------------------------------------------------------
    [Conditional(UNITY_EDITOR)]
    [Conditional(CSHARP_LOG)]
    public void LogFormat(string name, string format, params object[] args)
    {
        if (this.IsLogEnabled(name))
        {
            format = MsgWithHeadInfo("Log", name, format);
            RecordLog(format, args);
            UnityEngine.Debug.LogFormat(format, args);
        }
    }

    // ------------------------------------------------------------------------
    [Conditional(CSHARP_LOG)]
    [Conditional(UNITY_EDITOR)]
    public void LogFormat(string name, Color color, string format, params object[] args)
    {
        if (this.IsLogEnabled(name))
        {
            format = MsgWithHeadInfo("Log", name, format);
            RecordLog(format, args);
            UnityEngine.Debug.LogFormat(MsgWithColor(color, format), args);
        }
    }

    // ---------------------------
    // LogAssertion

    // ------------------------------------------------------------------------
    [Conditional(CSHARP_LOG)]
    [Conditional(UNITY_EDITOR)]
    public void LogAssertion(string name, string message)
    {
        // Unlike the other levels, this level only records to the file and sends nothing to the
        // console.
        if (this.IsLogEnabled(name))
        {
            message = MsgWithHeadInfo("LogAssertion", name, message);
            RecordLog(message);
        }
    }

    // ------------------------------------------------------------------------
    [Conditional(UNITY_EDITOR)]
    [Conditional(CSHARP_LOG)]
    public void LogAssertionFormat(string name, string format, params object[] args)
    {
        if (this.IsLogEnabled(name))
        {
            format = MsgWithHeadInfo("LogAssertion", name, format);
            RecordLog(format, args);
        }
    }

    // ---------------------------
    // LogWarning

    [Conditional(CSHARP_LOG)]
    [Conditional(UNITY_EDITOR)]
    public void LogWarning(string name, string message)
    {
        if (this.IsLogEnabled(name))
        {
            message = MsgWithHeadInfo("LogWarning", name, message);
            RecordLog(message);
            UnityEngine.Debug.LogWarning(message);
        }
    }

    // ------------------------------------------------------------------------
    [Conditional(CSHARP_LOG)]
    [Conditional(UNITY_EDITOR)]
    public void LogWarningFormat(string name, string format, params object[] args)
    {
        if (this.IsLogEnabled(name))
        {
            format = MsgWithHeadInfo("LogWarning", name, format);
            RecordLog(format, args);
            UnityEngine.Debug.LogWarningFormat(format, args);
        }
    }

    // ---------------------------
    // LogError
    // ------------------------------------------------------------------------
    public void LogError(string name, string message)
    {
        // There is no Conditional attribute and no switch check here, so errors are recorded and
        // printed in every build, even with IsEnableLog off.
        message = MsgWithHeadInfo("LogError", name, message);
        RecordLog(message);
        UnityEngine.Debug.LogError(message);
    }

    public void LogError(string name, object message)
    {
        // As with the object overload of Log, calling ToString on a null message throws.
        LogError(name, message.ToString());
    }

    public void LogErrorFormat(string name, string format, params object[] args)
    {
        format = MsgWithHeadInfo("LogError", name, format);
        RecordLog(format, args);
        UnityEngine.Debug.LogErrorFormat(format, args);
    }

    // ---------------------------
    // 其他

    // ------------------------------------------------------------------------
    public void Break()
    {
        UnityEngine.Debug.Break();
    }

    // ------------------------------------------------------------------------
    public void ClearDeveloperConsole()
    {
        UnityEngine.Debug.ClearDeveloperConsole();
    }

    // ------------------------------------------------------------------------
    public void DebugBreak()
    {
        UnityEngine.Debug.DebugBreak();
    }

    // ------------------------------------------------------------------------
    public void DrawLine(Vector3 start, Vector3 end)
    {
        UnityEngine.Debug.DrawLine(start, end);
    }

    // ------------------------------------------------------------------------
    public void DrawLine(Vector3 start, Vector3 end, Color color)
    {
        UnityEngine.Debug.DrawLine(start, end, color);
    }

    // ------------------------------------------------------------------------
    public void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
    {
        UnityEngine.Debug.DrawLine(start, end, color, duration);
    }

    // ------------------------------------------------------------------------
    public void DrawLine
        (Vector3 start, Vector3 end, [DefaultValue("Color.white")]Color color,
         [DefaultValue("0.0f")]float duration, [DefaultValue("true")]bool depthTest)
    {
        // The DefaultValue attributes from System.ComponentModel are only metadata, so callers
        // still pass all five arguments.
        UnityEngine.Debug.DrawLine(start, end, color, duration, depthTest);
    }

    // ------------------------------------------------------------------------
    public void DrawRay(Vector3 start, Vector3 dir)
    {
        UnityEngine.Debug.DrawRay(start, dir);
    }

    // ------------------------------------------------------------------------
    public void DrawRay(Vector3 start, Vector3 dir, Color color)
    {
        UnityEngine.Debug.DrawRay(start, dir, color);
    }

    // ------------------------------------------------------------------------
    public void DrawRay(Vector3 start, Vector3 dir, Color color, float duration)
    {
        UnityEngine.Debug.DrawRay(start, dir, color, duration);
    }

    // ------------------------------------------------------------------------
    public void DrawRay
        (Vector3 start, Vector3 dir, [DefaultValue("Color.white")]Color color,
         [DefaultValue("0.0f")]float duration, [DefaultValue("true")]bool depthTest)
    {
        // As with DrawLine, callers must pass all five arguments despite the DefaultValue
        // attributes.
        UnityEngine.Debug.DrawRay(start, dir, color, duration, depthTest);
    }

}
