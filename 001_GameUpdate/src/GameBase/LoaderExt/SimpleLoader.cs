using System;
using System.Collections;
using UnityEngine;

namespace GameBase.LoaderExt
{
    /// <summary>
    /// Loads one URL per Load call with WWW over frames: onProgress gets the progress each frame while it
    /// loads (one frame at least), then onSuccess gets the WWW, or onError gets it with the param given to
    /// Load. A callback may start the next Load. The WWW is disposed once the callback returns.
    /// </summary>
    public class SimpleLoader : MonoBehaviour
    {
        public void Load(string url, Action<WWW> onSuccess, Action<WWW, object> onError, object param = null, Action<float> onProgress = null)
        {
            StartCoroutine(Loading(url, onSuccess, onError, param, onProgress));
        }

        IEnumerator Loading(string url, Action<WWW> onSuccess, Action<WWW, object> onError, object param, Action<float> onProgress)
        {
            WWW www = new WWW(url);
            do
            {
                if (onProgress != null) onProgress(www.progress);
                yield return null;
            }
            while (!www.isDone);
            if (string.IsNullOrEmpty(www.error))
            {
                onSuccess(www);
            }
            else
            {
                Debug.LogError(url + ": " + www.error);
                onError(www, param);
            }
            www.Dispose();
        }
    }
}
