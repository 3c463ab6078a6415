/*
 * Checks at startup for a remote debug patch and, when chosen, downloads it and records its
 * version locally, with an OnGUI overlay driven by _curState. Start fetches the remote version;
 * success marks the debug environment, and CheckUpdateDebugRes compares it with the local
 * debugVersion.txt. Choosing the patch, or calling ForceUpdateDebugPatch, runs a chain of
 * coroutines. The chain fetches and saves the file list, picks the main DLL name from it and
 * checks that the name stays inside the bundle folder. It then downloads and saves the DLL and
 * writes the version files. Any failure sets State.Error, which the overlay reports and which
 * stops the later steps.
 */
using UnityEngine;
using System.Collections;
using GameBase.SingletonExt;
using System.IO;
using System.Text;
using System;
using GameBase.FileExt;
using GameUpdate;

public class DebugPatchTool : SingletonMonoBehaviour<DebugPatchTool>
{
    private enum State
    {
        None,
        Choose,//选择
        Downloading,//下载中
        DownloadFinish,//下载完成
        Error,//出错
    }
    private GameVersion _remoteDebugVersion;
    private GameVersion _localDebugVersion;
    private string _remoteMainDllName;
    /// <summary>
    /// Only OnGUI reads this state; None draws nothing.
    /// </summary>
    private State _curState = State.None;

    private readonly string DebugVersionName = "debugVersion.txt";

    /// <summary>
    /// False until the remote version request completes without error.
    /// </summary>
    public bool IsDebugEnviroment { get; private set; }

    public bool IsMatchRemoteVersion()
    {
        return false;
    }

    /// <summary>
    /// Skips the Choose prompt and starts the download directly. Does nothing while
    /// IsDebugEnviroment is false, including before the version request finishes.
    /// </summary>
    public void ForceUpdateDebugPatch()
    {
        if (IsDebugEnviroment)
        {
            _curState = State.Downloading;
            StartCoroutine(DowloadDebugFilelist());
        }
    }

    void Start()
    {
        StartCoroutine(DowloadDebugVersion());
    }

