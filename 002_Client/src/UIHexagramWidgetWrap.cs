/// <summary>
/// Binds UIHexagramWidget, a RawImage subclass, to Lua with two forwarded methods plus __eq and
/// __tostring metamethods. It uses the same pattern as the UIEffect binding: check the argument
/// count, fetch the widget from slot 1, convert the arguments and forward the call, with exceptions
/// passed to toluaL_exception.
/// </summary>
public class UIHexagramWidgetWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIHexagramWidget), typeof(UnityEngine.UI.RawImage));
		L.RegFunction("SetPropList", new LuaInterface.LuaCSFunction(SetPropList));
		L.RegFunction("PlayAnimation", new LuaInterface.LuaCSFunction(PlayAnimation));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SetPropList(System.IntPtr L)
	{
		try
		{
			// Three slots are expected: the widget, a Lua array of numbers, and a boolean.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UIHexagramWidget obj = (UIHexagramWidget)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIHexagramWidget));
			// CheckNumberArray builds a float[] from the Lua array. No length is enforced here, so
			// whatever count the array holds is forwarded.
			float[] arg0 = LuaInterface.ToLua.CheckNumberArray<float>(L, 2);
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			obj.SetPropList(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayAnimation(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIHexagramWidget obj = (UIHexagramWidget)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIHexagramWidget));
			obj.PlayAnimation();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's == applies, so a destroyed widget compares equal to nil.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
	{
		// Not wrapped in try. A nil receiver yields nil.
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
}
