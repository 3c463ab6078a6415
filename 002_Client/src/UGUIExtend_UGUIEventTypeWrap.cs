/// <summary>
/// Exposes the UGUIExtend.UGUIEventType enum to Lua as a table of eighteen named values plus an
/// IntToEnum converter. Register opens an enum block on the LuaState with BeginEnum and closes it
/// with EndEnum. Every RegVar and RegFunction call in between is made while that block is open.
/// Each name is bound to a getter callback that pushes one enum member onto the Lua stack.
/// IntToEnum turns a Lua number into the enum. The callbacks share no state and are invoked from
/// native Lua with only the raw state pointer.
/// </summary>
public class UGUIExtend_UGUIEventTypeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(UGUIExtend.UGUIEventType));
		// Passing null as the setter leaves each member with no setter, so Lua can read these
		// values but has no registered way to assign them.
		L.RegVar("ON_POINTER_ENTER", new LuaInterface.LuaCSFunction(get_ON_POINTER_ENTER), null);
		L.RegVar("ON_POINTER_EXIT", new LuaInterface.LuaCSFunction(get_ON_POINTER_EXIT), null);
		L.RegVar("ON_POINTER_DOWN", new LuaInterface.LuaCSFunction(get_ON_POINTER_DOWN), null);
		L.RegVar("ON_POINTER_UP", new LuaInterface.LuaCSFunction(get_ON_POINTER_UP), null);
		L.RegVar("ON_POINTER_CLICK", new LuaInterface.LuaCSFunction(get_ON_POINTER_CLICK), null);
		L.RegVar("ON_POINTER_DOUBLE_CLICK", new LuaInterface.LuaCSFunction(get_ON_POINTER_DOUBLE_CLICK), null);
		L.RegVar("ON_BEGIN_DRAG", new LuaInterface.LuaCSFunction(get_ON_BEGIN_DRAG), null);
		L.RegVar("ON_DRAG", new LuaInterface.LuaCSFunction(get_ON_DRAG), null);
		L.RegVar("ON_END_DRAG", new LuaInterface.LuaCSFunction(get_ON_END_DRAG), null);
		L.RegVar("ON_SCROLL", new LuaInterface.LuaCSFunction(get_ON_SCROLL), null);
		L.RegVar("ON_UPDATE_SELECTED", new LuaInterface.LuaCSFunction(get_ON_UPDATE_SELECTED), null);
		L.RegVar("ON_DESELECT", new LuaInterface.LuaCSFunction(get_ON_DESELECT), null);
		L.RegVar("ON_MOVE", new LuaInterface.LuaCSFunction(get_ON_MOVE), null);
		L.RegVar("ON_SUBMIT", new LuaInterface.LuaCSFunction(get_ON_SUBMIT), null);
		L.RegVar("ON_CANCEL", new LuaInterface.LuaCSFunction(get_ON_CANCEL), null);
		L.RegVar("ON_END_EDIT", new LuaInterface.LuaCSFunction(get_ON_END_EDIT), null);
		L.RegVar("ON_VALUE_CHANGE", new LuaInterface.LuaCSFunction(get_ON_VALUE_CHANGE), null);
		L.RegVar("DEFAULT", new LuaInterface.LuaCSFunction(get_DEFAULT), null);
		// IntToEnum is the only function in the block; every other entry is a value getter.
		L.RegFunction("IntToEnum", new LuaInterface.LuaCSFunction(IntToEnum));
		// Closes the block opened by BeginEnum, so any further members have to be registered
		// before this call.
		L.EndEnum();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the static method so it can be handed to native Lua as a function
	/// pointer, which ahead-of-time compiled builds require. Every callback in these wrappers
	/// carries it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_POINTER_ENTER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UGUIExtend.UGUIEventType.ON_POINTER_ENTER);
		// The return value is the number of results left on the Lua stack, here the single pushed
		// enum value. Every getter below follows this same push-then-return-1 pattern.
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_POINTER_EXIT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UGUIExtend.UGUIEventType.ON_POINTER_EXIT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_POINTER_DOWN(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UGUIExtend.UGUIEventType.ON_POINTER_DOWN);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_POINTER_UP(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UGUIExtend.UGUIEventType.ON_POINTER_UP);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_POINTER_CLICK(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UGUIExtend.UGUIEventType.ON_POINTER_CLICK);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_POINTER_DOUBLE_CLICK(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UGUIExtend.UGUIEventType.ON_POINTER_DOUBLE_CLICK);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_BEGIN_DRAG(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UGUIExtend.UGUIEventType.ON_BEGIN_DRAG);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_DRAG(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UGUIExtend.UGUIEventType.ON_DRAG);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_END_DRAG(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UGUIExtend.UGUIEventType.ON_END_DRAG);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_SCROLL(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UGUIExtend.UGUIEventType.ON_SCROLL);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_UPDATE_SELECTED(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UGUIExtend.UGUIEventType.ON_UPDATE_SELECTED);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_DESELECT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UGUIExtend.UGUIEventType.ON_DESELECT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_MOVE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UGUIExtend.UGUIEventType.ON_MOVE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_SUBMIT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UGUIExtend.UGUIEventType.ON_SUBMIT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_CANCEL(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UGUIExtend.UGUIEventType.ON_CANCEL);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_END_EDIT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UGUIExtend.UGUIEventType.ON_END_EDIT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_VALUE_CHANGE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UGUIExtend.UGUIEventType.ON_VALUE_CHANGE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_DEFAULT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UGUIExtend.UGUIEventType.DEFAULT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int IntToEnum(System.IntPtr L)
	{
		// Reads stack slot 1 with no argument-count or type check. lua_tonumber yields 0 for a
		// value it cannot convert, so a string like "abc" maps to member value 0. The int cast
		// truncates toward zero, so 3.9 becomes 3 and -1.5 becomes -1.
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		// C# does not range-check enum casts, so a number matching no named member still produces
		// an enum value carrying that integer.
		UGUIExtend.UGUIEventType o = (UGUIExtend.UGUIEventType)arg0;
		// Exactly one result is pushed, matching the return of 1.
		LuaInterface.ToLua.Push(L, o);
		return 1;
	}
}
