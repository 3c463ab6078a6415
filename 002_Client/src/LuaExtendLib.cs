using System;
using LuaInterface;
using UnityEngine;
using UnityEngine.Events;
using GameEvent;
using GameLoad;

public class LuaExtendLib
{
    public delegate void CALL_BACK_FUNC(UnityEngine.Object o);

    public static void DownLoadPanel(string panelName, LuaFunction luaLoadFinishedFun)
    {
        string path = GameBase.StringExt.StringUtils.CombineString(ResURL.DIR_UI_PREFAB, "/ModulePanel/", panelName);
        string assetName = ResourceManager.Instance.GetAssetName(AssetType.UIPrefab, path);
        ResourceManager.Instance.LoadAsset<UnityEngine.Object>(AssetType.UIPrefab, assetName, (obj) => {
            luaLoadFinishedFun.Call(obj);
        });
    }

    // 统一异步加载接口
    public static void DownLoadResourcesForLua(string name, LuaFunction luaLoadFinishedFun)
    {
        if (!string.IsNullOrEmpty(name))
        {
            string assetName = ResourceManager.Instance.GetAssetName(AssetType.UIPrefab, name);
            ResourceManager.Instance.LoadAsset<UnityEngine.Object>(AssetType.UIPrefab, assetName, (obj) =>{
                luaLoadFinishedFun.Call(obj);               
            });
        }
    }

    // 统一同步加载接口
    public static UnityEngine.Object DownLoadUnitForLua(string name)
    {
        if (!string.IsNullOrEmpty(name))
        {
            return ResourceManager.Instance.GetLoadedAsset<UnityEngine.Object>(AssetType.UIPrefab, name);
        }
        return null;
    }

    /// <summary>
    /// 释放ab缓存
    /// </summary>
    public static void UnloadAsset(string path)
    {
        ResourceManager.Instance.UnloadAsset(AssetType.UIPrefab, path);
    }

    public static string StringFormat(string source, LuaTable luaTable)
    {
        if (luaTable == null)
        {
            return source;
        }
        object[] param = luaTable.ToArray();
        return string.Format(source, param);
    }

    public static void ExitApp()
    {
        Alert.Show("是否退出游戏？", (o) =>
        {
            Application.Quit();
        }, null);
    }

    //为了测试修好要求不显示确定弹框就自动退出
    public static void ExitAppByKick()
    {
        Application.Quit();
    }


    public static void RestartApp()
    {
#if UNITY_IPHONE
        if (AppEngineIOS.IsRestart)
		{
			return;
		}
		AppEngineIOS.IsRestart = true;
		FullSel.Control.GetObject().ReStartGame();
#endif
    }
}
