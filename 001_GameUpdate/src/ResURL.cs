/*
 * Holds the names, extensions and folder paths used to find asset bundles, and works out which
 * copy of a bundle to load. The copies live in a local assets folder reached by a jar:file URL, a
 * downloaded Upgrade folder under persistentDataPath, a remote server and raw project folders. The
 * static dictionaries localMd5Dic and upgradeMd5Dic are meant to be filled before lookups. While
 * they are empty, GetMd5Path reports every path missing and GetABFullPath resolves to the local
 * bundle folder. GetABFullPath takes a plain or suffixed bundle path, asks IsResInUpgradeFolder
 * which copy applies and builds the full location. RemoveMd5 turns a suffixed name back into its
 * plain form.
 */
using System;
using System.IO;
using System.Collections.Generic;
using GameBase.StringExt;

public sealed class ResURL
{
    /// <summary>
    /// The bundle variant name; AB_EXTENSION is the same text with a leading dot, for appending to
    /// file names.
    /// </summary>
    public static readonly string AB_VARIANT = "unity3d";
    public static readonly string AB_EXTENSION = ".unity3d";

    /// <summary>
    /// 版本文件名字
    /// </summary>
    public static readonly string VERSION_FILE_NAME = "version.txt";

    /// <summary>
    /// 更新检测文件名字
    /// </summary>
    public static readonly string CHECK_FILE_NAME = "check.txt";

    /// <summary>
    /// 资源MD5列表文件名字
    /// </summary>
    public static readonly string MD5_FILE_NAME = "filelist.txt";

    /// <summary>
    /// 资源MD5列表初始化文件名字
    /// </summary>
    public static readonly string MD5_INIT_FILE_NAME = "initfilelist.txt";

    /// <summary>
    /// 版本配置文件名字
    /// </summary>
    public static readonly string GAME_DEFINE_FILE_NAME = "game.txt";

    /// <summary>
    /// 主DLL名字
    /// </summary>
    public static readonly string MAIN_DLL_NAME = "Assembly-CSharp";

    /// <summary>
    /// 清单文件名字
    /// </summary>
    public static readonly string MANIFEST_FILE_NAME = "assetbundles";

    public static readonly string ENCRYPT_FILE_NAME = "ajmdata";

    /// <summary>
    /// Dll列表文件
    /// </summary>
    public static readonly List<string> DllList = new List<string>()
    {
        "GameData",
        "GameEvent",
        "GameCore",
    };
    
    /// <summary>
    /// Keyed by plain bundle path (no suffix); element 1 of each value is the suffixed file name,
    /// which GetMd5Path returns and IsResInUpgradeFolder compares. No other element is read in this
    /// class.
    /// </summary>
    public static Dictionary<string, string[]> localMd5Dic = new Dictionary<string, string[]>();
    /// <summary>
    /// Same shape as localMd5Dic, for downloaded copies; an entry here wins whenever the local
    /// entry is absent or has a different element 1.
    /// </summary>
    public static Dictionary<string, string[]> upgradeMd5Dic = new Dictionary<string, string[]>();
    public static Dictionary<string, bool> fileStatus = new Dictionary<string, bool>();
    public static List<string> initLocalMd5List = new List<string>();

    /// <summary>
    /// Resolved on each read against the process's current directory, one level up:
    /// ../config/Android made absolute, plus a trailing slash. Reading DIR_CONFIG here works
    /// although it is declared later, because a getter runs only after static initialization.
    /// </summary>
    public static string ConfigDirPath
    {
        get
        {
            DirectoryInfo di = new DirectoryInfo("../" + DIR_CONFIG);
            return di.FullName + "/";
        }
    }

    #region 资源类型
    /// <summary>
    /// Dll包
    /// </summary>
    public static readonly string PATTERN_DLL = ".bytes";

    /// <summary>
    /// Lua脚本包
    /// </summary>
    public static readonly string PATTERN_LUA = ".txt";

    /// <summary>
    /// 配置文件
    /// </summary>
    public static readonly string PATTERN_CONFIG = ".txt";

    /// <summary>
    /// Story配置文件(测试用)
    /// </summary>
    public static readonly string PATTERN_STORY_DEBUG = ".asset";

    /// <summary>
    /// Story配置文件bundle包(正式用)
    /// </summary>
    public static readonly string PATTERN_STORY_BUNDLE = ".txt";

