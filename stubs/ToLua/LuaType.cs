// tolua's own file (moved here from the game's LuaInterface folder): Lua type codes, flags and the C function delegate.
using System;
using UnityEngine;

namespace LuaInterface
{
    public static class ToLuaFlags
    {
        /// <summary>
        /// Powers of two, so the flags combine with |.
        /// </summary>
        public const int INDEX_ERROR = 1;
        public const int USE_INT64 = 2;
    }

    /// <summary>
    /// Success, 0, has no member here; only yield and the error codes do.
    /// </summary>
    public enum LuaThreadStatus
    {
        LUA_YIELD = 1,
        LUA_ERRRUN = 2,
        LUA_ERRSYNTAX = 3,
        LUA_ERRMEM = 4,
        LUA_ERRERR = 5,
    }

    public enum LuaTypes
    {
        /// <summary>
        /// -1 is what a type query returns for an index outside the stack.
        /// </summary>
        LUA_TNONE = (-1),
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
    }

    public enum LuaGCOptions
    {
        LUA_GCSTOP = 0,
        LUA_GCRESTART = 1,
        LUA_GCCOLLECT = 2,
        LUA_GCCOUNT = 3,
        LUA_GCCOUNTB = 4,
        LUA_GCSTEP = 5,
        LUA_GCSETPAUSE = 6,
        LUA_GCSETSTEPMUL = 7,
    }

    public enum LuaValueType
    {
        None,
        Vector3,
        Quaternion,
        Vector2,
        Color,
        Vector4,
        Ray,
        Bounds,
        Touch,
        LayerMask,
        RaycastHit
    }

    public enum EventOp
    {
        None,
        Add,
        Sub,
    }

    /// <summary>
    /// Native-callable function; the return value is the number of results pushed onto the Lua
    /// stack.
    /// </summary>
    public delegate int LuaCSFunction(IntPtr luaState);
}
