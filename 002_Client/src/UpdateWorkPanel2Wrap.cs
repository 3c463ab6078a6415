/*
 * Exposes UpdateWorkPanel2 to Lua through the ToLua bridge. Register builds the class table, and
 * each private callback reads its arguments off the Lua stack, calls the panel, pushes any result
 * and returns how many values it pushed. Open, OpenWifiBox, Close and the Instance getter work on
 * the class itself, while the other methods and the property accessors expect the panel object at
 * stack index 1. The five UnityAction members can be read and written from Lua, and a Lua function
 * written to one is wrapped into a C# delegate first. Every callback except Lua_ToString turns a
 * thrown exception into a Lua error instead of letting it leave the callback.
 */
using System;
using LuaInterface;

public class UpdateWorkPanel2Wrap
{
	/// <summary>
	/// Must run with the LuaState before Lua code uses UpdateWorkPanel2. All registrations sit
	/// between BeginClass and EndClass, which scope them to this class table, and MonoBehaviour is
	/// named as the base type of the Lua class.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UpdateWorkPanel2), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("Open", new LuaCSFunction(UpdateWorkPanel2Wrap.Open));
		L.RegFunction("OpenWifiBox", new LuaCSFunction(UpdateWorkPanel2Wrap.OpenWifiBox));
		L.RegFunction("Close", new LuaCSFunction(UpdateWorkPanel2Wrap.Close));
		L.RegFunction("SetTip", new LuaCSFunction(UpdateWorkPanel2Wrap.SetTip));
		L.RegFunction("SetProgressByDiff", new LuaCSFunction(UpdateWorkPanel2Wrap.SetProgressByDiff));
		L.RegFunction("SetProgress", new LuaCSFunction(UpdateWorkPanel2Wrap.SetProgress));
		L.RegFunction("SetUpdateSize", new LuaCSFunction(UpdateWorkPanel2Wrap.SetUpdateSize));
		L.RegFunction("SetUpdateWorkState", new LuaCSFunction(UpdateWorkPanel2Wrap.SetUpdateWorkState));
		L.RegFunction("FinishAnalyzeLocalRes", new LuaCSFunction(UpdateWorkPanel2Wrap.FinishAnalyzeLocalRes));
		// __eq and __tostring are Lua metamethods, so Lua's == and tostring() on a panel route to
		// op_Equality and Lua_ToString.
		L.RegFunction("__eq", new LuaCSFunction(UpdateWorkPanel2Wrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(UpdateWorkPanel2Wrap.Lua_ToString));
		L.RegVar("OnStartLoadRes", new LuaCSFunction(UpdateWorkPanel2Wrap.get_OnStartLoadRes), new LuaCSFunction(UpdateWorkPanel2Wrap.set_OnStartLoadRes));
		L.RegVar("OnStartLoadApk", new LuaCSFunction(UpdateWorkPanel2Wrap.get_OnStartLoadApk), new LuaCSFunction(UpdateWorkPanel2Wrap.set_OnStartLoadApk));
		L.RegVar("OnEnterGame", new LuaCSFunction(UpdateWorkPanel2Wrap.get_OnEnterGame), new LuaCSFunction(UpdateWorkPanel2Wrap.set_OnEnterGame));
		L.RegVar("OnFinishSplash", new LuaCSFunction(UpdateWorkPanel2Wrap.get_OnFinishSplash), new LuaCSFunction(UpdateWorkPanel2Wrap.set_OnFinishSplash));
		L.RegVar("OnTryMore", new LuaCSFunction(UpdateWorkPanel2Wrap.get_OnTryMore), new LuaCSFunction(UpdateWorkPanel2Wrap.set_OnTryMore));
		// Passing null as the setter makes Instance read-only from Lua.
		L.RegVar("Instance", new LuaCSFunction(UpdateWorkPanel2Wrap.get_Instance), null);
		L.EndClass();
	}

