using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Events;

namespace GameLoad
{
    /// <summary>
    /// Loads asset bundles over frames and keeps them by stored name. Each LoadAsset counts one reference on the
    /// bundle and on each of its dependencies, which load first; UnloadAsset takes them off again and unloads a
    /// bundle whose count reaches zero. Callbacks run once the bundle is in (with no assets when it could not
    /// load). The manifest loads at once (LoadType.Sync): ResourceManager reads it for the dependencies of the
    /// requests that follow.
    /// </summary>
    public class AssetManager : MonoBehaviour
    {
        public IDownloadNotify _downLoadHandler;

        private Dictionary<string, AssetWrap> _assets = new Dictionary<string, AssetWrap>();

        public void LoadAsset(AssetPathWrap assetPathWrap, UnityAction<AssetWrap> onLoaded)
        {
            AssetWrap assetWrap = Request(assetPathWrap);
            if (assetWrap.state == LoadState.Loaded && assetPathWrap.assetType == AssetType.Manifest)
            {
                onLoaded(assetWrap);
                return;
            }
            StartCoroutine(CallBack(assetWrap, onLoaded));
        }

        /// <summary>sceneName is not used: the scene's bundle loads, then the callback runs.</summary>
        public void LoadScene(AssetPathWrap assetPathWrap, string sceneName, UnityAction<AssetWrap> onLoaded)
        {
            LoadAsset(assetPathWrap, onLoaded);
        }

        /// <summary>Dependencies are asked for first: coroutines resume in the order they started, so they load first.</summary>
        private AssetWrap Request(AssetPathWrap assetPathWrap)
        {
            if (assetPathWrap.dependencies != null)
            {
                foreach (AssetPathWrap dependency in assetPathWrap.dependencies)
                {
                    if (dependency != null)
                    {
                        Request(dependency);
                    }
                }
            }

            AssetWrap assetWrap;
            if (!_assets.TryGetValue(assetPathWrap.assetNameWithExtension, out assetWrap))
            {
                assetWrap = new AssetWrap();
                _assets.Add(assetPathWrap.assetNameWithExtension, assetWrap);
                if (assetPathWrap.assetType == AssetType.Manifest)
                {
                    LoadBundle(assetPathWrap, assetWrap);
                }
                else
                {
                    StartCoroutine(Load(assetPathWrap, assetWrap));
                }
            }
            assetWrap.referencedCount++;
            return assetWrap;
        }

        private IEnumerator Load(AssetPathWrap assetPathWrap, AssetWrap assetWrap)
        {
            assetWrap.state = LoadState.Standby;
            yield return null;
            // Unloaded while it waited: nothing to load.
            if (assetWrap.state == LoadState.Standby)
            {
                LoadBundle(assetPathWrap, assetWrap);
            }
        }

        private void LoadBundle(AssetPathWrap assetPathWrap, AssetWrap assetWrap)
        {
            assetWrap.state = LoadState.Loading;
            _downLoadHandler.OnStartLoading(assetPathWrap.assetLoadPath);
            AssetBundle bundle = AssetBundle.LoadFromFile(assetPathWrap.assetLoadPath);
            _downLoadHandler.OnEndLoading(assetPathWrap.assetLoadPath, bundle != null, assetPathWrap.assetNameWithExtension);
            if (bundle != null)
            {
                assetWrap.SetBundle(bundle);
            }
            else
            {
                _assets.Remove(assetPathWrap.assetNameWithExtension);
                assetWrap.Unload();
            }
        }

        private IEnumerator CallBack(AssetWrap assetWrap, UnityAction<AssetWrap> onLoaded)
        {
            yield return new WaitWhile(() => assetWrap.state == LoadState.Standby);
            if (onLoaded != null)
            {
                onLoaded(assetWrap);
            }
        }

        private AssetWrap GetAssetWrap(AssetPathWrap assetPathWrap)
        {
            AssetWrap assetWrap;
            _assets.TryGetValue(assetPathWrap.assetNameWithExtension, out assetWrap);
            return assetWrap;
        }

        public UnityEngine.Object GetLoadedAsset(AssetPathWrap assetPathWrap)
        {
            AssetWrap assetWrap = GetAssetWrap(assetPathWrap);
            return assetWrap == null ? null : assetWrap.GetMainAsset();
        }

        public UnityEngine.Object GetLoadedAsset(AssetPathWrap assetPathWrap, string name)
        {
            AssetWrap assetWrap = GetAssetWrap(assetPathWrap);
            return assetWrap == null ? null : assetWrap.GetAsset(name);
        }

        public UnityEngine.Object[] GetLoadedAssets(AssetPathWrap assetPathWrap)
        {
            AssetWrap assetWrap = GetAssetWrap(assetPathWrap);
            return assetWrap == null ? null : assetWrap.GetAllAsset();
        }

        /// <summary>1 once loaded; while loading, the share of the bundle and its dependencies that are in.</summary>
        public float GetLoadingProgress(AssetPathWrap assetPathWrap)
        {
            AssetWrap assetWrap = GetAssetWrap(assetPathWrap);
            if (assetWrap == null || assetWrap.state == LoadState.Loaded)
            {
                return assetWrap == null ? 0f : 1f;
            }
            AssetPathWrap[] dependencies = assetPathWrap.dependencies ?? new AssetPathWrap[0];
            int loaded = Array.FindAll(dependencies, dependency => dependency != null && GetAssetLoadState(dependency) == LoadState.Loaded).Length;
            return (float)loaded / (dependencies.Length + 1);
        }

        public void UnloadAsset(AssetPathWrap assetPathWrap, int num)
        {
            AssetWrap assetWrap = GetAssetWrap(assetPathWrap);
            if (assetWrap != null && (assetWrap.referencedCount -= num) <= 0)
            {
                _assets.Remove(assetPathWrap.assetNameWithExtension);
                assetWrap.Unload();
            }
            // Dependencies are released only with a reference that the asset itself gives up.
            if (assetWrap != null && assetPathWrap.dependencies != null)
            {
                foreach (AssetPathWrap dependency in assetPathWrap.dependencies)
                {
                    if (dependency != null)
                    {
                        UnloadAsset(dependency, num);
                    }
                }
            }
        }

        public LoadState GetAssetLoadState(AssetPathWrap assetPathWrap)
        {
            AssetWrap assetWrap = GetAssetWrap(assetPathWrap);
            return assetWrap == null ? LoadState.Unload : assetWrap.state;
        }

        public int GetAssetReferencedCount(AssetPathWrap assetPathWrap)
        {
            AssetWrap assetWrap = GetAssetWrap(assetPathWrap);
            return assetWrap == null ? 0 : assetWrap.referencedCount;
        }

        /// <summary>
        /// A file inside the app can't be looked up on the phone: the app's initial file list names them. Any other
        /// path is a file of the Upgrade folder.
        /// </summary>
        public bool IsFileExist(string path, string assetNameWithExtension)
        {
            if (path.StartsWith(ResURL.localBundleUrl))
            {
                return ResURL.initLocalMd5List.Contains(assetNameWithExtension);
            }
            return File.Exists(path);
        }
    }
}
