/*
 * Exposes the Lui.LRichText component to Lua scripts. Register builds the Lua class table and
 * binds each method name, metamethod and property to a static callback in this class. Every
 * callback reads its inputs from the Lua stack by position (slot 1 is the instance for instance
 * members, later slots are the arguments), calls the component, pushes any result and returns how
 * many values it pushed. Managed exceptions are caught inside each callback and handed to
 * toluaL_exception, which turns them into Lua errors. SetSpriteAction, GetSpriteSizeFunc and
 * DefaultFont are static on LRichText, so their accessors never read an instance and a value set
 * from Lua is shared by every LRichText.
 */
using System;
using LuaInterface;

public class Lui_LRichTextWrap
{
	/// <summary>
	/// All RegFunction and RegVar calls must sit between BeginClass and EndClass, because they
	/// attach to the class that BeginClass opened; BeginClass also records MonoBehaviour as the
	/// base type of the Lua class.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Lui.LRichText), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("removeAllElements", new LuaInterface.LuaCSFunction(removeAllElements));
		L.RegFunction("SetFormatContent", new LuaInterface.LuaCSFunction(SetFormatContent));
		L.RegFunction("insertText", new LuaInterface.LuaCSFunction(insertText));
		L.RegFunction("insertUnderLineText", new LuaInterface.LuaCSFunction(insertUnderLineText));
		L.RegFunction("insertHyperLink", new LuaInterface.LuaCSFunction(insertHyperLink));
		L.RegFunction("insertButton", new LuaInterface.LuaCSFunction(insertButton));
		L.RegFunction("insertImage", new LuaInterface.LuaCSFunction(insertImage));
		L.RegFunction("insertGif", new LuaInterface.LuaCSFunction(insertGif));
		L.RegFunction("insertNewline", new LuaInterface.LuaCSFunction(insertNewline));
		L.RegFunction("InsertElements", new LuaInterface.LuaCSFunction(InsertElements));
		L.RegFunction("insertElement", new LuaInterface.LuaCSFunction(insertElement));
		L.RegFunction("reloadData", new LuaInterface.LuaCSFunction(reloadData));
		L.RegFunction("OnPointerClick", new LuaInterface.LuaCSFunction(OnPointerClick));
		// Lua's == on two wrapped objects is routed to op_Equality, so it follows
		// UnityEngine.Object equality rather than raw userdata identity.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("verticalSpace", new LuaInterface.LuaCSFunction(get_verticalSpace), new LuaInterface.LuaCSFunction(set_verticalSpace));
		L.RegVar("maxLineWidth", new LuaInterface.LuaCSFunction(get_maxLineWidth), new LuaInterface.LuaCSFunction(set_maxLineWidth));
		L.RegVar("maxLineHeight", new LuaInterface.LuaCSFunction(get_maxLineHeight), new LuaInterface.LuaCSFunction(set_maxLineHeight));
		L.RegVar("onClickHandler", new LuaInterface.LuaCSFunction(get_onClickHandler), new LuaInterface.LuaCSFunction(set_onClickHandler));
		L.RegVar("onClickButtonHandler", new LuaInterface.LuaCSFunction(get_onClickButtonHandler), new LuaInterface.LuaCSFunction(set_onClickButtonHandler));
		L.RegVar("SetSpriteAction", new LuaInterface.LuaCSFunction(get_SetSpriteAction), new LuaInterface.LuaCSFunction(set_SetSpriteAction));
		L.RegVar("GetSpriteSizeFunc", new LuaInterface.LuaCSFunction(get_GetSpriteSizeFunc), new LuaInterface.LuaCSFunction(set_GetSpriteSizeFunc));
		L.RegVar("DefaultFont", new LuaInterface.LuaCSFunction(get_DefaultFont), new LuaInterface.LuaCSFunction(set_DefaultFont));
		// Passing null as the setter makes realLineHeight and realLineWidth read-only from Lua;
		// only their getters exist.
		L.RegVar("realLineHeight", new LuaInterface.LuaCSFunction(get_realLineHeight), null);
		L.RegVar("realLineWidth", new LuaInterface.LuaCSFunction(get_realLineWidth), null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as callable from native Lua code, which ahead-of-time
	/// compiled platforms need for callbacks passed to native code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int removeAllElements(IntPtr L)
	{
		try
		{
			// Exactly one stack slot is accepted, the instance itself, which is what the colon
			// syntax obj:removeAllElements() supplies; any other count raises a Lua error.
			ToLua.CheckArgsCount(L, 1);
			Lui.LRichText obj = (Lui.LRichText)ToLua.CheckObject(L, 1, typeof(Lui.LRichText));
			obj.removeAllElements();
			return 0;
		}
		catch(Exception e)
		{
			// The caught exception becomes a Lua error, so the failure surfaces in the calling
			// script instead of unwinding through native frames.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetFormatContent(IntPtr L)
	{
		try
		{
			// Two slots are required: the instance and the string given to SetFormatContent.
			ToLua.CheckArgsCount(L, 2);
			Lui.LRichText obj = (Lui.LRichText)ToLua.CheckObject(L, 1, typeof(Lui.LRichText));
			string arg0 = ToLua.CheckString(L, 2);
			obj.SetFormatContent(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int insertText(IntPtr L)
	{
		try
		{
			// Five slots: the instance, then text, a Color, an integer and a trailing string, in
			// that order; a call with one argument missing fails the count check before anything
			// is read.
			ToLua.CheckArgsCount(L, 5);
			Lui.LRichText obj = (Lui.LRichText)ToLua.CheckObject(L, 1, typeof(Lui.LRichText));
			string arg0 = ToLua.CheckString(L, 2);
			UnityEngine.Color arg1 = ToLua.ToColor(L, 3);
			// luaL_checknumber yields a double and the cast truncates toward zero, so a Lua value
			// of 14.9 arrives as 14 and -2.5 as -2.
			int arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
			string arg3 = ToLua.CheckString(L, 5);
			obj.insertText(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int insertUnderLineText(IntPtr L)
	{
		try
		{
			// Same slot layout and conversions as insertText: instance, string, Color, integer,
			// string.
			ToLua.CheckArgsCount(L, 5);
			Lui.LRichText obj = (Lui.LRichText)ToLua.CheckObject(L, 1, typeof(Lui.LRichText));
			string arg0 = ToLua.CheckString(L, 2);
			UnityEngine.Color arg1 = ToLua.ToColor(L, 3);
			int arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
			string arg3 = ToLua.CheckString(L, 5);
			obj.insertUnderLineText(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int insertHyperLink(IntPtr L)
	{
		try
		{
			// Same five-slot layout as insertText and insertUnderLineText; only the component
			// method called differs.
			ToLua.CheckArgsCount(L, 5);
			Lui.LRichText obj = (Lui.LRichText)ToLua.CheckObject(L, 1, typeof(Lui.LRichText));
			string arg0 = ToLua.CheckString(L, 2);
			UnityEngine.Color arg1 = ToLua.ToColor(L, 3);
			int arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
			string arg3 = ToLua.CheckString(L, 5);
			obj.insertHyperLink(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int insertButton(IntPtr L)
	{
		try
		{
			// Eight slots: the instance followed by seven arguments in the order string, int, int,
			// string, int, Color, string; every number is truncated to int.
			ToLua.CheckArgsCount(L, 8);
			Lui.LRichText obj = (Lui.LRichText)ToLua.CheckObject(L, 1, typeof(Lui.LRichText));
			string arg0 = ToLua.CheckString(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
			string arg3 = ToLua.CheckString(L, 5);
			int arg4 = (int)LuaDLL.luaL_checknumber(L, 6);
			UnityEngine.Color arg5 = ToLua.ToColor(L, 7);
			string arg6 = ToLua.CheckString(L, 8);
			obj.insertButton(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int insertImage(IntPtr L)
	{
		try
		{
			// Seven slots: instance, string, two integers, a Color, a boolean and a string.
			ToLua.CheckArgsCount(L, 7);
			Lui.LRichText obj = (Lui.LRichText)ToLua.CheckObject(L, 1, typeof(Lui.LRichText));
			string arg0 = ToLua.CheckString(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
			UnityEngine.Color arg3 = ToLua.ToColor(L, 5);
			// luaL_checkboolean requires slot 6 to be a boolean argument rather than accepting any
			// truthy value.
			bool arg4 = LuaDLL.luaL_checkboolean(L, 6);
			string arg5 = ToLua.CheckString(L, 7);
			obj.insertImage(arg0, arg1, arg2, arg3, arg4, arg5);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int insertGif(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			Lui.LRichText obj = (Lui.LRichText)ToLua.CheckObject(L, 1, typeof(Lui.LRichText));
			string arg0 = ToLua.CheckString(L, 2);
			// The double read from Lua is narrowed to float, so very precise values lose digits.
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			string arg2 = ToLua.CheckString(L, 4);
			obj.insertGif(arg0, arg1, arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int insertNewline(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Lui.LRichText obj = (Lui.LRichText)ToLua.CheckObject(L, 1, typeof(Lui.LRichText));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.insertNewline(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int InsertElements(IntPtr L)
	{
		try
		{
			// Six slots: instance, a string array, three Colors and a string.
			ToLua.CheckArgsCount(L, 6);
			Lui.LRichText obj = (Lui.LRichText)ToLua.CheckObject(L, 1, typeof(Lui.LRichText));
			// Slot 2 must convert to a string array, which the component receives in one piece.
			string[] arg0 = ToLua.CheckStringArray(L, 2);
			UnityEngine.Color arg1 = ToLua.ToColor(L, 3);
			UnityEngine.Color arg2 = ToLua.ToColor(L, 4);
			UnityEngine.Color arg3 = ToLua.ToColor(L, 5);
			string arg4 = ToLua.CheckString(L, 6);
			obj.InsertElements(arg0, arg1, arg2, arg3, arg4);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int insertElement(IntPtr L)
	{
		try
		{
			// The overloads of insertElement are chosen by the number of stack slots first and
			// then by checking the type of each slot from the instance onward; the first branch
			// that matches wins. For example obj:insertElement("a", 1.5, "b") gives a count of 4
			// and matches the string, float, string branch.
			int count = LuaDLL.lua_gettop(L);

			if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(Lui.LRichText), typeof(int)))
			{
				// The types were already verified by CheckTypes, so the unchecked ToObject and
				// lua_tonumber reads are used inside each branch.
				Lui.LRichText obj = (Lui.LRichText)ToLua.ToObject(L, 1);
				int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
				obj.insertElement(arg0);
				return 0;
			}
			else if (count == 4 && TypeChecker.CheckTypes(L, 1, typeof(Lui.LRichText), typeof(string), typeof(float), typeof(string)))
			{
				Lui.LRichText obj = (Lui.LRichText)ToLua.ToObject(L, 1);
				string arg0 = ToLua.ToString(L, 2);
				float arg1 = (float)LuaDLL.lua_tonumber(L, 3);
				string arg2 = ToLua.ToString(L, 4);
				obj.insertElement(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 7 && TypeChecker.CheckTypes(L, 1, typeof(Lui.LRichText), typeof(string), typeof(int), typeof(int), typeof(UnityEngine.Color), typeof(bool), typeof(string)))
			{
				Lui.LRichText obj = (Lui.LRichText)ToLua.ToObject(L, 1);
				string arg0 = ToLua.ToString(L, 2);
				int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
				int arg2 = (int)LuaDLL.lua_tonumber(L, 4);
				UnityEngine.Color arg3 = ToLua.ToColor(L, 5);
				bool arg4 = LuaDLL.lua_toboolean(L, 6);
				string arg5 = ToLua.ToString(L, 7);
				obj.insertElement(arg0, arg1, arg2, arg3, arg4, arg5);
				return 0;
			}
			else if (count == 8 && TypeChecker.CheckTypes(L, 1, typeof(Lui.LRichText), typeof(string), typeof(UnityEngine.Color), typeof(int), typeof(bool), typeof(bool), typeof(UnityEngine.Color), typeof(string)))
			{
				Lui.LRichText obj = (Lui.LRichText)ToLua.ToObject(L, 1);
				string arg0 = ToLua.ToString(L, 2);
				UnityEngine.Color arg1 = ToLua.ToColor(L, 3);
				int arg2 = (int)LuaDLL.lua_tonumber(L, 4);
				bool arg3 = LuaDLL.lua_toboolean(L, 5);
				bool arg4 = LuaDLL.lua_toboolean(L, 6);
				UnityEngine.Color arg5 = ToLua.ToColor(L, 7);
				string arg6 = ToLua.ToString(L, 8);
				obj.insertElement(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
				return 0;
			}
			else if (count == 8 && TypeChecker.CheckTypes(L, 1, typeof(Lui.LRichText), typeof(string), typeof(int), typeof(int), typeof(string), typeof(int), typeof(UnityEngine.Color), typeof(string)))
			{
				Lui.LRichText obj = (Lui.LRichText)ToLua.ToObject(L, 1);
				string arg0 = ToLua.ToString(L, 2);
				int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
				int arg2 = (int)LuaDLL.lua_tonumber(L, 4);
				string arg3 = ToLua.ToString(L, 5);
				int arg4 = (int)LuaDLL.lua_tonumber(L, 6);
				UnityEngine.Color arg5 = ToLua.ToColor(L, 7);
				string arg6 = ToLua.ToString(L, 8);
				obj.insertElement(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
				return 0;
			}
			// Reached when no count and type combination matched; the call fails with a Lua error
			// naming the method.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: Lui.LRichText.insertElement");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int reloadData(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Lui.LRichText obj = (Lui.LRichText)ToLua.CheckObject(L, 1, typeof(Lui.LRichText));
			obj.reloadData();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerClick(IntPtr L)
	{
		try
		{
			// Two slots: the instance and a PointerEventData object, which must already be a
			// wrapped PointerEventData; the click is forwarded as if it came from the event
			// system.
			ToLua.CheckArgsCount(L, 2);
			Lui.LRichText obj = (Lui.LRichText)ToLua.CheckObject(L, 1, typeof(Lui.LRichText));
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			obj.OnPointerClick(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Both slots are read without a type check and cast to UnityEngine.Object; a value
			// that is not a UnityEngine.Object makes the cast throw and is reported as a Lua
			// error.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, so a destroyed object compares equal
			// to nil.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			// One boolean was pushed, so one return value is reported.
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		// There is no try block here; a nil or non-object in slot 1 takes the else path and pushes
		// nil.
		object obj = ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaDLL.lua_pushstring(L,obj.ToString());
		}
		else
		{
			LuaDLL.lua_pushnil(L);
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_verticalSpace(IntPtr L)
	{
		// obj is declared outside the try so the catch can see whether slot 1 produced null. If it
		// did, the cast succeeds, the property read throws, and the error says "attempt to index
		// ... on a nil value"; if slot 1 holds another type, the cast throws and the exception
		// message is used instead.
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			Lui.LRichText self = (Lui.LRichText)obj;
			int ret = self.verticalSpace;
			// The value is pushed as a Lua integer and the getter reports one return value.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index verticalSpace on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_maxLineWidth(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			Lui.LRichText self = (Lui.LRichText)obj;
			// Same null-aware error pattern as verticalSpace, applied to maxLineWidth.
			int ret = self.maxLineWidth;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index maxLineWidth on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_maxLineHeight(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			Lui.LRichText self = (Lui.LRichText)obj;
			// Same pattern for maxLineHeight.
			int ret = self.maxLineHeight;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index maxLineHeight on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onClickHandler(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			Lui.LRichText self = (Lui.LRichText)obj;
			// The delegate currently stored on the instance is pushed; ToLua.Push handles a null
			// delegate.
			UnityEngine.Events.UnityAction<string> ret = self.onClickHandler;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index onClickHandler on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onClickButtonHandler(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			Lui.LRichText self = (Lui.LRichText)obj;
			// Same as onClickHandler, for the two-parameter button callback.
			UnityEngine.Events.UnityAction<string, UnityEngine.GameObject> ret = self.onClickButtonHandler;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index onClickButtonHandler on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SetSpriteAction(IntPtr L)
	{
		try
		{
			// Static field: slot 1 is never read, so this works whether Lua reaches it through the
			// class table or through an instance.
			ToLua.Push(L, Lui.LRichText.SetSpriteAction);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_GetSpriteSizeFunc(IntPtr L)
	{
		try
		{
			// Static like SetSpriteAction; one value is pushed and no instance is involved.
			ToLua.Push(L, Lui.LRichText.GetSpriteSizeFunc);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_DefaultFont(IntPtr L)
	{
		try
		{
			// The font is static, so every LRichText reads the same DefaultFont.
			ToLua.Push(L, Lui.LRichText.DefaultFont);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_realLineHeight(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			Lui.LRichText self = (Lui.LRichText)obj;
			// Read-only value; same null-aware error reporting as the other instance getters.
			int ret = self.realLineHeight;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index realLineHeight on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_realLineWidth(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			Lui.LRichText self = (Lui.LRichText)obj;
			// Read-only, like realLineHeight.
			int ret = self.realLineWidth;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index realLineWidth on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_verticalSpace(IntPtr L)
	{
		object obj = null;

		try
		{
			// Setters take the instance in slot 1 and the new value in slot 2.
			obj = ToLua.ToObject(L, 1);
			Lui.LRichText self = (Lui.LRichText)obj;
			// The number is checked and truncated to int before assignment, so 3.9 stores 3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.verticalSpace = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index verticalSpace on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_maxLineWidth(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			Lui.LRichText self = (Lui.LRichText)obj;
			// Same check and truncation as verticalSpace.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.maxLineWidth = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index maxLineWidth on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_maxLineHeight(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			Lui.LRichText self = (Lui.LRichText)obj;
			// Same check and truncation for maxLineHeight.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.maxLineHeight = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index maxLineHeight on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onClickHandler(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			Lui.LRichText self = (Lui.LRichText)obj;
			UnityEngine.Events.UnityAction<string> arg0 = null;
			// The value in slot 2 is accepted in two forms: a plain Lua function, which
			// DelegateFactory wraps into a UnityAction<string>, or an object that CheckObject
			// accepts as that delegate type; anything else raises a Lua error.
			LuaTypes funcType = LuaDLL.lua_type(L, 2);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (UnityEngine.Events.UnityAction<string>)ToLua.CheckObject(L, 2, typeof(UnityEngine.Events.UnityAction<string>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<string>), func) as UnityEngine.Events.UnityAction<string>;
			}

			// Plain assignment replaces any previous handler rather than adding to it.
			self.onClickHandler = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index onClickHandler on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onClickButtonHandler(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			Lui.LRichText self = (Lui.LRichText)obj;
			UnityEngine.Events.UnityAction<string, UnityEngine.GameObject> arg0 = null;
			// Same two-form handling as onClickHandler, targeting UnityAction<string, GameObject>.
			LuaTypes funcType = LuaDLL.lua_type(L, 2);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (UnityEngine.Events.UnityAction<string, UnityEngine.GameObject>)ToLua.CheckObject(L, 2, typeof(UnityEngine.Events.UnityAction<string, UnityEngine.GameObject>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<string, UnityEngine.GameObject>), func) as UnityEngine.Events.UnityAction<string, UnityEngine.GameObject>;
			}

			// Replaces the existing button handler on this instance only.
			self.onClickButtonHandler = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index onClickButtonHandler on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_SetSpriteAction(IntPtr L)
	{
		try
		{
			// The assignment goes to a static field, so one Lua function here affects every
			// LRichText; only slot 2 is read.
			UnityEngine.Events.UnityAction<UnityEngine.UI.Image, string, bool> arg0 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 2);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (UnityEngine.Events.UnityAction<UnityEngine.UI.Image, string, bool>)ToLua.CheckObject(L, 2, typeof(UnityEngine.Events.UnityAction<UnityEngine.UI.Image, string, bool>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<UnityEngine.UI.Image, string, bool>), func) as UnityEngine.Events.UnityAction<UnityEngine.UI.Image, string, bool>;
			}

			Lui.LRichText.SetSpriteAction = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_GetSpriteSizeFunc(IntPtr L)
	{
		try
		{
			// Same function-or-delegate handling, producing a Func<string, Vector2>; it is stored
			// statically and shared by all instances.
			System.Func<string,UnityEngine.Vector2> arg0 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 2);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (System.Func<string,UnityEngine.Vector2>)ToLua.CheckObject(L, 2, typeof(System.Func<string,UnityEngine.Vector2>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Func<string,UnityEngine.Vector2>), func) as System.Func<string,UnityEngine.Vector2>;
			}

			Lui.LRichText.GetSpriteSizeFunc = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_DefaultFont(IntPtr L)
	{
		try
		{
			// CheckUnityObject requires slot 2 to hold a Font; the assigned font then applies to
			// every LRichText through the static field.
			UnityEngine.Font arg0 = (UnityEngine.Font)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Font));
			Lui.LRichText.DefaultFont = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
