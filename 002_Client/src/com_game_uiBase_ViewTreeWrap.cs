/*
 * Exposes the static ViewTree UI root to Lua as a class whose base type is System.Object. Register
 * binds static methods, a zero-argument New constructor, a __tostring metamethod, and properties
 * for the canvases, masks and camera, all inside one BeginClass/EndClass scope. Each callback
 * checks its Lua arguments, converts them to C# types, forwards them to the matching static
 * ViewTree member, and returns the number of values it pushed. Exceptions raised inside the
 * try-wrapped callbacks become Lua errors through toluaL_exception. Only UGUIRootCanvas and
 * UICamera get setters; every other property is registered read-only.
 */
using System;

public class com_game_uiBase_ViewTreeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass binds ViewTree with System.Object as its base type. Every registration that
		// follows belongs to that class until EndClass.
		L.BeginClass(typeof(com.game.uiBase.ViewTree), typeof(System.Object));
		L.RegFunction("Init", Init);
		L.RegFunction("Show", Show);
		L.RegFunction("ShowFirstUIMask", ShowFirstUIMask);
		L.RegFunction("ShowSecondUIMask", ShowSecondUIMask);
		L.RegFunction("ShowThirdUIMask", ShowThirdUIMask);
		L.RegFunction("ShowFourthUIMask", ShowFourthUIMask);
		L.RegFunction("ShowFifthUIMask", ShowFifthUIMask);
		L.RegFunction("ShowAlertUIMask", ShowAlertUIMask);
		L.RegFunction("SetClickMask", SetClickMask);
		L.RegFunction("ShowView", ShowView);
		L.RegFunction("CloseView", CloseView);
		L.RegFunction("ClearImportantEntityUI", ClearImportantEntityUI);
		// New maps to the constructor wrapper. __tostring lets Lua's tostring reach the C#
		// object's ToString through Lua_ToString.
		L.RegFunction("New", _Createcom_game_uiBase_ViewTree);
		L.RegFunction("__tostring", Lua_ToString);
		// A null setter leaves a property readable but not assignable from Lua. UGUIRootCanvas and
		// UICamera are the only two registered here with setters.
		L.RegVar("UGUIRootCanvas", get_UGUIRootCanvas, set_UGUIRootCanvas);
		L.RegVar("UICamera", get_UICamera, set_UICamera);
		L.RegVar("MainUICanvas", get_MainUICanvas, null);
		L.RegVar("FirstUICanvas", get_FirstUICanvas, null);
		L.RegVar("SecondUICanvas", get_SecondUICanvas, null);
		L.RegVar("ThirdUICanvas", get_ThirdUICanvas, null);
		L.RegVar("FourthUICanvas", get_FourthUICanvas, null);
		L.RegVar("FifthUICanvas", get_FifthUICanvas, null);
		L.RegVar("AlertUICanvas", get_AlertUICanvas, null);
		L.RegVar("LoadingMaskCanvas", get_LoadingMaskCanvas, null);
		L.RegVar("SysAlertCanvas", get_SysAlertCanvas, null);
		L.RegVar("GuideUICanvas", get_GuideUICanvas, null);
		L.RegVar("FirstUIMask", get_FirstUIMask, null);
		L.RegVar("SecondUIMask", get_SecondUIMask, null);
		L.RegVar("ThirdUIMask", get_ThirdUIMask, null);
		L.RegVar("FourthUIMask", get_FourthUIMask, null);
		L.RegVar("FifthUIMask", get_FifthUIMask, null);
		L.RegVar("AlertUIMask", get_AlertUIMask, null);
		L.RegVar("ClickUIMask", get_ClickUIMask, null);
		L.EndClass();
	}

	/// <summary>
	/// Builds a ViewTree for Lua. lua_gettop gives the number of arguments passed, and only a call
	/// with none is accepted. ViewTree.New() returns a new object, while ViewTree.New(x) raises a
	/// Lua error naming the constructor.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _Createcom_game_uiBase_ViewTree(IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				com.game.uiBase.ViewTree obj = new com.game.uiBase.ViewTree();
				// PushObject places the new instance on the stack, and returning 1 tells Lua that
				// one result was produced.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: com.game.uiBase.ViewTree.New");
			}
		}
		catch (Exception e)
		{
			// An exception thrown while constructing is handed to toluaL_exception, which reports
			// it as a Lua error instead of letting it escape the callback.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			// CheckArgsCount requires exactly one argument. CheckUnityObject then raises an error
			// unless argument 1 is a GameObject, and only after both checks pass does
			// ViewTree.Init run.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			com.game.uiBase.ViewTree.Init(arg0);
			// Returning 0 tells Lua that no values were pushed.
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Show and the mask toggles that follow share one shape: exactly one argument, read as a
	/// boolean with luaL_checkboolean, passed to the static ViewTree method of the same name, with
	/// no result returned.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Show(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			com.game.uiBase.ViewTree.Show(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ShowFirstUIMask(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			com.game.uiBase.ViewTree.ShowFirstUIMask(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ShowSecondUIMask(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			com.game.uiBase.ViewTree.ShowSecondUIMask(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ShowThirdUIMask(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			com.game.uiBase.ViewTree.ShowThirdUIMask(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ShowFourthUIMask(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			com.game.uiBase.ViewTree.ShowFourthUIMask(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ShowFifthUIMask(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			com.game.uiBase.ViewTree.ShowFifthUIMask(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ShowAlertUIMask(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			com.game.uiBase.ViewTree.ShowAlertUIMask(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// SetClickMask uses the same single-boolean pattern as the Show callbacks. Any other argument
	/// count makes CheckArgsCount fail before the flag is read.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetClickMask(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			com.game.uiBase.ViewTree.SetClickMask(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// ShowView and CloseView take one numeric view id and forward it as an int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ShowView(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// luaL_checknumber raises a Lua error for a non-number. The cast to int then truncates
			// toward zero, so 12.8 is passed as 12.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			com.game.uiBase.ViewTree.ShowView(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CloseView(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Uses the same truncation as ShowView, so CloseView(12.8) targets the same id as
			// CloseView(12).
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			com.game.uiBase.ViewTree.CloseView(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ClearImportantEntityUI(IntPtr L)
	{
		try
		{
			// Takes no arguments; CheckArgsCount(L, 0) rejects any call that passes one.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			com.game.uiBase.ViewTree.ClearImportantEntityUI();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Backs the __tostring metamethod. The object at stack index 1 is turned into a string with
	/// ToString, and a null object yields nil instead. Either way, exactly one value is returned.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}

		return 1;
	}

	/// <summary>
	/// Each getter pushes the current value of a static ViewTree member and returns one result.
	/// None of them reads any argument from the Lua stack.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_UGUIRootCanvas(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, com.game.uiBase.ViewTree.UGUIRootCanvas);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_UICamera(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, com.game.uiBase.ViewTree.UICamera);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// MainUICanvas through ClickUIMask follow this same getter pattern and have no setter
	/// registered.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MainUICanvas(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, com.game.uiBase.ViewTree.MainUICanvas);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FirstUICanvas(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, com.game.uiBase.ViewTree.FirstUICanvas);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SecondUICanvas(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, com.game.uiBase.ViewTree.SecondUICanvas);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ThirdUICanvas(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, com.game.uiBase.ViewTree.ThirdUICanvas);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FourthUICanvas(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, com.game.uiBase.ViewTree.FourthUICanvas);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FifthUICanvas(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, com.game.uiBase.ViewTree.FifthUICanvas);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AlertUICanvas(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, com.game.uiBase.ViewTree.AlertUICanvas);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LoadingMaskCanvas(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, com.game.uiBase.ViewTree.LoadingMaskCanvas);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SysAlertCanvas(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, com.game.uiBase.ViewTree.SysAlertCanvas);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GuideUICanvas(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, com.game.uiBase.ViewTree.GuideUICanvas);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FirstUIMask(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, com.game.uiBase.ViewTree.FirstUIMask);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SecondUIMask(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, com.game.uiBase.ViewTree.SecondUIMask);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ThirdUIMask(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, com.game.uiBase.ViewTree.ThirdUIMask);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FourthUIMask(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, com.game.uiBase.ViewTree.FourthUIMask);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FifthUIMask(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, com.game.uiBase.ViewTree.FifthUIMask);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AlertUIMask(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, com.game.uiBase.ViewTree.AlertUIMask);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ClickUIMask(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, com.game.uiBase.ViewTree.ClickUIMask);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The assigned value is read from stack index 2, not 1. CheckUnityObject raises an error
	/// unless that value is a GameObject, and only then is the static member replaced. Returning 0
	/// means no results.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_UGUIRootCanvas(IntPtr L)
	{
		try
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			com.game.uiBase.ViewTree.UGUIRootCanvas = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_UICamera(IntPtr L)
	{
		try
		{
			// Works like the UGUIRootCanvas setter, but CheckUnityObject requires a Camera at
			// stack index 2 before ViewTree.UICamera is replaced.
			UnityEngine.Camera arg0 = (UnityEngine.Camera)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Camera));
			com.game.uiBase.ViewTree.UICamera = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
