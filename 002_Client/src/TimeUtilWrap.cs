/// <summary>
/// Exposes the static helpers of TimeUtil to Lua through ToLua, along with a zero-argument New and
/// a __tostring metamethod. The wrapped methods are static, so each handler reads its arguments
/// from stack index 1 upward with no receiver slot. Lua therefore calls them with dot syntax such
/// as TimeUtil.GetNowTime(). A colon call would add the class table as an extra argument and fail
/// the exact-count check. DateTime results go back through PushValue, and the handlers that take a
/// DateTime read that form back.
/// </summary>
public class TimeUtilWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(TimeUtil), typeof(object));
		L.RegFunction("GetNowTime", GetNowTime);
		L.RegFunction("GetNowDate", GetNowDate);
		L.RegFunction("GetNowWeekday", GetNowWeekday);
		L.RegFunction("IsNowInDateByStrArr", IsNowInDateByStrArr);
		L.RegFunction("IsNowInWeekday", IsNowInWeekday);
		L.RegFunction("IsNowInTimeByStrArr", IsNowInTimeByStrArr);
		L.RegFunction("GetNowInTimeByStrArr", GetNowInTimeByStrArr);
		L.RegFunction("GetTodayTimeByString", GetTodayTimeByString);
		L.RegFunction("GetCountDownSecond", GetCountDownSecond);
		L.RegFunction("IsSameDay", IsSameDay);
		L.RegFunction("ConvertIntDateTime", ConvertIntDateTime);
		L.RegFunction("ConvertDateTimeInt", ConvertDateTimeInt);
		L.RegFunction("GetTimeStamp", GetTimeStamp);
		L.RegFunction("GetNextWeekdayTime", GetNextWeekdayTime);
		L.RegFunction("GetNextMonthdayTime", GetNextMonthdayTime);
		L.RegFunction("GetNextDayTime", GetNextDayTime);
		L.RegFunction("GetNextYearTime", GetNextYearTime);
		L.RegFunction("GetTodayTime", GetTodayTime);
		L.RegFunction("GetMonthTime", GetMonthTime);
		L.RegFunction("GetYearTime", GetYearTime);
		L.RegFunction("GetWeekTime", GetWeekTime);
		L.RegFunction("GetDayOfWeek", GetDayOfWeek);
		L.RegFunction("GetFormatTimeStr", GetFormatTimeStr);
		L.RegFunction("GetFormatWechatDateTimeStr", GetFormatWechatDateTimeStr);
		L.RegFunction("GetRemainTimeStr", GetRemainTimeStr);
		L.RegFunction("GetLeftTimeStr", GetLeftTimeStr);
		L.RegFunction("GetLeftTimeStr1", GetLeftTimeStr1);
		L.RegFunction("GetLeftTimeStr2", GetLeftTimeStr2);
		L.RegFunction("TimeStampToDate", TimeStampToDate);
		// New is the only registered function that creates an object. Every other function here
		// calls a static member and needs no TimeUtil instance.
		L.RegFunction("New", _CreateTimeUtil);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateTimeUtil(System.IntPtr L)
	{
		try
		{
			// Only a call with no arguments builds an object. TimeUtil.New(1) reaches luaL_throw
			// with the ctor message instead.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				TimeUtil obj = new TimeUtil();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: TimeUtil.New");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetNowTime(System.IntPtr L)
	{
		try
		{
			// Zero arguments are expected. TimeUtil.GetNowTime() passes this check, while
			// TimeUtil:GetNowTime() passes the table as one argument and raises a Lua error.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.DateTime o = TimeUtil.GetNowTime();
			// PushValue hands Lua the DateTime as a C# value rather than a number. Lua can then
			// pass it back to ConvertDateTimeInt or GetDayOfWeek.
			LuaInterface.ToLua.PushValue(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetNowDate(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.DateTime o = TimeUtil.GetNowDate();
			LuaInterface.ToLua.PushValue(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetNowWeekday(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			int o = TimeUtil.GetNowWeekday();
			// lua_pushinteger passes the weekday number straight through, so its range is whatever
			// TimeUtil.GetNowWeekday returns.
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsNowInDateByStrArr(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckStringArray converts slot 1 to a string[] before TimeUtil is called. A value it
			// cannot convert raises a Lua error, so IsNowInDateByStrArr is never reached.
			string[] arg0 = LuaInterface.ToLua.CheckStringArray(L, 1);
			bool o = TimeUtil.IsNowInDateByStrArr(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsNowInWeekday(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckNumberArray<int> converts each element to int. A Lua list such as {1, 3, 5}
			// arrives as an int[] of three entries.
			int[] arg0 = LuaInterface.ToLua.CheckNumberArray<int>(L, 1);
			bool o = TimeUtil.IsNowInWeekday(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsNowInTimeByStrArr(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string[] arg0 = LuaInterface.ToLua.CheckStringArray(L, 1);
			bool o = TimeUtil.IsNowInTimeByStrArr(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetNowInTimeByStrArr(System.IntPtr L)
	{
		try
		{
			// The argument order is the number first, then the string array. The double[] result
			// is pushed as one value, so the handler still returns 1.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			double arg0 = LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			string[] arg1 = LuaInterface.ToLua.CheckStringArray(L, 2);
			double[] o = TimeUtil.GetNowInTimeByStrArr(arg0, arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetTodayTimeByString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.DateTime o = TimeUtil.GetTodayTimeByString(arg0);
			LuaInterface.ToLua.PushValue(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCountDownSecond(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Both arguments are truncated toward zero before the call. For example, 90.8 and 30.2
			// arrive as 90 and 30.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int o = TimeUtil.GetCountDownSecond(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsSameDay(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Unlike the int-taking handlers, IsSameDay keeps both arguments as doubles, so a
			// value like 1.5 reaches TimeUtil unchanged.
			double arg0 = LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			double arg1 = LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			bool o = TimeUtil.IsSameDay(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ConvertIntDateTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			double arg0 = LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			// The double is passed without truncation here, while ConvertDateTimeInt below returns
			// an int. Any fractional part is therefore lost on a round trip through both.
			System.DateTime o = TimeUtil.ConvertIntDateTime(arg0);
			LuaInterface.ToLua.PushValue(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ConvertDateTimeInt(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The cast unboxes whatever CheckObject returns, so slot 1 must hold a DateTime pushed
			// from C#, such as the result of GetNowTime. A plain Lua number or string does not
			// satisfy the typeof(System.DateTime) check.
			System.DateTime arg0 = (System.DateTime)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.DateTime));
			int o = TimeUtil.ConvertDateTimeInt(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetTimeStamp(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			long o = TimeUtil.GetTimeStamp();
			// The long is pushed as a Lua number, that is a double. It stays exact up to 2^53
			// (9007199254740992), and beyond that the low digits are rounded away.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetNextWeekdayTime(System.IntPtr L)
	{
		try
		{
			// Each of the four numbers is truncated to int and passed in the same order. Their
			// meaning is set by TimeUtil.GetNextWeekdayTime, not by this handler.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			System.DateTime o = TimeUtil.GetNextWeekdayTime(arg0, arg1, arg2, arg3);
			LuaInterface.ToLua.PushValue(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetNextMonthdayTime(System.IntPtr L)
	{
		try
		{
			// This has the same four-integer shape as GetNextWeekdayTime. Supplying three or five
			// values fails CheckArgsCount rather than falling back to a default.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			System.DateTime o = TimeUtil.GetNextMonthdayTime(arg0, arg1, arg2, arg3);
			LuaInterface.ToLua.PushValue(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetNextDayTime(System.IntPtr L)
	{
		try
		{
			// Exactly three integers are required here, one fewer than the weekday and monthday
			// variants.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.DateTime o = TimeUtil.GetNextDayTime(arg0, arg1, arg2);
			LuaInterface.ToLua.PushValue(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetNextYearTime(System.IntPtr L)
	{
		try
		{
			// Five integers are required. Omitting any of them raises an error from
			// CheckArgsCount, because this binding has no overload with fewer arguments.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			int arg4 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			System.DateTime o = TimeUtil.GetNextYearTime(arg0, arg1, arg2, arg3, arg4);
			LuaInterface.ToLua.PushValue(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetTodayTime(System.IntPtr L)
	{
		try
		{
			// GetTodayTime takes three numbers, while GetTodayTimeByString above takes a single
			// string. Both push a DateTime result.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.DateTime o = TimeUtil.GetTodayTime(arg0, arg1, arg2);
			LuaInterface.ToLua.PushValue(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetMonthTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			System.DateTime o = TimeUtil.GetMonthTime(arg0, arg1, arg2, arg3);
			LuaInterface.ToLua.PushValue(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetYearTime(System.IntPtr L)
	{
		try
		{
			// Same five-integer shape as GetNextYearTime, and each value is truncated toward zero
			// before the call.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			int arg4 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			System.DateTime o = TimeUtil.GetYearTime(arg0, arg1, arg2, arg3, arg4);
			LuaInterface.ToLua.PushValue(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetWeekTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			System.DateTime o = TimeUtil.GetWeekTime(arg0, arg1, arg2, arg3);
			LuaInterface.ToLua.PushValue(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetDayOfWeek(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// As with ConvertDateTimeInt, slot 1 must be a DateTime value that came from C#,
			// because the result of CheckObject is unboxed by the cast.
			System.DateTime arg0 = (System.DateTime)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.DateTime));
			int o = TimeUtil.GetDayOfWeek(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetFormatTimeStr(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// The number is truncated to int and the format argument must be a string. The
			// formatted result comes back as a Lua string.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			string o = TimeUtil.GetFormatTimeStr(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetFormatWechatDateTimeStr(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// One number, truncated to int, is the only input. For example, 1700.9 is passed as
			// 1700.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			string o = TimeUtil.GetFormatWechatDateTimeStr(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetRemainTimeStr(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// This handler and the three GetLeftTimeStr variants that follow share one shape: one
			// number truncated to int, and one string pushed back.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			string o = TimeUtil.GetRemainTimeStr(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetLeftTimeStr(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			string o = TimeUtil.GetLeftTimeStr(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetLeftTimeStr1(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			string o = TimeUtil.GetLeftTimeStr1(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetLeftTimeStr2(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			string o = TimeUtil.GetLeftTimeStr2(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int TimeStampToDate(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// The timestamp stays a double here, unlike GetFormatTimeStr, which truncates its
			// number to int. The second argument must be a string.
			double arg0 = LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			string o = TimeUtil.TimeStampToDate(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// This metamethod has no count check and no try/catch. It pushes nil when slot 1 does not
		// resolve to an object and always returns one value.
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