    /// <summary>
    /// Story物体包
    /// </summary>
    public static readonly string PATTERN_STORY_PREFAB = ".prefab";

    /// <summary>
    /// 系统字体包
    /// </summary>
    public static readonly string PATTERN_FONT_SYS = ".TTF";

    /// <summary>
    /// 点阵字体包
    /// </summary>
    public static readonly string PATTERN_FONT_BITMAP = ".fontsettings";

    /// <summary>
    /// Shader包
    /// </summary>
    public static readonly string PATTERN_SHADER = ".shader";

    /// <summary>
    /// Shader贴图包
    /// </summary>
    public static readonly string PATTERN_SHADER_MAP = ".png";

    /// <summary>
    /// Shader材质包
    /// </summary>
    public static readonly string PATTERN_SHADER_MAT = ".mat";

    /// <summary>
    /// 游戏背景Mp3音乐包
    /// </summary>
    public static readonly string PATTERN_MUSIC_MP3 = ".mp3";

    /// <summary>
    /// 游戏背景Ogg音乐包
    /// </summary>
    public static readonly string PATTERN_MUSIC_OGG = ".ogg";

    /// <summary>
    /// UI贴图包
    /// </summary>
    public static readonly string PATTERN_UI_TEXTURES = ".png";

    /// <summary>
    /// UI图集包(旧的，暂时保留)
    /// </summary>
    public static readonly string PATTERN_UI_SPRITES = ".png";

    /// <summary>
    /// UI物体包
    /// </summary>
    public static readonly string PATTERN_UI_PREFAB = ".prefab";

    /// <summary>
    /// Effect物体包
    /// </summary>
    public static readonly string PATTERN_EFFECT_PREFAB = ".prefab";
    
    /// <summary>
    /// Extensions repeat across types (.prefab for UI, effect, other and model prefabs; .txt and
    /// .png likewise), so an extension alone doesn't identify a resource type; the DIR_* folders
    /// tell them apart.
    /// </summary>
    public static readonly string PATTERN_OTHER_PREFAB = ".prefab";
    
    /// <summary>
    /// 模型配置包
    /// </summary>
    public static readonly string PATTERN_MODEL_SKIN = ".asset";

    /// <summary>
    /// 模型贴图包
    /// </summary>
    public static readonly string PATTERN_MODEL_TEX = ".tga";

    /// <summary>
    /// 模型材质包
    /// </summary>
    public static readonly string PATTERN_MODEL_MAT = ".mat";

    /// <summary>
    /// 模型物体包
    /// </summary>
    public static readonly string PATTERN_MODEL_PREFAB = ".prefab";

    /// <summary>
    /// 场景天空包
    /// </summary>
    public static readonly string PATTERN_SCENE_SKYBOX = ".png";

    /// <summary>
    /// 场景光照贴图包
    /// </summary>
    public static readonly string PATTERN_SCENE_LIGHTMAP = ".exr";

    /// <summary>
    /// 场景包
    /// </summary>
    public static readonly string PATTERN_SCENE = ".unity";
    #endregion

    #region Raw文件夹路径
    /// <summary>
    /// 资源文件目录
    /// </summary>
    public static readonly string DIR_BUNDLE = "assetbundles";

    /// <summary>
    /// Dll目录
    /// </summary>
    public static readonly string DIR_DLL = "Dll";

    /// <summary>
    /// Lua脚本目录
    /// </summary>
    public static readonly string DIR_LUA = "Luas";

    /// <summary>
    /// Static fields initialize in textual order, so this array must stay above DIR_CONFIG, which
    /// takes element 0 (config/Android); moved below it, the initializer would index a null array
    /// and the type would fail to initialize.
    /// </summary>
    public static readonly string[] DIR_CONFIG_SET = new string[] { "config/Android", "config/iOS" };
    /// <summary>
    /// 配置文件目录
    /// </summary>
    public static readonly string DIR_CONFIG = DIR_CONFIG_SET[0];
    /// <summary>
    /// Each sub-folder is built from the chosen config folder, e.g. config/Android/AIConfs, and
    /// needs DIR_CONFIG initialized above it.
    /// </summary>
    public static readonly string DIR_CONFIG_AI = DIR_CONFIG + "/AIConfs";
    public static readonly string DIR_CONFIG_AREA = DIR_CONFIG + "/AreaConfs";
    public static readonly string DIR_CONFIG_AVATAR = DIR_CONFIG + "/AvatarConfs";
    public static readonly string DIR_CONFIG_CHAPTER = DIR_CONFIG + "/ChapterConfs";
    public static readonly string DIR_CONFIG_FINDING = DIR_CONFIG + "/FindingConfs";
    public static readonly string DIR_CONFIG_SKILL = DIR_CONFIG + "/SkillConfig";

