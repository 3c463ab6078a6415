using UnityEngine;

namespace GameLoad
{
    /// <summary>The loader's notices: a load that failed is logged as an error.</summary>
    public class DownloadInfoAdpter : IDownloadNotify
    {
        public void OnStartLoading(string path)
        {
        }

        public void OnEndLoading(string path, bool success, string info)
        {
            if (!success)
            {
                Debug.LogErrorFormat("Asset load failed: {0} ({1})", path, info);
            }
        }
    }
}
