using System.Collections;
using GameUpdate;
using UnityEngine;

/// <summary>
/// The launcher's start, the first component the player creates. It reads the packaged version.txt and
/// game.txt, lets CheckDefineInitializer apply the remote check file, then opens the update panel and
/// joins it with UpdateControl both ways.
/// </summary>
public class GameStart : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(LoadPackagedFiles());
    }

    IEnumerator LoadPackagedFiles()
    {
        WWW www = new WWW(ResURL.localVersionFileUrl);
        yield return www;
        LogError(www);
        VersionManager.localVersion = GameVersion.Create(www.text);
        // The panel's notices are compared with curVersion before UpdateControl knows the cached version.
        VersionManager.curVersion = VersionManager.localVersion;
        www.Dispose();

        www = new WWW(ResURL.localGameDefineUrl);
        yield return www;
        LogError(www);
        TxtConfig config = new TxtConfig();
        config.Load(www.text);
        config.Analyze();
        CheckDefineInitializer.SetDefines(config);
        config.Dispose();
        www.Dispose();

        gameObject.AddComponent<CheckDefineInitializer>().OnFinish = OpenUpdatePanel;
    }

    static void LogError(WWW www)
    {
        if (!string.IsNullOrEmpty(www.error)) Debug.LogError(www.url + ": " + www.error);
    }

    void OpenUpdatePanel()
    {
        UpdateWorkPanel2.Open();
        UpdateWorkPanel2 panel = UpdateWorkPanel2.Instance;
        UpdateControl control = gameObject.AddComponent<UpdateControl>();
        control.SetTip = panel.SetTip;
        control.SetProgress = panel.SetProgress;
        control.SetProgressByDiff = panel.SetProgressByDiff;
        control.SetUpdateSize = panel.SetUpdateSize;
        control.SetUpdateWorkState = panel.SetUpdateWorkState;
        control.FinishAnalyzeLocalRes = panel.FinishAnalyzeLocalRes;
        panel.OnFinishSplash = control.OnFinishSplash;
        panel.OnStartLoadRes = control.StartDownLoadRes;
        panel.OnStartLoadApk = control.StartDownLoadApk;
        panel.OnEnterGame = control.StartGame;
    }
}
