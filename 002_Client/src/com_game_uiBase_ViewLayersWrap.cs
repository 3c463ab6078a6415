/*
 * Exposes the ViewLayers enum to Lua as a read-only table. Register opens an enum scope on the
 * given LuaState, binds one getter per member plus an IntToEnum converter, and then closes the
 * scope. Each getter is a static callback that pushes one enum value and reports one result.
 * Register has to run before any Lua code reads ViewLayers.
 */
using System;

public class com_game_uiBase_ViewLayersWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginEnum and EndEnum bracket the registrations. Every RegVar passes null as its setter,
		// so Lua can read the members but cannot assign them.
		L.BeginEnum(typeof(com.game.uiBase.ViewLayers));
		L.RegVar("MainBaseLayer", get_MainBaseLayer, null);
		L.RegVar("FirstBaseLayer", get_FirstBaseLayer, null);
		L.RegVar("SecondBaseLayer", get_SecondBaseLayer, null);
		L.RegVar("ThirdBaseLayer", get_ThirdBaseLayer, null);
		L.RegVar("FourthBaseLayer", get_FourthBaseLayer, null);
		L.RegVar("FifthBaseLayer", get_FifthBaseLayer, null);
		L.RegVar("AlertBaseLayer", get_AlertBaseLayer, null);
		L.RegVar("QuickTipsBaseLayer", get_QuickTipsBaseLayer, null);
		L.RegVar("MaskLoadingBaseLayer", get_MaskLoadingBaseLayer, null);
		L.RegVar("SysAlertgBaseLayer", get_SysAlertgBaseLayer, null);
		L.RegVar("GuideBaseLayer", get_GuideBaseLayer, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	/// <summary>
	/// The attribute marks the static method as a native callback for the Lua runtime. The returned
	/// 1 is the count of values pushed on the Lua stack, and every getter below follows the same
	/// pattern.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MainBaseLayer(IntPtr L)
	{
		LuaInterface.ToLua.Push(L, com.game.uiBase.ViewLayers.MainBaseLayer);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FirstBaseLayer(IntPtr L)
	{
		LuaInterface.ToLua.Push(L, com.game.uiBase.ViewLayers.FirstBaseLayer);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SecondBaseLayer(IntPtr L)
	{
		LuaInterface.ToLua.Push(L, com.game.uiBase.ViewLayers.SecondBaseLayer);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ThirdBaseLayer(IntPtr L)
	{
		LuaInterface.ToLua.Push(L, com.game.uiBase.ViewLayers.ThirdBaseLayer);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FourthBaseLayer(IntPtr L)
	{
		LuaInterface.ToLua.Push(L, com.game.uiBase.ViewLayers.FourthBaseLayer);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FifthBaseLayer(IntPtr L)
	{
		LuaInterface.ToLua.Push(L, com.game.uiBase.ViewLayers.FifthBaseLayer);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AlertBaseLayer(IntPtr L)
	{
		LuaInterface.ToLua.Push(L, com.game.uiBase.ViewLayers.AlertBaseLayer);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_QuickTipsBaseLayer(IntPtr L)
	{
		LuaInterface.ToLua.Push(L, com.game.uiBase.ViewLayers.QuickTipsBaseLayer);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MaskLoadingBaseLayer(IntPtr L)
	{
		LuaInterface.ToLua.Push(L, com.game.uiBase.ViewLayers.MaskLoadingBaseLayer);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SysAlertgBaseLayer(IntPtr L)
	{
		LuaInterface.ToLua.Push(L, com.game.uiBase.ViewLayers.SysAlertgBaseLayer);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GuideBaseLayer(IntPtr L)
	{
		LuaInterface.ToLua.Push(L, com.game.uiBase.ViewLayers.GuideBaseLayer);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Reads argument 1 with lua_tonumber and truncates toward zero, so 2.9 becomes 2 and -1.5
		// becomes -1. A non-numeric argument reads as 0.
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		// The enum cast does no range check, so an integer with no named member still yields a
		// ViewLayers value and is pushed unchanged.
		com.game.uiBase.ViewLayers o = (com.game.uiBase.ViewLayers)arg0;
		LuaInterface.ToLua.Push(L, o);
		return 1;
	}
}
