/*
 * Turns logical asset names into cached AssetPathWrap records and hands them to one AssetManager
 * component, which does the loading, lookup, progress and unload work. Each record holds the
 * bundle file name, its load path and its dependency list. Every public load or query goes through
 * GetAssetPathWrap first, so a name is resolved once per AssetType and then reused. The
 * constructor creates the AssetManager before requesting the bundle manifest, because path
 * resolution asks that manager whether a file exists. Dependency lists are filled only after the
 * manifest callback has set _Manifest.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameBase.FileExt;
using GameBase.StringExt;
using GameBase.SingletonExt;
using UnityEngine.Events;
using GameData;

namespace GameLoad
{
    /// <summary>
    /// Nothing in this class removes entries from its caches, not even UnloadAsset, so resolved
    /// names and wraps persist for the singleton's lifetime.
    /// </summary>
    public sealed class ResourceManager : Singleton<ResourceManager>
    {
        public readonly static IEqualityComparer<AssetType> AssetTypeEqualityComparer = new AssetTypeEqualityComparer();

        #region security
        /// <summary>
        /// Created once in InitAssetManager; every public load, query and unload method delegates
        /// to it.
        /// </summary>
        private AssetManager _AssetManager;

        /// <summary>
        /// Stays null until the manifest load callback runs; while it is null, GetDependencies
        /// returns null.
        /// </summary>
        private AssetBundleManifest _Manifest;

        //已知: Resources.UnloadUnusedAssets非常卡
        //IOS基本能控制，一些特殊情况要做额外逻辑调用
        //除非必要，否则常驻场景就不要调用了
        private const int MAX_KEEP_SCENE_LOADING = 6;

        /// <summary>
        /// Counts PreLoadingScene calls since the last unload; reset to 0 whenever an unload
        /// happens.
        /// </summary>
        private int keepSceneLoadingCount;


        // 这些资源都需要释放的时候调用UnloadAsset进行释放
        private Dictionary<AssetType, Dictionary<string, AssetPathWrap>> _AssetPath = new Dictionary<AssetType, Dictionary<string, AssetPathWrap>>(AssetTypeEqualityComparer);

        // rawname对应assetname的缓存表，经过矫正
        private Dictionary<AssetType, Dictionary<int, string>> _IntAssetNameTable = new Dictionary<AssetType, Dictionary<int, string>>();
        /// <summary>
        /// Kept separate from the int-keyed table, so rawName 5 and "5" are cached in different
        /// tables even though both resolve to the same name.
        /// </summary>
        private Dictionary<AssetType, Dictionary<string, string>> _StringAssetNameTable = new Dictionary<AssetType, Dictionary<string, string>>();

        /// <summary>
        /// InitAssetManager must run first: building the manifest wrap calls GetAssetLoadPath,
        /// which uses _AssetManager.IsFileExist and would fail on a null manager.
        /// </summary>
        public ResourceManager()
        {
            InitAssetManager();
            InitAssetBundleManifest();
        }

        public AssetManager GetAssetManager()
        {
            return _AssetManager;
        }

        private void InitAssetManager()
        {
            // DontDestroyOnLoad keeps the manager object alive across scene loads. The download
            // handler is assigned before the first load request is made.
            GameObject container = new GameObject("AssetManager");
            GameObject.DontDestroyOnLoad(container);
            _AssetManager = container.AddComponent<AssetManager>();
            _AssetManager._downLoadHandler = new DownloadInfoAdpter();
        }

        private void InitAssetBundleManifest()
        {
            // This wrap is built while _Manifest is still null, so the manifest's own dependencies
            // are null.
            AssetPathWrap assetPathWrap = GetAssetPathWrap(AssetType.Manifest, ResURL.MANIFEST_FILE_NAME);
            _AssetManager.LoadAsset(assetPathWrap, delegate(AssetWrap assetWrap)
            {
                // If the main asset is not an AssetBundleManifest, the cast yields null and every
                // later dependency lookup returns null.
                _Manifest = assetWrap.GetMainAsset() as AssetBundleManifest;
            });
        }

        /// <summary>
        /// assetName selects the bundle, and sceneName is passed separately to
        /// AssetManager.LoadScene. The loaded AssetWrap is dropped, and a null onLoaded is ignored.
        /// </summary>
        public void LoadScene(string assetName, string sceneName, UnityAction onLoaded)
        {
            AssetPathWrap assetPathWrap = GetAssetPathWrap(AssetType.Scene, assetName);
            _AssetManager.LoadScene(assetPathWrap, sceneName, delegate(AssetWrap assetWrap)
            {
                if (onLoaded != null)
                {
                    onLoaded();
                }
            });
        }

        /// <summary>
        /// The sprite is looked up by spriteName inside the UISprite bundle. The as-cast passes
        /// null to the callback when the object found is not a T.
        /// </summary>
        public void LoadSprite<T>(string assetName, string spriteName, UnityAction<T> onLoaded) where T : UnityEngine.Object
        {
            AssetPathWrap assetPathWrap = GetAssetPathWrap(AssetType.UISprite, assetName);
            _AssetManager.LoadAsset(assetPathWrap, delegate(AssetWrap assetWrap)
            {
                if (onLoaded != null)
                {
                    onLoaded(assetWrap.GetAsset(spriteName) as T);
                }
            });
        }

        /// <summary>
        /// Reads from AssetManager using the cached UISprite wrap; the result is null when the
        /// as-cast fails.
        /// </summary>
        public T GetLoadedSprite<T>(string assetName, string spriteName) where T : UnityEngine.Object
        {
            AssetPathWrap assetPathWrap = GetAssetPathWrap(AssetType.UISprite, assetName);
            return _AssetManager.GetLoadedAsset(assetPathWrap, spriteName) as T;
        }

        /// <summary>
        /// Non-generic overload for callers that only need to know when the load has finished.
        /// </summary>
        public void LoadAsset(AssetType assetType, string assetName, UnityAction onLoaded)
        {
            AssetPathWrap assetPathWrap = GetAssetPathWrap(assetType, assetName);
            _AssetManager.LoadAsset(assetPathWrap, delegate(AssetWrap assetWrap)
            {
                if (onLoaded != null)
                {
                    onLoaded();
                }
            });
        }

        /// <summary>
        /// Passes the bundle's main asset, or null if it is not a T.
        /// </summary>
        public void LoadAsset<T>(AssetType assetType, string assetName, UnityAction<T> onLoaded) where T : UnityEngine.Object
        {
            AssetPathWrap assetPathWrap = GetAssetPathWrap(assetType, assetName);
            _AssetManager.LoadAsset(assetPathWrap, delegate(AssetWrap assetWrap)
            {
                if (onLoaded != null)
                {
                    onLoaded(assetWrap.GetMainAsset() as T);
                }
            });
        }

        /// <summary>
        /// The as-cast yields null when GetAllAsset's result is not a T[], for example an Object[]
        /// asked for as Sprite[].
        /// </summary>
        public void LoadAssets<T>(AssetType assetType, string assetName, Action<T[]> onLoaded) where T : UnityEngine.Object
        {
            AssetPathWrap assetPathWrap = GetAssetPathWrap(assetType, assetName);
            _AssetManager.LoadAsset(assetPathWrap, delegate (AssetWrap assetWrap)
            {
                if (onLoaded != null)
                {
                    onLoaded(assetWrap.GetAllAsset() as T[]);
                }
            });
        }

        public T GetLoadedAsset<T>(AssetType assetType, string assetName) where T : UnityEngine.Object
        {
            AssetPathWrap assetPathWrap = GetAssetPathWrap(assetType, assetName);
            return _AssetManager.GetLoadedAsset(assetPathWrap) as T;
        }

        public T[] GetLoadedAssets<T>(AssetType assetType, string assetName) where T : UnityEngine.Object
        {
            AssetPathWrap assetPathWrap = GetAssetPathWrap(assetType, assetName);
            return _AssetManager.GetLoadedAssets(assetPathWrap) as T[];
        }

        public float GetLoadingAssetProgress(AssetType assetType, string assetName)
        {
            AssetPathWrap assetPathWrap = GetAssetPathWrap(assetType, assetName);
            return _AssetManager.GetLoadingProgress(assetPathWrap);
        }

        /// <summary>
        /// num is forwarded unchanged to AssetManager.UnloadAsset; the cached wrap is kept.
        /// </summary>
        public void UnloadAsset(AssetType assetType, string assetName, int num = 1)
        {
            AssetPathWrap assetPathWrap = GetAssetPathWrap(assetType, assetName);
            _AssetManager.UnloadAsset(assetPathWrap, num);
        }

        public LoadState GetAssetLoadState(AssetType assetType, string assetName)
        {
            AssetPathWrap assetPathWrap = GetAssetPathWrap(assetType, assetName);
            return _AssetManager.GetAssetLoadState(assetPathWrap);
        }

        public int GetAssetReferencedCount(AssetType assetType, string assetName)
        {
            AssetPathWrap assetPathWrap = GetAssetPathWrap(assetType, assetName);
            return _AssetManager.GetAssetReferencedCount(assetPathWrap);
        }

        /// <summary>
        /// Two-level cache keyed by type, then by name. For example, the first call with (UISprite,
        /// "icon") creates the inner dictionary and builds the wrap; later calls return that same
        /// instance. assetNameWithExtension is computed first because both the load path and the
        /// dependency lookup take it as input.
        /// </summary>
        private AssetPathWrap GetAssetPathWrap(AssetType assetType, string assetName)
        {
            if (!_AssetPath.ContainsKey(assetType))
            {
                _AssetPath.Add(assetType, new Dictionary<string, AssetPathWrap>());
            }

            if (_AssetPath[assetType].ContainsKey(assetName))
            {
                return _AssetPath[assetType][assetName];
            }

            AssetPathWrap assetPathWrap = new AssetPathWrap();
            assetPathWrap.assetType = assetType;
            assetPathWrap.assetName = assetName;
            assetPathWrap.assetNameWithExtension = GetAssetNameWithExtension(assetType, assetName);
            assetPathWrap.assetLoadPath = GetAssetLoadPath(assetPathWrap.assetNameWithExtension);
            assetPathWrap.dependencies = GetDependencies(assetType, assetPathWrap.assetNameWithExtension);
            _AssetPath[assetType].Add(assetName, assetPathWrap);
            return assetPathWrap;
        }

        /// <summary>
        /// Because the wrap is cached, this file-existence check runs once per asset name. The
        /// choice of path is not revisited if files change later.
        /// </summary>
        private string GetAssetLoadPath(string assetNameWithExtension)
        {
            /// 1.先在拔包目录找资源
            string assetLoadPath = ResURL.GetABFullPath(assetNameWithExtension, false, false);
            if (!_AssetManager.IsFileExist(assetLoadPath, assetNameWithExtension))
            {
                /// 2.若拔包目录没有就下载到更新目录上
                assetLoadPath = StringUtils.CombineString(ResURL.upgradeBundleUrl, assetNameWithExtension);
            }
            return assetLoadPath;
        }

        /// <summary>
        /// For example, for assetName "Login", "Login" plus AB_EXTENSION is lowercased and then
        /// passed to GetMd5Path. Manifest names skip the extension and are only lowercased.
        /// </summary>
        private string GetAssetNameWithExtension(AssetType assetType, string assetName)
        {
            if (assetType == AssetType.Manifest)
            {
                return ResURL.GetMd5Path(assetName.ToLower());
            }
            return ResURL.GetMd5Path(StringUtils.CombineString(assetName, ResURL.AB_EXTENSION).ToLower());
        }

        /// <summary>
        /// Only UIPrefab, PrefabOther, Scene, Effect and ModelMat get dependency lists. Other
        /// types, an empty manifest result, or a missing manifest all give null.
        /// </summary>
        private AssetPathWrap[] GetDependencies(AssetType assetType, string assetNameWithExtension)
        {
            if (_Manifest != null)
            {
                string[] dependencies = _Manifest.GetAllDependencies(assetNameWithExtension);
                if (dependencies != null && dependencies.Length > 0)
                {
                    if (assetType == AssetType.UIPrefab)
                    {
                        return GetUIPrefabDependencies(dependencies);
                    }
                    else if (assetType == AssetType.PrefabOther)
                    {
                        return GetPrefabOtherDependencies(dependencies);
                    }
                    else if (assetType == AssetType.Scene)
                    {
                        return GetSceneDependencies(dependencies);
                    }
                    else if (assetType == AssetType.Effect)
                    {
                        return GetEffectDependencies(dependencies);
                    }
                    else if (assetType == AssetType.ModelMat)
                    {
                        return GetModelMatDependencies(dependencies);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Classifies each manifest dependency by which lowercased directory name it contains, and
        /// the first match wins. A dependency that matches none leaves a null at its index, so the
        /// array keeps the manifest's length and may contain null slots. These wraps set no
        /// assetName or dependencies, and their load path is built from the manifest name as given,
        /// without GetMd5Path.
        /// </summary>
        private AssetPathWrap[] GetUIPrefabDependencies(string[] dependencies)
        {
            AssetPathWrap[] paths = new AssetPathWrap[dependencies.Length];
            for (int i = 0; i < dependencies.Length; ++i)
            {
                string dependency = dependencies[i];
                AssetPathWrap assetPathWrap = new AssetPathWrap();
                if (dependency.Contains(ResURL.DIR_FONT_SYS.ToLower()))
                {
                    assetPathWrap.assetType = AssetType.FontSystem;
                }
                else if (dependency.Contains(ResURL.DIR_FONT_BITMAP.ToLower()))
                {
                    assetPathWrap.assetType = AssetType.FontBitmap;
                }
                else if (dependency.Contains(ResURL.DIR_UI_SPRITES.ToLower()))
                {
                    assetPathWrap.assetType = AssetType.UISprite;
                }
                else if (dependency.Contains(ResURL.DIR_UI_TEXTURES.ToLower()))
                {
                    assetPathWrap.assetType = AssetType.UITexture;
                }
                else if (dependency.Contains(ResURL.DIR_SHADER.ToLower()))
                {
                    assetPathWrap.assetType = AssetType.Shader;
                }
                else
                {
                    continue;
                }
                assetPathWrap.assetNameWithExtension = dependency;
                assetPathWrap.assetLoadPath = GetAssetLoadPath(dependency);
                paths[i] = assetPathWrap;
            }
            return paths;
        }

        /// <summary>
        /// Same classification as the UIPrefab case, with ModelMat added as the last check.
        /// </summary>
        private AssetPathWrap[] GetPrefabOtherDependencies(string[] dependencies)
        {
            AssetPathWrap[] paths = new AssetPathWrap[dependencies.Length];
            for (int i = 0; i < dependencies.Length; ++i)
            {
                string dependency = dependencies[i];
                AssetPathWrap assetPathWrap = new AssetPathWrap();
                if (dependency.Contains(ResURL.DIR_FONT_SYS.ToLower()))
                {
                    assetPathWrap.assetType = AssetType.FontSystem;
                }
                else if (dependency.Contains(ResURL.DIR_FONT_BITMAP.ToLower()))
                {
                    assetPathWrap.assetType = AssetType.FontBitmap;
                }
                else if (dependency.Contains(ResURL.DIR_UI_SPRITES.ToLower()))
                {
                    assetPathWrap.assetType = AssetType.UISprite;
                }
                else if (dependency.Contains(ResURL.DIR_UI_TEXTURES.ToLower()))
                {
                    assetPathWrap.assetType = AssetType.UITexture;
                }
                else if (dependency.Contains(ResURL.DIR_SHADER.ToLower()))
                {
                    assetPathWrap.assetType = AssetType.Shader;
                }
                else if (dependency.Contains(ResURL.DIR_MODEL_MAT.ToLower()))
                {
                    assetPathWrap.assetType = AssetType.ModelMat;
                }
                else
                {
                    continue;
                }
                assetPathWrap.assetNameWithExtension = dependency;
                assetPathWrap.assetLoadPath = GetAssetLoadPath(dependency);
                paths[i] = assetPathWrap;
            }
            return paths;
        }

        /// <summary>
        /// Keeps only shader dependencies; every other index stays null.
        /// </summary>
        private AssetPathWrap[] GetSceneDependencies(string[] dependencies)
        {
            AssetPathWrap[] paths = new AssetPathWrap[dependencies.Length];
            for (int i = 0; i < dependencies.Length; ++i)
            {
                string dependency = dependencies[i];
                AssetPathWrap assetPathWrap = new AssetPathWrap();
                if (dependency.Contains(ResURL.DIR_SHADER.ToLower()))
                {
                    assetPathWrap.assetType = AssetType.Shader;
                }
                else
                {
                    continue;
                }
                assetPathWrap.assetNameWithExtension = dependency;
                assetPathWrap.assetLoadPath = GetAssetLoadPath(dependency);
                paths[i] = assetPathWrap;
            }
            return paths;
        }

        /// <summary>
        /// Same shader-only filter as the Scene case.
        /// </summary>
        private AssetPathWrap[] GetEffectDependencies(string[] dependencies)
        {
            AssetPathWrap[] paths = new AssetPathWrap[dependencies.Length];
            for (int i = 0; i < dependencies.Length; ++i)
            {
                string dependency = dependencies[i];
                AssetPathWrap assetPathWrap = new AssetPathWrap();
                if (dependency.Contains(ResURL.DIR_SHADER.ToLower()))
                {
                    assetPathWrap.assetType = AssetType.Shader;
                }
                else
                {
                    continue;
                }
                assetPathWrap.assetNameWithExtension = dependency;
                assetPathWrap.assetLoadPath = GetAssetLoadPath(dependency);
                paths[i] = assetPathWrap;
            }
            return paths;
        }

        /// <summary>
        /// Same shader-only filter as the Scene case.
        /// </summary>
        private AssetPathWrap[] GetModelMatDependencies(string[] dependencies)
        {
            AssetPathWrap[] paths = new AssetPathWrap[dependencies.Length];
            for (int i = 0; i < dependencies.Length; ++i)
            {
                string dependency = dependencies[i];
                AssetPathWrap assetPathWrap = new AssetPathWrap();
                if (dependency.Contains(ResURL.DIR_SHADER.ToLower()))
                {
                    assetPathWrap.assetType = AssetType.Shader;
                }
                else
                {
                    continue;
                }
                assetPathWrap.assetNameWithExtension = dependency;
                assetPathWrap.assetLoadPath = GetAssetLoadPath(dependency);
                paths[i] = assetPathWrap;
            }
            return paths;
        }

        /// <summary>
        /// Caches by type and int raw name. For example, (ModelSkin, 1001) is converted to "1001",
        /// resolved once, then served from the table.
        /// </summary>
        public string GetAssetName(AssetType assetType, int rawName)
        {
            if (!_IntAssetNameTable.ContainsKey(assetType))
            {
                _IntAssetNameTable.Add(assetType, new Dictionary<int, string>());
            }

            if (_IntAssetNameTable[assetType].ContainsKey(rawName))
            {
                return _IntAssetNameTable[assetType][rawName];
            }
            // Entries are added even when the result is an empty string, so an unmapped type is
            // also cached.
            string assetName = RawName2AssetName(assetType, rawName.ToString());
            _IntAssetNameTable[assetType].Add(rawName, assetName);
            return assetName;
        }

        /// <summary>
        /// String-keyed counterpart of the int overload, with its own table.
        /// </summary>
        public string GetAssetName(AssetType assetType, string rawName)
        {
            if (!_StringAssetNameTable.ContainsKey(assetType))
            {
                _StringAssetNameTable.Add(assetType, new Dictionary<string, string>());
            }

            if (_StringAssetNameTable[assetType].ContainsKey(rawName))
            {
                return _StringAssetNameTable[assetType][rawName];
            }
            string assetName = RawName2AssetName(assetType, rawName);
            _StringAssetNameTable[assetType].Add(rawName, assetName);
            return assetName;
        }

        /// <summary>
        /// Some types return the raw name unchanged. Others prefix it with a directory constant and
        /// "/", and ModelSkin and ModelMat also add "s_" or "m_". For example, (ModelMat, "7")
        /// gives DIR_MODEL_MAT + "/m_7". Any type not listed returns an empty string.
        /// </summary>
        public string RawName2AssetName(AssetType assetType, string rawName)
        {
            switch(assetType)
            {
                case AssetType.Manifest:
                case AssetType.Assembly:
                case AssetType.Lua:
                case AssetType.Config:
                case AssetType.Shader:
                case AssetType.StoryPrefab:
                case AssetType.UIPrefab:
                case AssetType.UITexture:
                case AssetType.PrefabOther:
                    return rawName;
                case AssetType.UISprite:
                    return StringUtils.CombineString(ResURL.DIR_UI_SPRITES, "/", rawName);
                case AssetType.FontSystem:
                    return StringUtils.CombineString(ResURL.DIR_FONT_SYS, "/", rawName);
                case AssetType.FontBitmap:
                    return StringUtils.CombineString(ResURL.DIR_FONT_BITMAP, "/", rawName);
                case AssetType.StoryScript:
                    return StringUtils.CombineString(ResURL.DIR_STORY, "/", rawName);
                case AssetType.Music:
                    return StringUtils.CombineString(ResURL.DIR_MUSIC, "/", rawName);
                case AssetType.Effect:
                    return StringUtils.CombineString(ResURL.DIR_EFFECT_PREFAB, "/", rawName);
                case AssetType.Model:
                    return StringUtils.CombineString(ResURL.DIR_MODEL_PREFAB, "/", rawName);
                case AssetType.ModelSkin:
                    return StringUtils.CombineString(ResURL.DIR_MODEL_SKIN, "/s_", rawName);
                case AssetType.ModelMat:
                    return StringUtils.CombineString(ResURL.DIR_MODEL_MAT, "/m_", rawName);
                case AssetType.Scene:
                    return StringUtils.CombineString(ResURL.DIR_SCENE, "/", rawName);
                case AssetType.SceneSkybox:
                    return StringUtils.CombineString(ResURL.DIR_SCENE_SKYBOX, "/", rawName);
                case AssetType.SceneLightmap:
                    return StringUtils.CombineString(ResURL.DIR_SCENE_LIGHTMAP, "/", rawName);
                default:
                    return string.Empty;
            }
        }

        public void PreLoadingScene(bool needLoadScene)
        {
            // The || short-circuits: with needLoadScene true, the counter is not incremented but
            // is still reset. Otherwise the 6th call in a row gives 6 % 6 == 0, triggers the
            // unload and resets the counter to 0.
            if (needLoadScene || ++keepSceneLoadingCount % MAX_KEEP_SCENE_LOADING == 0)
            {
                keepSceneLoadingCount = 0;
                Resources.UnloadUnusedAssets();
                if (needLoadScene)
                {
                    // Full garbage collection runs only for a real scene load, not for a periodic
                    // unload.
                    System.GC.Collect();
                }
            }
        }
        #endregion
    }
}
