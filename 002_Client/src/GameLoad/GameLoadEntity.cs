namespace GameLoad
{
    /// <summary>
    /// 资源类型,必须按顺序添加，删除只用改注释，加载方式可查看Init_PathManager，可用来加载子文件下的文件
    /// </summary>
    public enum AssetType
    {
        //Root
        Manifest = 0,				//manifest.mf
        /// <summary>
        /// Values are implicit in declaration order from Manifest = 0, so Assembly is 1 and
        /// SceneLightmap is 20. Inserting or removing a member shifts every later value.
        /// </summary>
        Assembly,					//Root/AssetBundles/Assembly
        Lua,						//Root/AssetBundles/Lua
        Config,                    //Root/AssetBundles/Config

        FontSystem,					//Fonts/System
        FontBitmap,					//Fonts/Bitmap

        Shader,						//Shader

        StoryPrefab,				//Story/AssetBundles/StoryPrefab
        StoryScript,				//Story/AssetBundles/StoryScript

        Music,						//Music/AssetBundles

        UIPrefab,					//UI/AssetBundles/UIPrefab
        UISprite,					//UI/AssetBundles/UISprite
        UITexture,					//UI/AssetBundles/UITexture

        Effect,						//Effect/AssetBundles
        Model,						//Model/AssetBundles
        ModelSkin,                  //Model/Model_Skin/AssetBundles
        /// <summary>
        /// Same folder as ModelSkin; only the enum value tells them apart.
        /// </summary>
        ModelMat,                   //Model/Model_Skin/AssetBundles
        PrefabOther,				//Prefab/AssetBundles

        Scene,						//Scene/AssetBundles
        SceneSkybox,				//Scene/AssetBundles/skybox
        SceneLightmap				//Scene/AssetBundles/lightmap
    }

    /// <summary>
    /// 资源加载类型
    /// </summary>
    public enum LoadType
    {
        Async,
        Sync
    }

    /// <summary>
    /// 资源加载情况
    /// </summary>
    public enum LoadState
    {
        /// <summary>
        /// Unload is value 0, the default for an unset field.
        /// </summary>
        Unload,
        Initialized,
        Standby,
        Loading,
        Loaded,
        NoneForTest//测试用错误状态
    }

    /// <summary>
    /// 资源卸载情况
    /// </summary>
    public enum UnloadType
    {
        True,
        False
    }
}
