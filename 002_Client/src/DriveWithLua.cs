/*
 * Boots the client from the first scene and starts the Lua side. Awake keeps the object across
 * scenes, sets frame rate, background running and screen sleep, adds support components, saves the
 * device brightness and starts loading the UI root prefab asynchronously. Each later step runs
 * from the previous step's callback. LoadCallBack builds the canvas, socket and login objects and
 * starts the Lua load. FinishLoadLua starts the config import, FinishLoadConfig loads the main
 * font, and FinishLoadLRichText calls UpdateWorkPanel2.Close and opens the login panel. After
 * that, Update handles the back key, forwards touch starts to Lua and restores the saved
 * brightness while the screen is touched.
 */
using UnityEngine;
using GameBase.LogExt;
using GameEvent;
using UnityEngine.UI;
using GameUpdate;
using GameBase.SingletonExt;
using com.game.uiBase;
using GameData;
using UnityEngine.Events;
using GameLoad;
using GameBase.ColorExt;
using System;
using GameBase.UtilsExt;
using GameBase.StringExt;
using GameBase.FPSExt;
using LuaInterface;
using Lui;
/// 类    名：DriveWithLua
/// 描    述：以Lua脚本和LuaState直接驱动的类，并且这个类本身也是Lua层的C#层入口
///           会首先运行这个脚本，并开始从C#委托加载Lua，将初始化好的Lua层的后续工作启动
/// 注    意：需要挂到初始场景的Camera下