	/// <summary>
	/// Static call taking exactly one boolean. CheckArgsCount rejects any other argument count, and
	/// luaL_checkboolean raises a Lua error if argument 1 is not a boolean. It returns 0 because
	/// nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Open(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			bool inGame = LuaDLL.luaL_checkboolean(L, 1);
			UpdateWorkPanel2.Open(inGame);
			result = 0;
		}
		catch (Exception e)
		{
			// toluaL_exception converts the caught exception into a Lua error, so it does not
			// escape into the native Lua side.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Accepts either a plain Lua function or an object that is already a UnityAction, and the Lua
	/// type of argument 1 picks the branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OpenWifiBox(IntPtr L)
	{
		int result;
		try
		{
			// Static as well: the only argument is the callback stored as OnTryMore.
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.Events.UnityAction onTryMore = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			// A non-function value must already be a UnityAction, and CheckObject raises a Lua
			// error for any other type.
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onTryMore = (UnityEngine.Events.UnityAction)ToLua.CheckObject(L, 1, typeof(UnityEngine.Events.UnityAction));
			}
			else
			{
				// DelegateFactory wraps the LuaFunction in a UnityAction, so invoking the delegate
				// from C# calls back into the Lua function.
				LuaFunction func = ToLua.ToLuaFunction(L, 1);
				onTryMore = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction), func) as UnityEngine.Events.UnityAction;
			}
			UpdateWorkPanel2.OpenWifiBox(onTryMore);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes no arguments, so a call with any argument fails the count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Close(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			UpdateWorkPanel2.Close();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Instance method. Lua passes the panel as argument 1, usually with colon syntax such as
	/// panel:SetTip(text), so the count of 2 includes the panel itself. A dot call such as
	/// panel.SetTip(text) passes one argument and fails the count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetTip(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// CheckObject raises a Lua error when argument 1 is not an UpdateWorkPanel2.
			UpdateWorkPanel2 updateWorkPanel = (UpdateWorkPanel2)ToLua.CheckObject(L, 1, typeof(UpdateWorkPanel2));
			string tip = ToLua.CheckString(L, 2);
			updateWorkPanel.SetTip(tip);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes three arguments: the panel, then two numbers passed to SetProgressByDiff in that
	/// order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetProgressByDiff(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			UpdateWorkPanel2 updateWorkPanel = (UpdateWorkPanel2)ToLua.CheckObject(L, 1, typeof(UpdateWorkPanel2));
			// Lua numbers arrive as doubles and are narrowed to float, so values beyond about
			// seven significant digits lose precision.
			float diff = (float)LuaDLL.luaL_checknumber(L, 2);
			float value = (float)LuaDLL.luaL_checknumber(L, 3);
			updateWorkPanel.SetProgressByDiff(diff, value);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same shape as SetProgressByDiff, but with a single number after the panel.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetProgress(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UpdateWorkPanel2 updateWorkPanel = (UpdateWorkPanel2)ToLua.CheckObject(L, 1, typeof(UpdateWorkPanel2));
			float value = (float)LuaDLL.luaL_checknumber(L, 2);
			updateWorkPanel.SetProgress(value);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetUpdateSize(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UpdateWorkPanel2 updateWorkPanel = (UpdateWorkPanel2)ToLua.CheckObject(L, 1, typeof(UpdateWorkPanel2));
			// The double is cast to int, which truncates toward zero: 1536.9 becomes 1536 and -2.5
			// becomes -2.
			int size = (int)LuaDLL.luaL_checknumber(L, 2);
			updateWorkPanel.SetUpdateSize(size);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetUpdateWorkState(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UpdateWorkPanel2 updateWorkPanel = (UpdateWorkPanel2)ToLua.CheckObject(L, 1, typeof(UpdateWorkPanel2));
			// The enum arrives as a boxed value and is unboxed as UpdateWorkState.
			GameUpdate.UpdateWorkState state = (GameUpdate.UpdateWorkState)ToLua.CheckObject(L, 2, typeof(GameUpdate.UpdateWorkState));
			updateWorkPanel.SetUpdateWorkState(state);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Only the panel itself is expected, and FinishAnalyzeLocalRes is called with no further
	/// arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FinishAnalyzeLocalRes(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UpdateWorkPanel2 updateWorkPanel = (UpdateWorkPanel2)ToLua.CheckObject(L, 1, typeof(UpdateWorkPanel2));
			updateWorkPanel.FinishAnalyzeLocalRes();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Backs Lua's == for panels. ToObject does not check types, so a cast throws if either side is
	/// not a UnityEngine.Object, and that is reported to Lua as an error. Unity's overloaded ==
	/// operator is used here, not plain reference equality.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool b = x == y;
			LuaDLL.lua_pushboolean(L, b);
			// Returns 1 because exactly one boolean was pushed.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Backs tostring(). It pushes the object's ToString text, or nil when argument 1 resolves to
	/// null, and either way one value is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		object o = ToLua.ToObject(L, 1);
		int result;
		if (o != null)
		{
			LuaDLL.lua_pushstring(L, o.ToString());
			result = 1;
		}
		else
		{
			LuaDLL.lua_pushnil(L);
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Property getter, where Lua passes the indexed panel as argument 1. If that is nil, ToObject
	/// yields null, the member access throws, and the catch reports "attempt to index
	/// OnStartLoadRes on a nil value". If it is some other object, the failed cast's own message is
	/// reported instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnStartLoadRes(IntPtr L)
	{
		int result;
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			UpdateWorkPanel2 updateWorkPanel = (UpdateWorkPanel2)o;
			UnityEngine.Events.UnityAction onStartLoadRes = updateWorkPanel.OnStartLoadRes;
			// Pushes the stored delegate back to Lua, which may be a wrapper that
			// set_OnStartLoadRes created around a Lua function.
			ToLua.Push(L, onStartLoadRes);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnStartLoadRes on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same pattern as get_OnStartLoadRes, reading OnStartLoadApk.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnStartLoadApk(IntPtr L)
	{
		int result;
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			UpdateWorkPanel2 updateWorkPanel = (UpdateWorkPanel2)o;
			UnityEngine.Events.UnityAction onStartLoadApk = updateWorkPanel.OnStartLoadApk;
			ToLua.Push(L, onStartLoadApk);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnStartLoadApk on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same pattern as get_OnStartLoadRes, reading OnEnterGame.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnEnterGame(IntPtr L)
	{
		int result;
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			UpdateWorkPanel2 updateWorkPanel = (UpdateWorkPanel2)o;
			UnityEngine.Events.UnityAction onEnterGame = updateWorkPanel.OnEnterGame;
			ToLua.Push(L, onEnterGame);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnEnterGame on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same pattern as get_OnStartLoadRes, reading OnFinishSplash.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnFinishSplash(IntPtr L)
	{
		int result;
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			UpdateWorkPanel2 updateWorkPanel = (UpdateWorkPanel2)o;
			UnityEngine.Events.UnityAction onFinishSplash = updateWorkPanel.OnFinishSplash;
			ToLua.Push(L, onFinishSplash);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnFinishSplash on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same pattern as get_OnStartLoadRes, reading OnTryMore.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnTryMore(IntPtr L)
	{
		int result;
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			UpdateWorkPanel2 updateWorkPanel = (UpdateWorkPanel2)o;
			UnityEngine.Events.UnityAction onTryMore = updateWorkPanel.OnTryMore;
			ToLua.Push(L, onTryMore);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnTryMore on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Reads the static Instance, so no panel argument is read and no argument count is checked.
	/// Whatever Instance holds is pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		int result;
		try
		{
			ToLua.Push(L, UpdateWorkPanel2.Instance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Property setter, where argument 1 is the panel and argument 2 is the new value. A Lua
	/// function is wrapped by DelegateFactory into a UnityAction, and any other value goes through
	/// CheckObject and must already be a UnityAction. A nil panel and a wrong type are reported the
	/// same way as in the getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnStartLoadRes(IntPtr L)
	{
		int result;
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			UpdateWorkPanel2 updateWorkPanel = (UpdateWorkPanel2)o;
			UnityEngine.Events.UnityAction onStartLoadRes = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onStartLoadRes = (UnityEngine.Events.UnityAction)ToLua.CheckObject(L, 2, typeof(UnityEngine.Events.UnityAction));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onStartLoadRes = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction), func) as UnityEngine.Events.UnityAction;
			}
			// Plain assignment replaces any previous handler rather than combining with it as +=
			// would.
			updateWorkPanel.OnStartLoadRes = onStartLoadRes;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnStartLoadRes on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same as set_OnStartLoadRes, storing into OnStartLoadApk.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnStartLoadApk(IntPtr L)
	{
		int result;
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			UpdateWorkPanel2 updateWorkPanel = (UpdateWorkPanel2)o;
			UnityEngine.Events.UnityAction onStartLoadApk = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onStartLoadApk = (UnityEngine.Events.UnityAction)ToLua.CheckObject(L, 2, typeof(UnityEngine.Events.UnityAction));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onStartLoadApk = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction), func) as UnityEngine.Events.UnityAction;
			}
			updateWorkPanel.OnStartLoadApk = onStartLoadApk;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnStartLoadApk on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same as set_OnStartLoadRes, storing into OnEnterGame.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnEnterGame(IntPtr L)
	{
		int result;
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			UpdateWorkPanel2 updateWorkPanel = (UpdateWorkPanel2)o;
			UnityEngine.Events.UnityAction onEnterGame = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onEnterGame = (UnityEngine.Events.UnityAction)ToLua.CheckObject(L, 2, typeof(UnityEngine.Events.UnityAction));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onEnterGame = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction), func) as UnityEngine.Events.UnityAction;
			}
			updateWorkPanel.OnEnterGame = onEnterGame;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnEnterGame on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same as set_OnStartLoadRes, storing into OnFinishSplash.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnFinishSplash(IntPtr L)
	{
		int result;
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			UpdateWorkPanel2 updateWorkPanel = (UpdateWorkPanel2)o;
			UnityEngine.Events.UnityAction onFinishSplash = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onFinishSplash = (UnityEngine.Events.UnityAction)ToLua.CheckObject(L, 2, typeof(UnityEngine.Events.UnityAction));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onFinishSplash = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction), func) as UnityEngine.Events.UnityAction;
			}
			updateWorkPanel.OnFinishSplash = onFinishSplash;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnFinishSplash on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same as set_OnStartLoadRes, storing into OnTryMore.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnTryMore(IntPtr L)
	{
		int result;
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			UpdateWorkPanel2 updateWorkPanel = (UpdateWorkPanel2)o;
			UnityEngine.Events.UnityAction onTryMore = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onTryMore = (UnityEngine.Events.UnityAction)ToLua.CheckObject(L, 2, typeof(UnityEngine.Events.UnityAction));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onTryMore = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction), func) as UnityEngine.Events.UnityAction;
			}
			updateWorkPanel.OnTryMore = onTryMore;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnTryMore on a nil value" : e.Message);
		}
		return result;
	}
}
