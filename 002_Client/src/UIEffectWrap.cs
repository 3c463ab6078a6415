/// <summary>
/// Binds the UIEffect MonoBehaviour to Lua, naming MonoBehaviour as its base type in the class
/// block. It registers four instance methods, Lua __eq and __tostring metamethods, and
/// getter/setter pairs for effectName and duration. Each method callback checks the argument count,
/// fetches the component from stack slot 1 with a type check, converts any further arguments and
/// forwards the call. The property accessors fetch the receiver with no type check, so a nil
/// receiver can be reported in Lua-style wording. Exceptions are caught in each callback and passed
/// to toluaL_exception.
/// </summary>
public class UIEffectWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIEffect), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("AddOnFinish", new LuaInterface.LuaCSFunction(AddOnFinish));
		L.RegFunction("Play", new LuaInterface.LuaCSFunction(Play));
		L.RegFunction("Stop", new LuaInterface.LuaCSFunction(Stop));
		L.RegFunction("DestroySelf", new LuaInterface.LuaCSFunction(DestroySelf));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		// Unlike the enum entries, both properties get a setter, so Lua can assign effectName and
		// duration directly.
		L.RegVar("effectName", new LuaInterface.LuaCSFunction(get_effectName), new LuaInterface.LuaCSFunction(set_effectName));
		L.RegVar("duration", new LuaInterface.LuaCSFunction(get_duration), new LuaInterface.LuaCSFunction(set_duration));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int AddOnFinish(System.IntPtr L)
	{
		try
		{
			// Exactly two slots are expected: the component at index 1, as a colon call passes it,
			// and the callback at index 2. Any other count fails before the component is touched.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIEffect obj = (UIEffect)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIEffect));
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			obj.AddOnFinish(arg0);
			// Returns 0 because nothing is pushed back to Lua.
			return 0;
		}
		catch(System.Exception e)
		{
			// Exceptions from the checks or the forwarded call are caught here rather than left to
			// cross the native Lua call boundary. The result of toluaL_exception becomes the
			// callback's return value.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Play(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIEffect obj = (UIEffect)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIEffect));
			obj.Play();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Stop(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIEffect obj = (UIEffect)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIEffect));
			obj.Stop();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int DestroySelf(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIEffect obj = (UIEffect)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIEffect));
			obj.DestroySelf();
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
			// ToObject is used without a type check, so nil arrives as null. A non-Unity object in
			// either slot makes the cast throw and lands in the catch.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's overloaded == is used, so a destroyed component compares equal to nil, and
			// two handles to the same component compare equal.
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
		// Runs without a try block. A nil receiver produces nil rather than an error.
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

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_effectName(System.IntPtr L)
	{
		// o is declared outside the try so the catch can tell a nil receiver from other failures.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIEffect obj = (UIEffect)o;
			// With a nil receiver the cast succeeds and this access throws, which the catch
			// reports as "attempt to index effectName on a nil value". A receiver of another type
			// fails the cast and keeps its own message.
			string ret = obj.effectName;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index effectName on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_duration(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIEffect obj = (UIEffect)o;
			float ret = obj.duration;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index duration on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_effectName(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIEffect obj = (UIEffect)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.effectName = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index effectName on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_duration(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIEffect obj = (UIEffect)o;
			// luaL_checknumber rejects a non-number. The Lua double is narrowed to float, so a
			// value like 0.1 is stored only approximately.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.duration = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index duration on a nil value" : e.Message);
		}
	}
}