    private IEnumerator DowloadDebugVersion()
    {
        WWW www = new WWW(UploadHelper.DEBUG_REMOTE_VERSION_URL);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            IsDebugEnviroment = true;
            _remoteDebugVersion = GameVersion.Create(www.text);
            Debug.Log("remoteDebugVersion:" + _remoteDebugVersion);
            CheckUpdateDebugRes();
        }
        else
        {
            IsDebugEnviroment = false;
        }
        www.Dispose();
    }

    private void CheckUpdateDebugRes()
    {
        if (IsDebugEnviroment && IsMatchRemoteVersion())
        {
            _localDebugVersion = GetLocalDebugVersion();
            // A missing local version file and a different version both lead to the prompt.
            if ((_localDebugVersion==null) || !_remoteDebugVersion.Equals(_localDebugVersion))
            {
                _curState = State.Choose;
            }
        }
    }

    private GameVersion GetLocalDebugVersion()
    {
        string verisonPath = ResURL.upgradeResUrl + DebugVersionName;
        if (File.Exists(verisonPath))
        {
            string text = File.ReadAllText(verisonPath);
            return GameVersion.Create(text);
        }
        return null;
    }

    private IEnumerator DowloadDebugFilelist()
    {
        WWW www = new WWW(UploadHelper.DEBUG_REMOTE_FILELIST_URL);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string content = www.text;
            byte[] data = Encoding.UTF8.GetBytes(content);
            OnSave(ResURL.upgradeMD5FileUrl, data);
            // OnSave reports failure only by setting State.Error, so the state is checked right
            // after the save.
            if (_curState == State.Error)
            {
                www.Dispose();
                yield break;
            }
            _remoteMainDllName = GetMainDllName(content);
            // The name comes from downloaded text and is joined to a local path, so it must
            // resolve to a file under the bundle folder; an empty name from GetMainDllName also
            // fails here.
            if (!IsInsideFolder(ResURL.upgradeBundleUrl, _remoteMainDllName))
            {
                Debug.LogError("invalid main dll name:" + _remoteMainDllName);
                _curState = State.Error;
                www.Dispose();
                yield break;
            }
            // The DLL download runs as its own coroutine, and _curState stays Downloading until it
            // finishes.
            StartCoroutine(DowloadDebugMainDll());
        }
        else
        {
            _curState = State.Error;
        }
        www.Dispose();
    }

    private IEnumerator DowloadDebugMainDll()
    {
        Debug.Log(UploadHelper.DEBUG_REMOTE_URL+_remoteMainDllName);
        WWW www = new WWW(UploadHelper.DEBUG_REMOTE_URL + _remoteMainDllName);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            OnSave(ResURL.upgradeBundleUrl + _remoteMainDllName, www.bytes);
        }
        else
        {
            _curState = State.Error;
        }
        www.Dispose();
        // Version files are written only after the DLL is saved, so a failed download leaves the
        // local version records unchanged.
        if (_curState != State.Error)
        {
            WriteLocalDebugVersion();
        }
    }

    private void WriteLocalDebugVersion()
    {
        // The general upgrade version file is written only if absent, while the debug version file
        // is always overwritten.
        if (!File.Exists(ResURL.upgradeVersionFileUrl))
        {
            FileTools.WriteText(ResURL.upgradeVersionFileUrl, _remoteDebugVersion.ToString(), Encoding.ASCII);
        }
        FileTools.WriteText(ResURL.upgradeResUrl + DebugVersionName, _remoteDebugVersion.ToString(), Encoding.ASCII);
        _curState = State.DownloadFinish;
    }

    private static bool IsInsideFolder(string folder, string fileName)
    {
        if (string.IsNullOrEmpty(fileName) || Path.IsPathRooted(fileName))
        {
            return false;
        }
        try
        {
            // Appending "x" makes GetDirectoryName return the folder itself whether or not it ends
            // with a separator. Example: folder "/d/b/" gives prefix "/d/b/"; "sub/m.dll" resolves
            // to "/d/b/sub/m.dll" and passes, while "../m.dll" resolves to "/d/m.dll" and fails.
            string baseDir = Path.GetDirectoryName(Path.GetFullPath(folder + "x"));
            string target = Path.GetFullPath(folder + fileName);
            string prefix = baseDir.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Uses an ordinal comparison, and the length check rejects a target that is the folder
            // itself. Invalid path characters make GetFullPath throw, which returns false below.
            return target.StartsWith(prefix, StringComparison.Ordinal) && target.Length > prefix.Length;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Reads newline-separated lines of tab-separated columns and returns the second column of the
    /// first line whose first column contains MAIN_DLL_NAME. Returns an empty string when no line
    /// matches.
    /// </summary>
    private string GetMainDllName(string text)
    {
        string[] lines = text.Split('\n');
        for (int i = 0 ;i<lines.Length;i++)
        {
            string[] columns = lines[i].Split('\t');
            if (columns[0].Contains(ResURL.MAIN_DLL_NAME))
            {
                return columns[1];
            }
        }
        return string.Empty;
    }

    private void OnSave(string path, byte[] data)
    {
        try
        {
            Debug.Log(path);
            FileTools.CreateDirectory(Path.GetDirectoryName(path));
            // FileMode.Create overwrites any existing file at the path.
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                fs.Write(data, 0, data.Length);
                fs.Flush();
            }
        }
        catch (Exception e)
        {
            // Errors are logged and turned into State.Error instead of propagating, so callers
            // must check _curState.
            Debug.LogError(e.ToString());
            _curState = State.Error;
        }
    }

    void OnGUI()
    {
        // OnGUI can run several times per frame; each branch just redraws the view for the current
        // state.
        switch (_curState)
        {
            case State.Choose:
                ShowChooseView();
                break;
            case State.Downloading:
                ShowDownloadingView();
                break;
            case State.DownloadFinish:
                ShowDownloadFinishView();
                break;
            case State.Error:
                ShowErrorView();
                break;
        }        
    }

    private void ShowChooseView()
    {
        GUILayout.Space(30);
        if (GUILayout.Button("切换为Debug版", GUILayout.Height(100), GUILayout.Width(200)))
        {
            // Follows the same path as ForceUpdateDebugPatch, started from the prompt.
            _curState = State.Downloading;
            StartCoroutine(DowloadDebugFilelist());
        }
        if (GUILayout.Button("算吧啦", GUILayout.Height(100), GUILayout.Width(200)))
        {
            _curState = State.None;
        }
    }

    private void ShowDownloadingView()
    {
        GUILayout.Space(30);
        GUILayout.Label("下载Debug补丁中，请不要关闭游戏！！！！", GetLabelStyle());
    }

    private void ShowDownloadFinishView()
    {
        GUILayout.Space(30);
        GUILayout.Label("下载Debug补丁完成！！！！",GetLabelStyle());
        if (GUILayout.Button("点击重启", GUILayout.Height(100), GUILayout.Width(200)))
        {
            // Restarting is left to LuaExtendLib.RestartApp; the other button only hides the
            // overlay.
            LuaExtendLib.RestartApp();
        }
        if (GUILayout.Button("稍后重启", GUILayout.Height(100), GUILayout.Width(200)))
        {
            _curState = State.None;
        }
    }

    private void ShowErrorView()
    {
        GUILayout.Space(30);
        GUILayout.Label("下载Debug补丁失败，请联系管理员！！！！", GetLabelStyle());
        if (GUILayout.Button("知道了！", GUILayout.Height(100), GUILayout.Width(200)))
        {
            _curState = State.None;
        }
    }

    private GUIStyle GetLabelStyle()
    {
        return new GUIStyle()
        {
            fontSize = 28,
            stretchWidth = true,
        };
    }
}
