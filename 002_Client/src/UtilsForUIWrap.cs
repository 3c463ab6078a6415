/*
 * Registers a static Lua library named UtilsForUI whose functions forward to the static UtilsForUI
 * helpers for components, alpha, child objects, copying, trimming and a date-time string. Each
 * callback checks its exact argument count and argument types, makes the call, pushes any return
 * value and returns the number of values pushed. A thrown exception becomes a Lua error.
 */
using System;
using LuaInterface;

public class UtilsForUIWrap
{
	/// <summary>
	/// BeginStaticLibs creates a plain table rather than a class, so Lua calls these with dot
	/// syntax, such as UtilsForUI.TrimString(s), and no instance is passed as argument 1.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("UtilsForUI");
		L.RegFunction("AddComponent", new LuaCSFunction(UtilsForUIWrap.AddComponent));
		L.RegFunction("GetComponent", new LuaCSFunction(UtilsForUIWrap.GetComponent));
		L.RegFunction("SetAlphaInChildren", new LuaCSFunction(UtilsForUIWrap.SetAlphaInChildren));
		L.RegFunction("SetAlpha", new LuaCSFunction(UtilsForUIWrap.SetAlpha));
		L.RegFunction("AddChild", new LuaCSFunction(UtilsForUIWrap.AddChild));
		L.RegFunction("GetChildObject", new LuaCSFunction(UtilsForUIWrap.GetChildObject));
		L.RegFunction("GetChildObjectInRoot", new LuaCSFunction(UtilsForUIWrap.GetChildObjectInRoot));
		L.RegFunction("CopyGameObject", new LuaCSFunction(UtilsForUIWrap.CopyGameObject));
		L.RegFunction("TrimString", new LuaCSFunction(UtilsForUIWrap.TrimString));
		L.RegFunction("RemoveAllChildren", new LuaCSFunction(UtilsForUIWrap.RemoveAllChildren));
		L.RegFunction("GetDateTimeStr", new LuaCSFunction(UtilsForUIWrap.GetDateTimeStr));
		L.EndStaticLibs();
	}

	/// <summary>
	/// The component is chosen by a type name string in argument 2, not by a Type object, and
	/// whatever UtilsForUI.AddComponent returns is pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddComponent(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// CheckUnityObject raises a Lua error if argument 1 is not a GameObject.
			UnityEngine.GameObject go = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			string componentName = ToLua.CheckString(L, 2);
			UnityEngine.Component obj = UtilsForUI.AddComponent(go, componentName);
			ToLua.Push(L, obj);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Mirrors AddComponent, but forwards to UtilsForUI.GetComponent with the same GameObject and
	/// name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetComponent(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject go = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			string componentName = ToLua.CheckString(L, 2);
			UnityEngine.Component obj = UtilsForUI.GetComponent(go, componentName);
			ToLua.Push(L, obj);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Returns 0 because nothing is pushed, and the alpha value is narrowed from the Lua double to
	/// float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetAlphaInChildren(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject parent = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			float alpha = (float)LuaDLL.luaL_checknumber(L, 2);
			UtilsForUI.SetAlphaInChildren(parent, alpha);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Unlike SetAlphaInChildren, argument 1 must be a UI Graphic component rather than a
	/// GameObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetAlpha(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.UI.Graphic comp = (UnityEngine.UI.Graphic)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.UI.Graphic));
			float alpha = (float)LuaDLL.luaL_checknumber(L, 2);
			UtilsForUI.SetAlpha(comp, alpha);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Argument order matters: the parent comes first and the other GameObject second. The
	/// GameObject that UtilsForUI.AddChild returns is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddChild(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject parent = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UnityEngine.GameObject go = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			UnityEngine.GameObject obj = UtilsForUI.AddChild(parent, go);
			ToLua.Push(L, obj);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetChildObject(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject parent = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			string name = ToLua.CheckString(L, 2);
			UnityEngine.GameObject go = UtilsForUI.GetChildObject(parent, name);
			ToLua.Push(L, go);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes a name alone with no GameObject, and pushes back whatever
	/// UtilsForUI.GetChildObjectInRoot returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetChildObjectInRoot(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string name = ToLua.CheckString(L, 1);
			UnityEngine.GameObject go = UtilsForUI.GetChildObjectInRoot(name);
			ToLua.Push(L, go);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CopyGameObject(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.GameObject go = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UnityEngine.GameObject obj = UtilsForUI.CopyGameObject(go);
			ToLua.Push(L, obj);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The input is read with CheckString and the result is pushed with lua_pushstring, so Lua
	/// receives the returned text as a new string value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TrimString(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string input = ToLua.CheckString(L, 1);
			string s = UtilsForUI.TrimString(input);
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Returns 0 because nothing is pushed back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveAllChildren(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.GameObject parentGo = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UtilsForUI.RemoveAllChildren(parentGo);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes no arguments, so any argument makes CheckArgsCount raise a Lua error. The returned
	/// string is pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDateTimeStr(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			string dateTimeStr = UtilsForUI.GetDateTimeStr();
			LuaDLL.lua_pushstring(L, dateTimeStr);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
