// Replacement of tolua's LuaState, on KeraLua (native Lua 5.4, UTF-8 strings): the module tree that the wraps fill,
// C# objects as userdata, LuaFunction identity, DoString/DoFile, and RegType, the one reflective registration for types
// that have no generated wrap.
//
// Objects: a C# object reaches Lua as a 4-byte userdata holding its slot in `objects` (the same reference object always
// gives back the same userdata while Lua holds it). Each C# type has one table that is both its class table in the
// module tree and the metatable of its objects; the class table's own metatable is its base type's table, so __index
// walks the chain: raw members (functions), then getters registered with RegVar (".get"), then the base type.
//
// Errors: no C# code ever calls lua_error, which would longjmp across managed frames. Every C# function is entered
// through one C dispatcher that catches exceptions; toluaL_exception and luaL_throw return a sentinel table and the
// message as the function's results, and the Lua trampoline that wraps every registered function (wrap/check below)
// raises error(message) when it sees the sentinel. C# enters Lua only through lua_pcall and throws LuaException.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        internal const int Registry = (int)LuaRegistry.Index;

        const string Boot = @"
local cinvoke, cgc, ceq, ctostr, clog = ...
local rawget, rawset, rawequal, getmetatable, setmetatable, type, tostring, error = rawget, rawset, rawequal, getmetatable, setmetatable, type, tostring, error
local err = {}
local function check(a, ...)
    if rawequal(a, err) then error((...), 2) end
    return a, ...
end
local function wrap(f) return function(...) return check(f(...)) end end
local invoke, eq, tostr, log = wrap(cinvoke), wrap(ceq), wrap(ctostr), wrap(clog)
local function index(self, k)
    local m = type(self) == 'userdata' and getmetatable(self) or self
    while m do
        local v = rawget(m, k)
        if v ~= nil then return v end
        v = rawget(m, '.get')
        v = v and v[k]
        if v then return v(self) end
        m = getmetatable(m)
    end
    error(""field or property '"" .. tostring(k) .. ""' does not exist"", 2)
end
local function newindex(self, k, v)
    local m = type(self) == 'userdata' and getmetatable(self) or self
    while m do
        local s = rawget(m, '.set')
        s = s and s[k]
        if s then return s(self, v) end
        s = rawget(m, '.get')
        if s and s[k] then error(""property '"" .. tostring(k) .. ""' is read-only"", 2) end
        m = getmetatable(m)
    end
    if type(self) == 'table' then return rawset(self, k, v) end
    error(""field or property '"" .. tostring(k) .. ""' does not exist"", 2)
end
local function call(self, ...)
    if type(self) == 'userdata' then return invoke(self, ...) end
    return rawget(self, 'New')(...)
end
local function name(self)
    if type(self) == 'table' then return rawget(self, '__name') end
    return tostr(self)
end
local function newclass(name_, base, value)
    local t = {__name = name_, __index = index, __newindex = newindex, __call = call, __gc = cgc, __tostring = name}
    if value then t.__eq = eq end
    return setmetatable(t, base)
end
print = function(...)
    local t = table.pack(...)
    for i = 1, t.n do t[i] = tostring(t[i]) end
    log(table.concat(t, '\t'))
