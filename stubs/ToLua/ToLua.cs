// Replacement of tolua's stack helpers (ToLua, TypeChecker, LuaDLL), on KeraLua. Values cross as tolua has them:
// numbers, strings (byte[] as a string), booleans, LuaFunction and LuaTable as themselves, Vector2/3/4, Quaternion
// and Color as tables of their fields, arrays as sequences, everything else (enums, structs, delegates) as userdata.
// Check* functions throw LuaException; the caller's catch turns it into a Lua error (see LuaState).
using System;
using System.Collections.Generic;
using System.Reflection;
using KeraLua;
using UnityEngine;

namespace LuaInterface
{
    public static class ToLua
    {
        static readonly HashSet<Type> valueTables = new HashSet<Type> { typeof(Vector2), typeof(Vector3), typeof(Vector4), typeof(Quaternion), typeof(Color) };

        internal static bool IsValueTable(Type t) { return valueTables.Contains(t); }

        public static void Push(IntPtr L, object o)
        {
            Lua l = Lua.FromIntPtr(L);
            if (o == null)
            {
                l.PushNil();
            }
            else if (o is string)
            {
                l.PushString((string)o);
            }
            else if (o is bool)
            {
                l.PushBoolean((bool)o);
            }
            else if (o is double || o is float || o is decimal)
            {
                LuaDLL.lua_pushnumber(L, Convert.ToDouble(o));
            }
            else if (o.GetType().IsPrimitive)
            {
                l.PushInteger(Convert.ToInt64(o));
            }
            else if (o is byte[])
            {
                l.PushBuffer((byte[])o);
            }
            else if (o is LuaBaseRef)
            {
                l.RawGetInteger(LuaState.Registry, ((LuaBaseRef)o).reference);
            }
            else if (IsValueTable(o.GetType()))
            {
                // Unlike tolua, which gives these tables its Lua-side Vector3, Quaternion or Color
                // metatable, the table built here has no metatable, so it carries only the fields,
                // and methods scripts call on such values are not there.
                l.NewTable();
                foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    l.PushString(f.Name);
                    LuaDLL.lua_pushnumber(L, (float)f.GetValue(o));
                    l.RawSet(-3);
                }
            }
            else if (o is Array)
            {
                Array array = (Array)o;
                l.CreateTable(array.Length, 0);
                for (int i = 0; i < array.Length; i++)
                {
                    Push(L, array.GetValue(i));
                    l.RawSetInteger(-2, i + 1);
                }
            }
            else
            {
                LuaState.Get(L).PushObject(l, o);
            }
        }

        public static void PushObject(IntPtr L, object o) { Push(L, o); }

        public static void PushValue(IntPtr L, object o) { Push(L, o); }

        public static object ToObject(IntPtr L, int pos) { return ChangeType(L, pos, typeof(object)); }

        public static string ToString(IntPtr L, int pos) { return Lua.FromIntPtr(L).ToString(pos, false); }

        public static Color ToColor(IntPtr L, int pos) { return (Color)ChangeType(L, pos, typeof(Color)); }

        public static LuaFunction ToLuaFunction(IntPtr L, int pos)
        {
            Lua l = Lua.FromIntPtr(L);
            return l.Type(pos) == LuaType.Function ? LuaState.Get(L).ToFunction(l, l.AbsIndex(pos)) : null;
        }

        /// <summary>
        /// The value at pos as a t (nil is null for a reference type); a value of another type throws.
        /// </summary>
        public static object CheckObject(IntPtr L, int pos, Type t)
        {
            if (!TypeChecker.CheckType(L, pos, t))
            {
                throw new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", pos, t.FullName, TypeName(L, pos)));
            }
            return ChangeType(L, pos, t);
        }

        public static object CheckUnityObject(IntPtr L, int pos, Type t)
        {
            UnityEngine.Object o = (UnityEngine.Object)CheckObject(L, pos, t);
            return o == null ? null : o;
        }

        public static string CheckString(IntPtr L, int pos) { return (string)CheckObject(L, pos, typeof(string)); }

        public static string[] CheckStringArray(IntPtr L, int pos) { return (string[])CheckObject(L, pos, typeof(string[])); }

        public static T[] CheckNumberArray<T>(IntPtr L, int pos) { return (T[])CheckObject(L, pos, typeof(T[])); }

