/// <summary>
/// Exposes CrossServerManager to Lua through ToLua: Register builds the class table with
/// SingletonMonoBehaviour&lt;CrossServerManager&gt; as its base and binds each static callback
/// below under a Lua name. Each callback reads its arguments from the Lua stack, with self at index
/// 1, calls the matching member and returns how many values it pushed back. All callbacks except
/// Lua_ToString catch exceptions and pass them to toluaL_exception, so failures surface as Lua
/// errors.
/// </summary>
public class CrossServerManagerWrap
{
	public CrossServerManagerWrap() {}
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass must come before the registrations and EndClass after them, because the
		// members registered in between are placed on this class's table.
		L.BeginClass(typeof(CrossServerManager), typeof(GameBase.SingletonExt.SingletonMonoBehaviour<CrossServerManager>), null);
		L.RegFunction("Disconnect", new LuaInterface.LuaCSFunction(Disconnect));
		L.RegFunction("ConnectServer", new LuaInterface.LuaCSFunction(ConnectServer));
		L.RegFunction("SetConnectBack", new LuaInterface.LuaCSFunction(SetConnectBack));
		L.RegFunction("Close", new LuaInterface.LuaCSFunction(Close));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		// isCrossServer is exposed as a field-like variable: reading it in Lua runs the getter,
		// and assigning to it runs the setter.
		L.RegVar("isCrossServer", new LuaInterface.LuaCSFunction(get_isCrossServer), new LuaInterface.LuaCSFunction(set_isCrossServer));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Disconnect(System.IntPtr L)
	{
		try
		{
			// The count includes self, so Lua calls this as obj:Disconnect() with no further
			// arguments.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			CrossServerManager obj = (CrossServerManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(CrossServerManager));
			obj.Disconnect();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ConnectServer(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			CrossServerManager obj = (CrossServerManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(CrossServerManager));
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// luaL_checknumber yields a double, and the cast truncates toward zero; for example,
			// 8080.7 becomes 8080.
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.ConnectServer(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetConnectBack(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			CrossServerManager obj = (CrossServerManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(CrossServerManager));
            Client.ConnectDelegate arg0 = null;
			// The callback can be a plain Lua function, which DelegateFactory wraps into a
			// ConnectDelegate. Any other value must already be a ConnectDelegate object and is
			// type-checked as one.
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);
			
			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (Client.ConnectDelegate)LuaInterface.ToLua.CheckObject(L, 2, typeof(Client.ConnectDelegate));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(Client.ConnectDelegate), func) as Client.ConnectDelegate;
			}
			
			obj.SetConnectBack(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Close(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			CrossServerManager obj = (CrossServerManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(CrossServerManager));
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.Close(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// The comparison goes through UnityEngine.Object's overloaded ==, so a destroyed
			// object compares equal to null instead of being compared by reference alone.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// This returns 1 because exactly one boolean was pushed.
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// There is no try block here; when self is nil, nil is pushed instead of a string.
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

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_isCrossServer(System.IntPtr L)
	{
		// o is declared outside the try so the catch can tell a nil self, reported as an
		// index-on-nil error, apart from other failures, which are reported with the exception's
		// own message.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// When self is nil the cast yields null, and the property read throws into the catch
			// below.
			CrossServerManager obj = (CrossServerManager)o;
			System.Boolean ret = obj.isCrossServer;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isCrossServer on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_isCrossServer(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			CrossServerManager obj = (CrossServerManager)o;
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.isCrossServer = arg0;
			// A setter pushes nothing back, so it returns 0.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isCrossServer on a nil value" : e.Message);
		}
	}
}