end
return err, wrap, newclass, setmetatable({}, {__mode = 'v'}), {}
";

        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        static readonly KeraLua.LuaFunction dispatch = Dispatch;

        internal readonly Lua lua = new Lua();
        readonly IntPtr handle;
        readonly List<LuaCSFunction> functions = new List<LuaCSFunction>();
        readonly List<object> objects = new List<object>();
        readonly Stack<int> freeSlots = new Stack<int>();
        readonly Dictionary<object, int> slotOf = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        readonly Dictionary<Type, int> metas = new Dictionary<Type, int>();
        readonly Dictionary<int, LuaFunction> funcs = new Dictionary<int, LuaFunction>();
        internal readonly int errRef;
        readonly int wrapRef, newclassRef, uboxRef, fmapRef;

        public LuaState()
        {
            lua.Encoding = Encoding.UTF8;
            handle = lua.Handle;
            states[handle] = this;
            lua.LoadString(Boot, "=tolua");
            foreach (LuaCSFunction f in new LuaCSFunction[] { CallDelegate, Collect, ValueEquals, ObjectToString, Print })
            {
                PushCFunction(f);
            }
            if (lua.PCall(5, 5, 0) != LuaStatus.OK)
            {
                throw Error(0);
            }
            fmapRef = lua.Ref(LuaRegistry.Index);
            uboxRef = lua.Ref(LuaRegistry.Index);
            newclassRef = lua.Ref(LuaRegistry.Index);
            wrapRef = lua.Ref(LuaRegistry.Index);
            errRef = lua.Ref(LuaRegistry.Index);
        }

        internal static LuaState Get(IntPtr L) { return states[Lua.FromIntPtr(L).MainThread.Handle]; }

        static int Dispatch(IntPtr L)
        {
            try
            {
                return Get(L).functions[(int)Lua.FromIntPtr(L).ToInteger(Lua.UpValueIndex(1))](L);
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(L, e);
            }
        }

        void PushCFunction(LuaCSFunction func)
        {
            functions.Add(func);
            lua.PushInteger(functions.Count - 1);
            lua.PushCClosure(dispatch, 1);
        }

        // Pushes func wrapped in the Lua trampoline that turns a returned exception into a Lua error.
        void PushFunction(LuaCSFunction func)
        {
            lua.RawGetInteger(Registry, wrapRef);
            PushCFunction(func);
            lua.PCall(1, 1, 0);
        }

        public void BeginModule(string name)
        {
            if (name == null)
            {
                lua.PushGlobalTable();
            }
            else
            {
                SubTable(name);
            }
        }

        public void EndModule() { lua.Pop(1); }

        public void BeginStaticLibs(string name) { SubTable(name); }

        public void EndStaticLibs() { lua.Pop(1); }

        public void BeginEnum(Type t) { BeginClass(t, null); }

        public void EndEnum() { lua.Pop(1); }

        public void BeginClass(Type t, Type baseType, string name = null)
        {
            lua.RawGetInteger(Registry, MetaRef(lua, t));
            if (baseType != null)
            {
                lua.RawGetInteger(Registry, MetaRef(lua, baseType));
                lua.SetMetaTable(-2);
            }
            lua.PushString(name ?? LuaName(t));
            lua.PushCopy(-2);
            lua.RawSet(-4);
        }

        public void EndClass() { lua.Pop(1); }

        public void RegFunction(string name, LuaCSFunction func)
        {
            lua.PushString(name);
            PushFunction(func);
            lua.RawSet(-3);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            RegAccessor(".get", name, get);
            RegAccessor(".set", name, set);
        }

        void RegAccessor(string table, string name, LuaCSFunction func)
        {
            if (func != null)
            {
                SubTable(table);
                RegFunction(name, func);
                lua.Pop(1);
            }
        }

        // Pushes the table top[name], made first if top has none.
        void SubTable(string name)
        {
            lua.PushString(name);
            if (lua.RawGet(-2) == LuaType.Table)
            {
                return;
            }
            lua.Pop(1);
            lua.NewTable();
            lua.PushString(name);
            lua.PushCopy(-2);
            lua.RawSet(-4);
        }

        /// <summary>
        /// Registers t in the current module as a class table with its public methods (overloads chosen by argument
        /// count and types), properties and fields (get, and set where writable), static and instance, and New (its
        /// constructors; a class table called as a function calls New). Inherited members are included.
        /// </summary>
        public void RegType(Type t, string name = null)
        {
            BeginClass(t, null, name);
            BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.FlattenHierarchy;
            foreach (IGrouping<string, MethodInfo> group in t.GetMethods(flags).Where(m => !m.IsGenericMethodDefinition && !m.IsDefined(typeof(NoToLuaAttribute), false)).GroupBy(m => m.Name))
            {
                MethodBase[] methods = group.OrderBy(m => m.GetParameters().Length).ToArray();
                string fullName = t.FullName + "." + group.Key;
                RegFunction(group.Key, L => CallMethod(L, methods, fullName));
            }
            foreach (PropertyInfo p in t.GetProperties(flags).Where(p => p.GetIndexParameters().Length == 0))
            {
                MethodInfo get = p.GetGetMethod(), set = p.GetSetMethod();
                RegVar(p.Name, get == null ? null : L => { ToLua.Push(L, p.GetValue(get.IsStatic ? null : ToLua.ToObject(L, 1))); return 1; },
                    set == null ? null : L => { p.SetValue(set.IsStatic ? null : ToLua.ToObject(L, 1), ToLua.CheckObject(L, 2, p.PropertyType)); return 0; });
            }
            foreach (FieldInfo f in t.GetFields(flags))
            {
                RegVar(f.Name, L => { ToLua.Push(L, f.GetValue(f.IsStatic ? null : ToLua.ToObject(L, 1))); return 1; },
                    f.IsLiteral || f.IsInitOnly ? null : L => { f.SetValue(f.IsStatic ? null : ToLua.ToObject(L, 1), ToLua.CheckObject(L, 2, f.FieldType)); return 0; });
            }
            MethodBase[] ctors = t.GetConstructors().OrderBy(c => c.GetParameters().Length).ToArray();
            RegFunction("New", L =>
            {
                if (t.IsValueType && LuaDLL.lua_gettop(L) == 0)
                {
                    ToLua.Push(L, Activator.CreateInstance(t));
                    return 1;
                }
                return CallMethod(L, ctors, t.FullName + ".New");
            });
            EndClass();
        }

        // Calls the first of methods whose parameters take the Lua arguments; an instance method takes self first, and
        // a params array takes the arguments left.
        static int CallMethod(IntPtr L, MethodBase[] methods, string name)
        {
            int count = LuaDLL.lua_gettop(L);
            foreach (MethodBase m in methods)
            {
                ParameterInfo[] ps = m.GetParameters();
                int fixedCount = ps.Length > 0 && ps[ps.Length - 1].IsDefined(typeof(ParamArrayAttribute), false) ? ps.Length - 1 : ps.Length;
                int first = m.IsStatic || m.IsConstructor ? 1 : 2;
                int argc = count - first + 1;
                object target = first == 1 ? null : ToLua.ToObject(L, 1);
                if (argc < 0 || fixedCount == ps.Length && argc > ps.Length || ps.Take(fixedCount).Skip(argc).Any(p => !p.HasDefaultValue)
                    || first == 2 && !m.DeclaringType.IsInstanceOfType(target)
                    || !Enumerable.Range(0, argc).All(i => TypeChecker.CheckType(L, first + i, i < fixedCount ? ps[i].ParameterType : ps[fixedCount].ParameterType.GetElementType())))
                {
                    continue;
                }
                object[] args = new object[ps.Length];
                for (int i = 0; i < ps.Length; i++)
                {
                    args[i] = i < fixedCount ? (i < argc ? ToLua.ChangeType(L, first + i, ps[i].ParameterType) : Type.Missing) : Rest(L, first + i, count, ps[i].ParameterType.GetElementType());
                }
                object result = m is ConstructorInfo ? ((ConstructorInfo)m).Invoke(args) : m.Invoke(target, args);
                if (m is MethodInfo && ((MethodInfo)m).ReturnType == typeof(void))
                {
                    return 0;
                }
                ToLua.Push(L, result);
                return 1;
            }
            throw new LuaException("invalid arguments to method: " + name);
        }

        static Array Rest(IntPtr L, int from, int count, Type elementType)
        {
            Array rest = Array.CreateInstance(elementType, Math.Max(0, count - from + 1));
            for (int i = 0; i < rest.Length; i++)
            {
                rest.SetValue(ToLua.ChangeType(L, from + i, elementType), i);
            }
            return rest;
        }

        // The Lua name of a type: List<UnityEngine.Vector3> is List_UnityEngine_Vector3, as the wraps' names have it.
        static string LuaName(Type t)
        {
            if (!t.IsGenericType)
            {
                return t.Name;
            }
            return t.Name.Substring(0, t.Name.IndexOf('`')) + "_" + string.Join("_", t.GetGenericArguments().Select(a => a == typeof(object) ? "object" : a.FullName.Replace('.', '_')));
        }

        int MetaRef(Lua l, Type t)
        {
            int r;
            if (metas.TryGetValue(t, out r))
            {
                return r;
            }
            int baseRef = t.BaseType == null ? 0 : MetaRef(l, t.BaseType);
            l.RawGetInteger(Registry, newclassRef);
            l.PushString(t.FullName ?? t.Name);
            if (baseRef == 0)
            {
                l.PushNil();
            }
            else
            {
                l.RawGetInteger(Registry, baseRef);
            }
            l.PushBoolean(t.IsValueType);
            l.PCall(3, 1, 0);
            r = l.Ref(LuaRegistry.Index);
            metas[t] = r;
            return r;
        }

        internal void PushObject(Lua l, object o)
        {
            l.RawGetInteger(Registry, uboxRef);
            int slot;
            if (slotOf.TryGetValue(o, out slot))
            {
                if (l.RawGetInteger(-1, slot) == LuaType.UserData)
                {
                    l.Remove(-2);
                    return;
                }
                l.Pop(1);
            }
            slot = freeSlots.Count > 0 ? freeSlots.Pop() : objects.Count;
            if (slot == objects.Count)
            {
                objects.Add(o);
            }
            objects[slot] = o;
            if (!o.GetType().IsValueType)
            {
                slotOf[o] = slot;
            }
            Marshal.WriteInt32(l.NewUserData(4), slot);
            l.RawGetInteger(Registry, MetaRef(l, o.GetType()));
            l.SetMetaTable(-2);
            l.PushCopy(-1);
            l.RawSetInteger(-3, slot);
            l.Remove(-2);
        }

        internal object GetObject(Lua l, int pos)
        {
            return l.RawLen(pos) == 4 ? objects[Marshal.ReadInt32(l.ToUserData(pos))] : null;
        }

        int Collect(IntPtr L)
        {
            Lua l = Lua.FromIntPtr(L);
            object o = l.Type(1) == LuaType.UserData ? GetObject(l, 1) : null;
            if (o != null)
            {
                int slot = Marshal.ReadInt32(l.ToUserData(1)), s;
                if (slotOf.TryGetValue(o, out s) && s == slot)
                {
                    slotOf.Remove(o);
                }
                objects[slot] = null;
                freeSlots.Push(slot);
            }
            return 0;
        }

        int CallDelegate(IntPtr L)
        {
            Delegate d = ToLua.ToObject(L, 1) as Delegate;
            if (d == null)
            {
                throw new LuaException("attempt to call a " + ToLua.TypeName(L, 1) + " value");
            }
            return CallMethod(L, new MethodBase[] { d.GetType().GetMethod("Invoke") }, d.GetType().FullName);
        }

        static int ValueEquals(IntPtr L)
        {
            LuaDLL.lua_pushboolean(L, Equals(ToLua.ToObject(L, 1), ToLua.ToObject(L, 2)));
            return 1;
        }

        static int ObjectToString(IntPtr L)
        {
            LuaDLL.lua_pushstring(L, ToLua.ToObject(L, 1).ToString());
            return 1;
        }

        static int Print(IntPtr L)
        {
            Debugger.Log(ToLua.ToString(L, 1));
            return 0;
        }

        // The same Lua function always gives the same LuaFunction; each time counts one more Dispose before release.
        internal LuaFunction ToFunction(Lua l, int pos)
        {
            l.RawGetInteger(Registry, fmapRef);
            l.PushCopy(pos);
            LuaFunction func;
            if (l.RawGet(-2) == LuaType.Number)
            {
                func = funcs[(int)l.ToInteger(-1)];
                func.count++;
                l.Pop(2);
                return func;
            }
            l.Pop(1);
            func = new LuaFunction(this, Ref(l, pos));
            funcs[func.reference] = func;
            l.PushCopy(pos);
            l.PushInteger(func.reference);
            l.RawSet(-3);
            l.Pop(1);
            return func;
        }

        internal int Ref(Lua l, int pos)
        {
            l.PushCopy(pos);
            return l.Ref(LuaRegistry.Index);
        }

        internal void Release(LuaFunction func)
        {
            lua.RawGetInteger(Registry, fmapRef);
            lua.RawGetInteger(Registry, func.reference);
            lua.PushNil();
            lua.RawSet(-3);
            lua.Pop(1);
            lua.Unref(LuaRegistry.Index, func.reference);
            funcs.Remove(func.reference);
        }

        // Calls a referenced function; its results as C# objects, or with ret given, its first result as ret.
        internal object[] Call(int reference, object[] args, Type ret)
        {
            int top = lua.GetTop();
            lua.RawGetInteger(Registry, reference);
            foreach (object arg in args)
            {
                ToLua.Push(handle, arg);
            }
            return PCall(top, args.Length, ret);
        }

        object[] PCall(int top, int nargs, Type ret)
        {
            try
            {
                if (lua.PCall(nargs, ret == null ? -1 : ret == typeof(void) ? 0 : 1, 0) != LuaStatus.OK)
                {
                    throw Error(top);
                }
                object[] results = new object[lua.GetTop() - top];
                for (int i = 0; i < results.Length; i++)
                {
                    int pos = top + 1 + i;
                    results[i] = ret == null || lua.IsNil(pos) ? ToLua.ChangeType(handle, pos, ret ?? typeof(object)) : ToLua.CheckObject(handle, pos, ret);
                }
                return results;
            }
            finally
            {
                lua.SetTop(top);
            }
        }

        LuaException Error(int top)
        {
            string msg = lua.ToString(-1, false);
            lua.SetTop(top);
            return new LuaException(msg);
        }

        public object[] DoString(string chunk, string chunkName = "LuaState.DoString")
        {
            return Run(lua.LoadBuffer(Encoding.UTF8.GetBytes(chunk), "@" + chunkName));
        }

        /// <summary>Reads a script by the name DoFile is given (a module path such as "network/protobuffer/proto_md5");
        /// when it is null or gives null, DoFile reads the file of that name.</summary>
        public Func<string, byte[]> FileReader;

        public object[] DoFile(string fileName)
        {
            byte[] script = FileReader == null ? null : FileReader(fileName);
            return Run(script == null ? lua.LoadFile(fileName) : lua.LoadBuffer(script, "@" + fileName));
        }

        // Runs the chunk just loaded (or throws its load error); its results as C# objects.
        object[] Run(LuaStatus loaded)
        {
            int top = lua.GetTop() - 1;
            if (loaded != LuaStatus.OK)
            {
                throw Error(top);
            }
            return PCall(top, 0, null);
        }

        /// <summary>
        /// The function at a global name, or null when there is none.
        /// </summary>
        public LuaFunction GetFunction(string name, bool beLogMiss = true)
        {
            lua.GetGlobal(name);
            LuaFunction func = ToLua.ToLuaFunction(handle, -1);
            lua.Pop(1);
            if (func == null && beLogMiss)
            {
                Debugger.Log("Lua function {0} not exists", name);
            }
            return func;
        }

        public void Dispose()
        {
            lua.Dispose();
            states.Remove(handle);
        }
    }
}
