/*
 * Downloads a check config once, starting in Awake. When the config's "version" entry equals the
 * local version, its entries are copied by name into GameDefine's public static fields. OnFinish
 * is raised after every download, including a failed one, so callers can continue either way.
 */
using System;
using System.Reflection;
using UnityEngine;
using System.Collections;
public class CheckDefineInitializer : MonoBehaviour
{
    public Action OnFinish;
    private WWW _www;

    void Awake()
    { 
        StartCoroutine(LoadCheckFile());
    }

    IEnumerator LoadCheckFile()
    {
        string remoteCheckPath = ResURL.remoteCheckFileUrl;
        TimeSpan ts = System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
        // A query parameter holding whole seconds since the Unix epoch makes each request URL
        // different from earlier ones.
        remoteCheckPath += "?time=" + Convert.ToInt64(ts.TotalSeconds);

        _www = new WWW(remoteCheckPath);
        yield return _www;

        // On a download error the text is not applied, but the request is still disposed and
        // OnFinish still runs.
        if (string.IsNullOrEmpty(_www.error))
        {
            LoadTxt(_www.text);
        }
        _www.Dispose();
        _www = null;

        if (OnFinish != null)
        {
            OnFinish();
        }
    }

    public static void LoadTxt(string text)
    {
        TxtConfig check = new TxtConfig();
        check.Load(text);
        check.Analyze();
		string version=check.GetString("version", string.Empty);
		// An empty or different version drops the whole config, so no field changes.
		if(!string.IsNullOrEmpty(version)&&version==VersionManager.localVersion.ToString ())
		{
            SetDefines(check);
		}
        check.Dispose();
    }

    /// <summary>
    /// Sets each public static GameDefine field that the config names: int, string, or bool (any value
    /// but "0" is true). GameStart applies the packaged game.txt with it.
    /// </summary>
    public static void SetDefines(TxtConfig check)
    {
        Type type = typeof(GameDefine);
        FieldInfo[] fields = type.GetFields(BindingFlags.Static | BindingFlags.Public);
        foreach (FieldInfo info in fields)
        {
            string name = info.Name;
            Type fieldType = info.FieldType;
            string value = check.GetString(name, string.Empty);
            if (!string.IsNullOrEmpty(value))
            {
                if (fieldType == typeof(int))
                {
                    // A value that is not an integer makes int.Parse throw, and fields later in
                    // the loop are then left unset.
                    info.SetValue(null, int.Parse(value));
                }
                else if (fieldType == typeof(string))
                {
                    info.SetValue(null, value);
                }
                else if (fieldType == typeof(bool))
                {
                    info.SetValue(null, value != "0");
                }
            }
        }
    }
}