    /// <summary>
    /// 剧情目录
    /// </summary>
    public static readonly string DIR_STORY = "MCStory";

    /// <summary>
    /// 系统字体目录
    /// </summary>
    public static readonly string DIR_FONT_SYS = "Font/SysFont";

    /// <summary>
    /// 点阵字体目录
    /// </summary>
    public static readonly string DIR_FONT_BITMAP = "Font/BitmapFont";

    /// <summary>
    /// Shader包目录
    /// </summary>
    public static readonly string DIR_SHADER = "Shader";

    /// <summary>
    /// Shader贴图目录
    /// </summary>
    public static readonly string DIR_SHADER_MAP = "Shader/Map";

    /// <summary>
    /// Shader材质目录
    /// </summary>
    public static readonly string DIR_SHADER_MAT = "Shader/Mat";

    /// <summary>
    /// 游戏音乐包目录
    /// </summary>
    public static readonly string DIR_MUSIC = "Music";

    /// <summary>
    /// 游戏背景音乐包目录
    /// </summary>
    public static readonly string DIR_MUSIC_BG = "Music/BgMusic";

    /// <summary>
    /// 游戏音效音乐包目录
    /// </summary>
    public static readonly string DIR_MUSIC_EFFECT = "Music/EffectMusic";

    /// <summary>
    /// 游戏对话音乐包目录
    /// </summary>
    public static readonly string DIR_MUSIC_TALK = "Music/TalkMusic";

    /// <summary>
    /// UI贴图包目录
    /// </summary>
    public static readonly string DIR_UI_TEXTURES = "UI/Textures";

    /// <summary>
    /// UI图集包目录(旧的，暂时保留)
    /// </summary>
    public static readonly string DIR_UI_SPRITES = "UI/Sprites";

    /// <summary>
    /// UI物体包目录
    /// </summary>
    public static readonly string DIR_UI_PREFAB = "Prefab/UI";

    /// <summary>
    /// Effect物体包目录
    /// </summary>
    public static readonly string DIR_EFFECT_PREFAB = "Prefab/Effect";

    /// <summary>
    /// The prefab folders share the Prefab root; the model folders nest under Prefab/Model, so
    /// DIR_MODEL_PREFAB is the parent of the skin, texture and material folders.
    /// </summary>
    public static readonly string DIR_OTHER_PREFAB = "Prefab/Other";

    /// <summary>
    /// 模型配置包目录
    /// </summary>
    public static readonly string DIR_MODEL_SKIN = "Prefab/Model/Skin";

    /// <summary>
    /// 模型贴图包目录
    /// </summary>
    public static readonly string DIR_MODEL_TEX = "Prefab/Model/Texture";

    /// <summary>
    /// 模型材质包目录
    /// </summary>
    public static readonly string DIR_MODEL_MAT = "Prefab/Model/Material";

    /// <summary>
    /// 模型物体包目录
    /// </summary>
    public static readonly string DIR_MODEL_PREFAB = "Prefab/Model";

    /// <summary>
    /// 场景天空包目录
    /// </summary>
    public static readonly string DIR_SCENE_SKYBOX = "Scenes";

    /// <summary>
    /// 场景光照贴图包目录
    /// </summary>
    public static readonly string DIR_SCENE_LIGHTMAP = "Scenes";

    /// <summary>
    /// 场景包目录
    /// </summary>
    public static readonly string DIR_SCENE = "Scenes";
    #endregion

    #region 本地资源目录
    /// <summary>
    /// 本地根目录
    /// </summary>
    public static readonly string localResUrl =
        "jar:file://" + UnityEngine.Application.dataPath + "!/assets/";

    /// <summary>
    /// 本地资源目录
    /// </summary>
    public static readonly string localBundleUrl =
        localResUrl + DIR_BUNDLE + "/";


    /// <summary>
    /// 本地根目录WWW加载专用
    /// </summary>
    public static readonly string localResWwwUrl =
        "jar:file://" + UnityEngine.Application.dataPath + "!/assets/";

    /// <summary>
    /// 本地资源目录WWW加载专用
    /// </summary>
    public static readonly string localBundleWwwUrl =
        localResWwwUrl + DIR_BUNDLE + "/";

