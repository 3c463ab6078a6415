/// <summary>
/// Where DebugPatchTool finds the debug patch: under the setting DebugPatchUrl, the debug version, the file list and
/// the dll bundle that the list names.
/// </summary>
public static class UploadHelper
{
    public static string DEBUG_REMOTE_URL { get { return GameDefine.DebugPatchUrl; } }

    public static string DEBUG_REMOTE_VERSION_URL { get { return DEBUG_REMOTE_URL + "debugVersion.txt"; } }

    public static string DEBUG_REMOTE_FILELIST_URL { get { return DEBUG_REMOTE_URL + ResURL.MD5_FILE_NAME; } }
}