        public static LuaFunction CheckLuaFunction(IntPtr L, int pos) { return (LuaFunction)CheckObject(L, pos, typeof(LuaFunction)); }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count)
            {
                throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
            }
        }

        internal static string TypeName(IntPtr L, int pos)
        {
            Lua l = Lua.FromIntPtr(L);
            object o = l.Type(pos) == LuaType.UserData ? ToObject(L, pos) : null;
            return o != null ? o.GetType().FullName : l.TypeName(l.Type(pos));
        }

        // Converts the value at pos to t; TypeChecker.CheckType tells beforehand whether it can.
        internal static object ChangeType(IntPtr L, int pos, Type t)
        {
            Lua l = Lua.FromIntPtr(L);
            pos = l.AbsIndex(pos);
            switch (l.Type(pos))
            {
                case LuaType.Number:
                    double d = l.ToNumber(pos);
                    if (t.IsEnum)
                    {
                        return Enum.ToObject(t, (long)d);
                    }
                    if (t == typeof(object) || t == typeof(double) || t == typeof(float))
                    {
                        return Convert.ChangeType(d, t == typeof(object) ? typeof(double) : t);
                    }
                    return Convert.ChangeType((long)d, t);
                case LuaType.String:
                    return t == typeof(byte[]) ? l.ToBuffer(pos, false) : (object)l.ToString(pos, false);
                case LuaType.Boolean:
                    return l.ToBoolean(pos);
                case LuaType.Function:
                    LuaFunction func = ToLuaFunction(L, pos);
                    return typeof(Delegate).IsAssignableFrom(t) ? DelegateFactory.CreateDelegate(t, func) : func;
                case LuaType.Table:
                    return TableTo(l, pos, t);
                case LuaType.UserData:
                    return LuaState.Get(L).GetObject(l, pos);
            }
            return t.IsValueType ? Activator.CreateInstance(t) : null;
        }

        static object TableTo(Lua l, int pos, Type t)
        {
            if (t.IsArray)
            {
                Array array = Array.CreateInstance(t.GetElementType(), (int)l.RawLen(pos));
                for (int i = 0; i < array.Length; i++)
                {
                    l.RawGetInteger(pos, i + 1);
                    array.SetValue(ChangeType(l.Handle, -1, t.GetElementType()), i);
                    l.Pop(1);
                }
                return array;
            }
            if (IsValueTable(t))
            {
                object v = Activator.CreateInstance(t);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    l.PushString(f.Name);
                    if (l.RawGet(pos) == LuaType.Number)
                    {
                        f.SetValue(v, (float)l.ToNumber(-1));
                    }
                    l.Pop(1);
                }
                return v;
            }
            return new LuaTable(LuaState.Get(l.Handle), pos);
        }
    }

    public static class TypeChecker
    {
        public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
        {
            for (int i = 0; i < types.Length; i++)
            {
                if (!CheckType(L, begin + i, types[i]))
                {
                    return false;
                }
            }
            return true;
        }

        internal static bool CheckType(IntPtr L, int pos, Type t)
        {
            if (t == typeof(object))
            {
                return true;
            }
            switch (Lua.FromIntPtr(L).Type(pos))
            {
                case LuaType.Nil:
                    return !t.IsValueType;
                case LuaType.Number:
                    return t.IsPrimitive && t != typeof(bool) || t.IsEnum;
                case LuaType.String:
                    return t == typeof(string) || t == typeof(byte[]);
                case LuaType.Boolean:
                    return t == typeof(bool);
                case LuaType.Function:
                    return t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
                case LuaType.Table:
                    return t == typeof(LuaTable) || t.IsArray || ToLua.IsValueTable(t);
                case LuaType.UserData:
                    return t.IsInstanceOfType(ToLua.ToObject(L, pos));
            }
            return false;
        }
    }

    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr L) { return Lua.FromIntPtr(L).GetTop(); }

        public static LuaTypes lua_type(IntPtr L, int index) { return (LuaTypes)(int)Lua.FromIntPtr(L).Type(index); }

        public static double lua_tonumber(IntPtr L, int index) { return Lua.FromIntPtr(L).ToNumber(index); }

        public static bool lua_toboolean(IntPtr L, int index) { return Lua.FromIntPtr(L).ToBoolean(index); }

        public static void lua_pushnil(IntPtr L) { Lua.FromIntPtr(L).PushNil(); }

        /// <summary>A whole number reaches Lua as an integer, as tolua's Lua prints it (no ".0"); a fraction as a float.</summary>
        public static void lua_pushnumber(IntPtr L, double number)
        {
            if (number == Math.Floor(number) && Math.Abs(number) < 9e18) Lua.FromIntPtr(L).PushInteger((long)number);
            else Lua.FromIntPtr(L).PushNumber(number);
        }

        public static void lua_pushinteger(IntPtr L, long n) { Lua.FromIntPtr(L).PushInteger(n); }

        public static void lua_pushboolean(IntPtr L, bool value) { Lua.FromIntPtr(L).PushBoolean(value); }

        public static void lua_pushstring(IntPtr L, string str) { Lua.FromIntPtr(L).PushString(str); }

        public static double luaL_checknumber(IntPtr L, int stackPos) { return (double)ToLua.CheckObject(L, stackPos, typeof(double)); }

        public static bool luaL_checkboolean(IntPtr L, int stackPos) { return (bool)ToLua.CheckObject(L, stackPos, typeof(bool)); }

        public static int luaL_throw(IntPtr L, string message) { return toluaL_exception(L, null, message); }

        /// <summary>
        /// Leaves the error sentinel and the message as the C function's two results; the Lua trampoline around
        /// every registered function raises them as a Lua error.
        /// </summary>
        public static int toluaL_exception(IntPtr L, Exception e, string msg = null)
        {
            Lua l = Lua.FromIntPtr(L);
            if (e is TargetInvocationException && e.InnerException != null)
            {
                e = e.InnerException;
            }
            l.RawGetInteger(LuaState.Registry, LuaState.Get(L).errRef);
            l.PushString(msg ?? e.Message);
            return 2;
        }
    }

    /// <summary>
    /// Lua's lua_Debug record, as the debug hook delegate names it; nothing here reads its fields.
    /// </summary>
    public struct Lua_Debug
    {
    }
}
