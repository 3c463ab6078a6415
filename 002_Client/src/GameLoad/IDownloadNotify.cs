/*
 * Receives a start notice and an end notice, with success and info, for each loading path.
 */
using UnityEngine;

namespace GameLoad
{
    public interface IDownloadNotify
    {
        void OnStartLoading(string path);
        void OnEndLoading(string path, bool success, string info);
    }
}