    /// <summary>
    /// 本地版本文件目录
    /// </summary>
    public static readonly string localVersionFileUrl =
        localResWwwUrl + VERSION_FILE_NAME;

    /// <summary>
    /// 本地MD5文件目录
    /// </summary>
    public static string localMD5FileUrl =
        localBundleWwwUrl + MD5_FILE_NAME;

    /// <summary>
    /// 本地初始化MD5文件目录
    /// </summary>
    public static string localInitMD5FileUrl =
        localBundleWwwUrl + MD5_INIT_FILE_NAME;

    /// <summary>
    /// 本地游戏全局定义文件目录
    /// </summary>
    public static string localGameDefineUrl =
        localResWwwUrl + GAME_DEFINE_FILE_NAME;
    #endregion

    public static string localDynamicGameDefineUrl =
            "http://dynamic-config.example/web/api/dynamic_value.php";

    #region Http资源目录
    /// <summary>
    /// 远程资源目录
    /// </summary>
    public static string remoteResUrl
    {
        get
        {
            // Read again on every access; the remote paths below concatenate onto it without
            // adding a separator, so any trailing slash must already be part of this value.
            return GameDefine.UpdateResUrl;
        }
    }

    /// <summary>
    /// 远程资源文件目录
    /// </summary>
    public static string remoteBundleUrl
    {
        get
        {
            // Versioned bundle folder: with remoteResUrl "R/" and remote version text "V", this
            // yields "R/V/assetbundles/". It is recomputed on each access, so it follows the
            // current VersionManager.remoteVersion.
            return string.Format("{0}{1}/{2}/", remoteResUrl, VersionManager.remoteVersion.ToString(), DIR_BUNDLE);
        }
    }

    /// <summary>
    /// 远程版本文件目录
    /// </summary>
    public static string remoteVersionFileUrl
    {
        get
        {
            // Unlike the MD5 list URL, this doesn't depend on VersionManager.remoteVersion;
            // version.txt sits at the remote root.
            return remoteResUrl + VERSION_FILE_NAME;
        }
    }

    /// <summary>
    /// 远程MD5文件目录
    /// </summary>
    public static string remoteMD5FileUrl
    {
        get
        {
            // The file list lives inside the versioned bundle folder, e.g.
            // R/V/assetbundles/filelist.txt.
            return remoteBundleUrl + MD5_FILE_NAME;
        }
    }

    /// <summary>
    /// 远程检测文件目录
    /// </summary>
    public static string remoteCheckFileUrl
    {
        get
        {
            // Like version.txt, the check file sits at the remote root and ignores the remote
            // version.
            return remoteResUrl + CHECK_FILE_NAME;
        }
    }
    #endregion

    /// <summary>
    /// Raw原始目录
    /// </summary>
    public static readonly string rawResUrl =
        UnityEngine.Application.dataPath + "/ResourcesAb/";

    /// <summary>
    /// Raw原始资源目录
    /// </summary>
    public static readonly string rawBundleUrl =
        rawResUrl + DIR_BUNDLE;

    /// <summary>
    /// Raw原始资源Asset目录编辑器模式专用(加载工程Asset)
    /// </summary>
    public static readonly string rawAssetUrl =
        "Assets/ResourcesAb/" + DIR_BUNDLE;

    /// <summary>
    /// 更新资源存放目录
    /// </summary>
    public static readonly string upgradeResUrl =
        UnityEngine.Application.persistentDataPath + "/Upgrade/";

    /// <summary>
    /// 更新资源存放目录
    /// </summary>
    public static readonly string upgradeBundleUrl =
        upgradeResUrl + DIR_BUNDLE + "/";

    /// <summary>
    /// 更新版本文件目录
    /// </summary>
    public static readonly string upgradeVersionFileUrl =
        upgradeResUrl + VERSION_FILE_NAME;

    /// <summary>
    /// 更新MD5文件目录
    /// </summary>
    public static string upgradeMD5FileUrl
    {
        get
        {
            // Resolves to <persistentDataPath>/Upgrade/assetbundles/filelist.txt.
            return upgradeBundleUrl + MD5_FILE_NAME;
        }
    }

    /// <summary>
    /// A separate UpgradeTemp folder beside Upgrade under persistentDataPath.
    /// </summary>
    public static readonly string upgradeTempResUrl =
        UnityEngine.Application.persistentDataPath + "/UpgradeTemp/";

