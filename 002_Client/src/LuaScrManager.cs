using System;
using System.Collections.Generic;
using System.IO;
using GameBase.SingletonExt;
using LuaInterface;
using UnityEngine;

/// <summary>
/// The game's Lua: the main LuaState and its scripts. The scripts come from the Lua bundle (lua/lua.unity3d), one
/// TextAsset a script named after its file; DoFile finds a script by the file name of its module path, so
/// "network/protobuffer/proto_md5" reads proto_md5.lua.
/// </summary>
public class LuaScrManager : Singleton<LuaScrManager>
{
    const string LUA_BUNDLE = "lua/lua.unity3d";
    const string ENTRY_SCRIPT = "main";

    public static LuaScrManager GetInstance()
    {
        return Instance;
    }

    /// <summary>Called once Init has run the entry script.</summary>
    public Action LoadLuaFinishCallBack;

    LuaState _mainState;
    AssetBundle _bundle;
    readonly Dictionary<string, byte[]> _files = new Dictionary<string, byte[]>();

    /// <summary>Creates the main state with LuaBinder's types, opens the Lua bundle, runs the entry script, then calls LoadLuaFinishCallBack.</summary>
    public void Init()
    {
        _mainState = new LuaState();
        _mainState.FileReader = name => CacheFile(Path.GetFileName(name) + ".lua");
        LuaBinder.Bind(_mainState);
        _bundle = AssetBundle.LoadFromFile(ResURL.GetABFullPath(LUA_BUNDLE, false, true));
        _mainState.DoFile(ENTRY_SCRIPT);
        if (LoadLuaFinishCallBack != null)
        {
            LoadLuaFinishCallBack();
        }
    }

    /// <summary>Null before Init and after DestoryLuaState.</summary>
    public LuaState GetMainState()
    {
        return _mainState;
    }

    public object[] DoString(string chunk)
    {
        return _mainState.DoString(chunk);
    }

    /// <summary>The bytes of a script of the Lua bundle by its file name ("proto_md5.lua"), kept once read; null when the bundle has none.</summary>
    public byte[] CacheFile(string fileName)
    {
        byte[] bytes;
        if (!_files.TryGetValue(fileName, out bytes))
        {
            TextAsset script = Array.Find(_bundle.LoadAllAssets<TextAsset>(), t => t.name + ".lua" == fileName);
            if (script == null)
            {
                return null;
            }
            bytes = script.bytes;
            _files[fileName] = bytes;
        }
        return bytes;
    }

    public void DestoryLuaState()
    {
        if (_mainState != null)
        {
            _mainState.Dispose();
            _mainState = null;
        }
        if (_bundle != null)
        {
            _bundle.Unload(true);
            _bundle = null;
        }
        _files.Clear();
    }
}
