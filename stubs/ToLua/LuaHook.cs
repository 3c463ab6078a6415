// tolua's own file (moved here from the game's LuaInterface folder): the debug hook delegate.
using UnityEngine;
using System;

namespace LuaInterface
{
    /// <summary>
    /// Debug hook signature. ar is passed by ref to match the pointer argument of the native hook.
    /// </summary>
    public delegate void LuaHook(IntPtr L, ref Lua_Debug ar);
}
