// Replacement of tolua's references to Lua values (LuaFunction, LuaTable), its exception and attributes, and the
// global Debugger and DelegateFactory that the game calls without `using LuaInterface`.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using LuaInterface;

namespace LuaInterface
{
    public abstract class LuaBaseRef : IDisposable
    {
        internal readonly LuaState state;
        internal readonly int reference;

        internal LuaBaseRef(LuaState state, int reference)
        {
            this.state = state;
            this.reference = reference;
        }

        public virtual void Dispose() { state.lua.Unref(KeraLua.LuaRegistry.Index, reference); }
    }

    public class LuaFunction : LuaBaseRef
    {
        internal int count = 1;
        // The delegates made for this function, one per type, so that a listener added and removed from Lua is the same.
        internal readonly Dictionary<Type, Delegate> delegates = new Dictionary<Type, Delegate>();

        internal LuaFunction(LuaState state, int reference) : base(state, reference) { }

        /// <summary>
        /// Calls the function in protected mode; a Lua error comes back as a LuaException.
        /// </summary>
        public object[] Call(params object[] args) { return state.Call(reference, args, null); }

        // The first result as returnType (none for void), for DelegateFactory.
        public object Invoke(Type returnType, object[] args)
        {
            object[] results = state.Call(reference, args, returnType);
            return results.Length > 0 ? results[0] : null;
        }

        public override void Dispose()
        {
            if (--count == 0)
            {
                state.Release(this);
            }
        }
    }

    public class LuaTable : LuaBaseRef
    {
        internal LuaTable(LuaState state, int pos) : base(state, state.Ref(state.lua, pos)) { }

        public object[] ToArray()
        {
            KeraLua.Lua l = state.lua;
            l.RawGetInteger(LuaState.Registry, reference);
            object[] items = (object[])ToLua.ChangeType(l.Handle, -1, typeof(object[]));
            l.Pop(1);
            return items;
        }
    }

    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    /// <summary>
    /// Keeps a member out of the Lua registration.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class NoToLuaAttribute : Attribute
    {
    }
}

public static class Debugger
{
    public static bool useLog = true;

    public static void Log(string str, params object[] args)
    {
        if (useLog)
        {
            UnityEngine.Debug.Log(args.Length == 0 ? str : string.Format(str, args));
        }
    }
}

/// <summary>
/// Delegates of any type that call a Lua function with their arguments and give back its first result. The same
/// function and type give the same delegate, so Delegate.Remove finds one that Lua added before.
/// </summary>
public static class DelegateFactory
{
    static readonly Dictionary<Type, Func<LuaFunction, Delegate>> makers = new Dictionary<Type, Func<LuaFunction, Delegate>>();

    public static Delegate CreateDelegate(Type t, LuaFunction func)
    {
        Func<LuaFunction, Delegate> make;
        if (!makers.TryGetValue(t, out make))
        {
            MethodInfo invoke = t.GetMethod("Invoke");
            ParameterExpression f = Expression.Parameter(typeof(LuaFunction), "func");
            ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression call = Expression.Call(f, typeof(LuaFunction).GetMethod("Invoke"), Expression.Constant(invoke.ReturnType, typeof(Type)),
                Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))));
            Expression body = invoke.ReturnType == typeof(void) ? call : Expression.Convert(call, invoke.ReturnType);
            make = Expression.Lambda<Func<LuaFunction, Delegate>>(Expression.Lambda(t, body, ps), f).Compile();
            makers[t] = make;
        }
        Delegate d;
        if (!func.delegates.TryGetValue(t, out d))
        {
            d = func.delegates[t] = make(func);
        }
        return d;
    }
}
