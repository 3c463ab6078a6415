/// <summary>
/// Registers DG.Tweening.Sequence with ToLua as a class whose base is Tween, binding only a
/// __tostring metamethod.
/// </summary>
public class DG_Tweening_SequenceWrap
{
	public DG_Tweening_SequenceWrap() {}
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(DG.Tweening.Sequence), typeof(DG.Tweening.Tween), null);
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		// A nil or missing self yields nil rather than a string.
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
