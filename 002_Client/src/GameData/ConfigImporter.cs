using System;
using System.Collections;
using UnityEngine;

namespace GameData
{
    /// <summary>
    /// Loads the tables of the platform's config bundle (config/&lt;platform&gt;.unity3d, one text asset a table) into
    /// ConfigManager, then calls the complete handler. The bundle's URL comes from GetAbFullPath, which the game hands
    /// in (path, for WWW, add the md5).
    /// </summary>
    public class ConfigImporter : MonoBehaviour
    {
        public static bool isResourcesLoad;
        public static string platform;

        public Func<string, bool, bool, string> GetAbFullPath;
        private Action _onComplete;

        public void SetCompleteHandler(Action onComplete)
        {
            _onComplete = onComplete;
        }

        IEnumerator Start()
        {
            WWW www = new WWW(GetAbFullPath(("config/" + platform + ".unity3d").ToLower(), true, true));
            yield return www;
            AssetBundle bundle = AssetBundle.LoadFromMemory(www.bytes);
            if (bundle == null)
            {
                yield break;
            }
            foreach (TextAsset table in bundle.LoadAllAssets<TextAsset>())
            {
                ConfigManager.tables[table.name] = table.text;
            }
            bundle.Unload(true);
            if (_onComplete != null)
            {
                _onComplete();
            }
        }
    }
}