public class DriveWithLua : SingletonMonoBehaviour<DriveWithLua>
{
    public static float ScreenBrightness; //屏幕亮度
    public static bool isTouch = false;
    private ConfigImporter _configImporter;


    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(gameObject);
        Init();
        // These calls run as soon as Init returns, before the asynchronous UI load finishes, so
        // the tip stays until FinishLoadLRichText calls UpdateWorkPanel2.Close.
        UpdateWorkPanel2.Instance.SetUpdateWorkState(GameUpdate.UpdateWorkState.INITIAL_FILE_STATE);
        UpdateWorkPanel2.Instance.SetTip("正在进入游戏");
    }


    void Init()
    {
        EnableLog(GameDefine.IsOpenLog);
        Application.targetFrameRate = 30;
        Application.runInBackground = true;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        AddSdkComponent();
        AddExtraComponent();
        //获取屏幕当前亮度并保存，方便后面做处理
        ScreenBrightness = NativeFunctionTool.Instance.GetScreenBrightness();
        InitUIRoot();
    }

    /// <summary>
    /// This can run before the Lua state exists, and then only the C# switches change. LoadConfig
    /// calls it again after LuaScrManager.Init so that the Lua function EnableLuaLog gets the same
    /// setting. Unity's own logger is always left on, and the game-level switches carry the
    /// setting.
    /// </summary>
    public void EnableLog(bool isEnable)
    {
        Debug.logger.logEnabled = true;
        GameDefine.IsOpenLog = isEnable;
        GameLogManager.Instance.IsEnableLog = isEnable;
        Util.EnableProto = isEnable;
        Debugger.useLog = isEnable;
        LuaState mainState = LuaScrManager.GetInstance().GetMainState();
        if (mainState != null)
        {
            LuaFunction luaFunc = mainState.GetFunction("EnableLuaLog", true);
            luaFunc.Call(isEnable);
            luaFunc.Dispose();
        }
    }

    void AddSdkComponent()
    {
        GameObject pluginCallBack = PluginToolCallBack.Instance.gameObject;

        TryAddComponent<SDKCallBack>(pluginCallBack);
        TryAddComponent<NativeFunctionTool>(gameObject);
    }

    void AddExtraComponent()
    {
        TryAddComponent<GlobalTimer>(gameObject); //挂载自定义Timer
        TryAddComponent<CTimerManager>(gameObject);
        TryAddComponent<PhoneInfo>(gameObject);
    }

    /// <summary>
    /// Adds T only when the object has none yet, so repeated setup does not stack duplicate
    /// components.
    /// </summary>
    void TryAddComponent<T>(GameObject go) where T : MonoBehaviour
    {
        if (go.GetComponent<T>() == null)
        {
            go.AddComponent<T>();
        }
    }

    void InitUIRoot()
    {
        string prefabStr = "Prefab/UI/Panel/UGUIRootCanvas";
        string assetPath = ResourceManager.Instance.GetAssetName(AssetType.UIPrefab, prefabStr);
        ResourceManager.Instance.LoadAsset<UnityEngine.Object>(AssetType.UIPrefab, assetPath, LoadCallBack);
    }

    void LoadCallBack(UnityEngine.Object o)
    {
        var go = Instantiate(o) as GameObject;
        go.name = o.name;

        var scaler = go.GetComponent<CanvasScaler>();

        // The scaler matches height (1) when width divided by height is at least this ratio, and
        // width (0) otherwise. For example, 1080x1920 gives 0.5625, so 1, and 1080x2340 gives
        // about 0.46, so 0.
        float designVal = 0.5622189f;
        float curVal = (float)Screen.width / Screen.height;

        scaler.matchWidthOrHeight = designVal <= curVal ? 1 : 0;

        ViewTree.Init(go);
        DontDestroyOnLoad(go);

        InitSocket();
        InitNetModel();

        LoadConfig();
    }

    void LoadConfig()
    {
        ServerListManager.Instance.InitServerlistLoader(gameObject);
        // The callback is assigned before Init so it is already in place when the Lua load
        // completes; it continues the chain in FinishLoadLua.
        LuaScrManager.Instance.LoadLuaFinishCallBack = FinishLoadLua;
        LuaScrManager.Instance.Init();
        GetInstance().EnableLog(GameDefine.IsOpenLog);
    }

    void FinishLoadLua()
    {
        ConfigManager.isResourcesLoad = false;
        ConfigImporter.isResourcesLoad = false;
        ConfigImporter.platform = "Android";
        _configImporter = gameObject.AddComponent<ConfigImporter>();
        _configImporter.GetAbFullPath = ResURL.GetABFullPath;
        // The added ConfigImporter component drives the import, and FinishLoadConfig runs when it
        // reports completion.
        _configImporter.SetCompleteHandler(FinishLoadConfig);
    }

    void FinishLoadConfig()
    {
        AssetType assetType = AssetType.FontSystem;
        ResourceManager.Instance.LoadAsset<UnityEngine.Object>(assetType, ResourceManager.Instance.GetAssetName(assetType, "MainFont"), o =>
        {
            // If the loaded asset is not a Font, FinishLoadLRichText is never called, so the login
            // panel is not shown.
            if (o is UnityEngine.Font)
            {
                LRichText.DefaultFont = o as UnityEngine.Font;
                LRichText.SetSpriteAction = SpriteManager.Instance.SetImage;
                LRichText.GetSpriteSizeFunc = SpriteManager.Instance.GetSpriteSize;
                FinishLoadLRichText();
            }
        });
    }

    /// <summary>
    /// 完成LRichText资源加载调用
    /// </summary>
    public static void FinishLoadLRichText()
    {
        UpdateWorkPanel2.Close();
        RichText.funLoadSprite = (image, spriteName) => { SpriteManager.Instance.SetImage(image, spriteName, false); };
        ViewTree.ShowView(ModulePanelID.LOGIN_PANEL);
    }

    void InitSocket()
    {
        // The socket components live on a child of this persistent object, so they survive scene
        // loads together with it.
        GameObject socketLayer = new GameObject();
        socketLayer.name = "ClientSocket";
        UtilsForUI.AddChild(gameObject, socketLayer);

        socketLayer.AddComponent<NetAppLayer>();
        socketLayer.AddComponent<CrossServerManager>();

        DontDestroyOnLoad(gameObject);
    }
    // 初始化网络线程和与界面通讯相关
    void InitNetModel()
    {
        gameObject.AddComponent<LoginControl>();
    }

    protected override void OnDestroy()
    {
        LuaScrManager.Instance.DestoryLuaState();
        base.OnDestroy();
    }

    /////////////////////////////////////系统生命流程函数/////////////////////////////
    void Update()
    {
        // In Unity the Android back button also reports Escape, so both leave through
        // LuaExtendLib.ExitApp.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            LuaExtendLib.ExitApp();
        }
        SendTouchEvent();

        //控制调节屏幕亮度
        isTouch = Input.touchCount > 0;
        // While any finger is down, the periodic brightness call is stopped. A changed brightness
        // is set back to the value saved at startup, scaled by 255 and rounded up, so 0.5 becomes
        // 128. With no touch the periodic call is started again.
        if (isTouch)
        {
            float changeBright = NativeFunctionTool.Instance.GetScreenBrightness();
            PhoneInfo.Instance.StopScreenBringhtnessCall();
            if (changeBright != ScreenBrightness)
            {
                NativeFunctionTool.Instance.SetScreenBrightness(Mathf.CeilToInt(ScreenBrightness * 255f));
            }
        }
        else
        {
            PhoneInfo.Instance.StartScreenBringhtnessCall();
        }
    }

    //检查屏幕点击事件
    void SendTouchEvent()
    {
        var haveTouch = false;

        #region SingleTouch
        // Only the Began phase of the first touch counts, so one event goes out per touch start,
        // not every frame a finger stays down.
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            haveTouch = true;
            CSharpDispatcher.DispatchToLua(CSharpEvent.C2L_TOUCH_EVENT, null, null, null);
        }
        #endregion
    }

    //手机退出
    void OnApplicationQuit()
    {
        CSharpDispatcher.DispatchToLua(CSharpEvent.C2L_APPLICATION_QUIT, null, null, null);
    }

    //添加测试GM系统
    void AddTest()
    {
        AddTestGmView();
        AddFps();
    }

    void AddTestGmView()
    {
        string prefabStr = "Prefab/UI/ModulePanel/UGUIGmPanel";
        string assetPath = ResourceManager.Instance.GetAssetName(AssetType.UIPrefab, prefabStr);
        // Anchors at 0 and 1 with zero offsets make the panel stretch to fill the alert canvas.
        ResourceManager.Instance.LoadAsset<UnityEngine.Object>(AssetType.UIPrefab, assetPath, delegate (UnityEngine.Object o)
        {
            GameObject go = Instantiate(o) as GameObject;
            UtilsForUI.AddChild(ViewTree.AlertUICanvas, go);
            RectTransform rec = go.GetComponent<RectTransform>();
            rec.anchorMin = Vector2.zero;
            rec.anchorMax = Vector2.one;
            rec.anchoredPosition = new Vector2(0.5f, 0.5f);
            rec.offsetMax = Vector2.zero;
            rec.offsetMin = Vector2.zero;
        });
    }

    void AddFps()
    {
        AddComponent<FPSCounter>();
    }
}
