using System;
using System.Collections.Generic;

namespace GameEvent
{
    /// <summary>
    /// A Lua listener: Lua builds it with GameEvent.EventCallback(fn), and it gets DispatchToLua's three arguments.
    /// </summary>
    public delegate void EventCallback(object a, object b, object c);

    /// <summary>
    /// Events by name (CSharpEvent). C# listeners take no arguments and are raised by Dispatch; Lua listeners are
    /// EventCallbacks, which the Lua side adds with AddEventListener and DispatchToLua raises.
    /// </summary>
    public static class CSharpDispatcher
    {
        static readonly Dictionary<string, Action> listeners = new Dictionary<string, Action>();
        static readonly Dictionary<string, EventCallback> luaListeners = new Dictionary<string, EventCallback>();

        public static void AddEventListener(string evt, Action listener) { Add(listeners, evt, listener); }

        public static void RemoveEventListener(string evt, Action listener) { Remove(listeners, evt, listener); }

        public static void AddEventListener(string evt, EventCallback listener) { Add(luaListeners, evt, listener); }

        public static void RemoveEventListener(string evt, EventCallback listener) { Remove(luaListeners, evt, listener); }

        public static void Dispatch(string evt)
        {
            Action listener;
            if (listeners.TryGetValue(evt, out listener) && listener != null)
            {
                listener();
            }
        }

        /// <summary>
        /// Raises the Lua listeners of evt with up to three values; nothing happens while none is registered.
        /// </summary>
        public static void DispatchToLua(string evt, object a = null, object b = null, object c = null)
        {
            EventCallback listener;
            if (luaListeners.TryGetValue(evt, out listener) && listener != null)
            {
                listener(a, b, c);
            }
        }

        static void Add<T>(Dictionary<string, T> table, string evt, T listener) where T : Delegate
        {
            table[evt] = (T)Delegate.Combine(table.GetValueOrDefault(evt), listener);
        }

        static void Remove<T>(Dictionary<string, T> table, string evt, T listener) where T : Delegate
        {
            table[evt] = (T)Delegate.Remove(table.GetValueOrDefault(evt), listener);
        }
    }
}
