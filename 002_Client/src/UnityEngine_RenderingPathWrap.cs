/// <summary>
/// Exposes the UnityEngine.RenderingPath enum to Lua. Register opens an enum table on the LuaState,
/// binds each member as a variable whose getter pushes that value, adds an IntToEnum function, and
/// then closes the table, so BeginEnum must come before the registrations and EndEnum after them.
/// Each callback pushes one value and returns 1, the number of results Lua receives.
/// </summary>
public class UnityEngine_RenderingPathWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(UnityEngine.RenderingPath));
		// Passing null as the setter registers no write callback for this value.
		L.RegVar("UsePlayerSettings", new LuaInterface.LuaCSFunction(get_UsePlayerSettings), null);
		L.RegVar("VertexLit", new LuaInterface.LuaCSFunction(get_VertexLit), null);
		L.RegVar("Forward", new LuaInterface.LuaCSFunction(get_Forward), null);
		L.RegVar("DeferredLighting", new LuaInterface.LuaCSFunction(get_DeferredLighting), null);
		L.RegVar("DeferredShading", new LuaInterface.LuaCSFunction(get_DeferredShading), null);
		L.RegFunction("IntToEnum", new LuaInterface.LuaCSFunction(IntToEnum));
		L.EndEnum();
	}
	/// <summary>
	/// The attribute marks the method as a callback that native Lua code can invoke.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_UsePlayerSettings(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UnityEngine.RenderingPath.UsePlayerSettings);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_VertexLit(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UnityEngine.RenderingPath.VertexLit);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Forward(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UnityEngine.RenderingPath.Forward);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_DeferredLighting(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UnityEngine.RenderingPath.DeferredLighting);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_DeferredShading(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UnityEngine.RenderingPath.DeferredShading);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IntToEnum(System.IntPtr L)
	{
		// Argument 1 is the first Lua argument, read as a double, and the cast truncates it, so
		// 2.9 becomes 2.
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		// The cast does no range check, so an integer outside the declared members still yields a
		// RenderingPath holding that number.
		UnityEngine.RenderingPath o = (UnityEngine.RenderingPath)arg0;
		LuaInterface.ToLua.Push(L, o);
		return 1;
	}
}