    /// <summary>
    /// 获取相对于StreamingAssets的整个文件路径
    /// </summary>
    /// <param name="path">没有添加后缀的标准文件路径</param>
    public static string GetABFullPath(string path, bool isWWWLoad = false, bool isNeedAddMd5 = false)
    {
        // httpPath is the suffixed name used to address the file; localPath is the plain name used
        // as the dictionary key.
        string httpPath, localPath;

        // With isNeedAddMd5 the caller passes a plain path and the suffixed name is looked up,
        // e.g. ui/login.unity3d may map to ui/login_ab12cd.unity3d. Otherwise the caller passes
        // the suffixed name and RemoveMd5 derives the plain key.
        if (isNeedAddMd5)
        {
            httpPath = GetMd5Path(path);
            localPath = path;
        }
        else
        {
            httpPath = path;
            localPath = RemoveMd5(path);
        }

        // An empty key yields just the local bundle folder.
        if (string.IsNullOrEmpty(localPath))
            return localBundleUrl;

        // The downloaded copy takes precedence when its stored name differs from the local one or
        // has no local counterpart.
        if (IsResInUpgradeFolder(localPath))
        {
            return isWWWLoad ? "file:///" + StringUtils.CombineString(upgradeBundleUrl, httpPath).Replace('\\', '/') :
                StringUtils.CombineString(upgradeBundleUrl, httpPath);
        }

        // localResUrl and localResWwwUrl are built from the same text, so both branches currently
        // give the same prefix.
        return isWWWLoad ? StringUtils.CombineString(localBundleWwwUrl, httpPath) :
            StringUtils.CombineString(localBundleUrl, httpPath);
    }

    static bool IsResInUpgradeFolder(string path)
    {
        // Example: a key in both dictionaries with equal element 1 gives false, so the local copy
        // is used; a key only in upgradeMd5Dic, or with a different element 1, gives true.
        if (upgradeMd5Dic.ContainsKey(path))
        {
            if (!localMd5Dic.ContainsKey(path) || !upgradeMd5Dic[path][1].Equals(localMd5Dic[path][1]))
            {
                return true;
            }
        }

        return false;
    }

    static bool IsResInApk(string path)
    {
        // Membership alone decides; the stored name isn't checked.
        if (localMd5Dic.ContainsKey(path))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 得到最终资源的文件名字
    /// </summary>
    /// <param name="path">没有添加后缀的标准文件路径</param>
    /// <returns></returns>
    public static string GetMd5Path(string path)
    {
        // The upgrade side is checked first, so a changed downloaded name overrides the local one.
        if (IsResInUpgradeFolder(path))
        {
            return upgradeMd5Dic[path][1];
        }
        else if (IsResInApk(path))
        {
            return localMd5Dic[path][1];
        }
        else
        {
            // A path in neither dictionary logs an error and yields an empty name, which
            // GetABFullPath then joins to the local bundle folder.
            UnityEngine.Debug.LogErrorFormat("Asset Missing：{0}", path);
            return string.Empty;
        }
    }

    public static string GetMd5Path(string path, Dictionary<string, string[]> md5Dic)
    {
        // Looks only in the given dictionary and returns empty on a miss without logging, unlike
        // the one-argument overload.
        if (md5Dic.ContainsKey(path))
        {
            return md5Dic[path][1];
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// 得到本来的资源加载AB包的名字
    /// </summary>
    public static string RemoveMd5(string path)
    {
        // Example: ui/hero_skin_ab12cd.unity3d splits into extension .unity3d, directory ui and
        // file name hero_skin_ab12cd. Cutting at the last underscore leaves hero_skin, giving
        // ui/hero_skin.unity3d.
        string extension = Path.GetExtension(path);
        string directory = Path.GetDirectoryName(path);
        string fileName = Path.GetFileNameWithoutExtension(path);

        // Only the last underscore is cut, so underscores inside the name survive. A file name
        // without any underscore makes LastIndexOf return -1, and then Remove throws
        // ArgumentOutOfRangeException.
        string oldName = fileName.Remove(fileName.LastIndexOf("_"));

        // A bare file name has no directory, so no slash is prefixed.
        if (string.IsNullOrEmpty(directory))
        {
            return oldName + extension;
        }
        else
        {
            return string.Format("{0}/{1}{2}", directory, oldName, extension);
        }
    }
}
