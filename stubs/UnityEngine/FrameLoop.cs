// Stand-in of the engine's frame loop: messages found by name, coroutines and their yield instructions, deferred Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unity's CustomYieldInstruction also implements IEnumerator, with MoveNext returning
    /// keepWaiting. This one has only keepWaiting, which Ready polls each frame.
    /// </summary>
    public abstract class CustomYieldInstruction
    {
        /// <summary>The coroutine waits while this is true.</summary>
        public abstract bool keepWaiting { get; }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool m_done;
    }

    /// <summary>Waits for that many seconds of scaled game time.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    /// <summary>Resumes after the frame is drawn, before destroyed objects go.</summary>
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return m_Predicate(); } }
    }

    /// <summary>
    /// Unity's AsyncOperation also has allowSceneActivation, priority and a completed event; this
    /// stub has only isDone and progress.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; protected set; }
        public float progress { get; protected set; }
    }

    /// <summary>
    /// One frame, in order: Start for behaviours not started yet, Update, coroutines (null, numbers,
    /// WaitForSeconds, WaitWhile, WWW, AsyncOperation, Coroutine), LateUpdate, the stand-in renderer,
    /// coroutines waiting for the end of the frame, then the objects destroyed during the frame go.
    /// An exception in one message or coroutine is logged and the frame goes on.
    /// </summary>
    internal static class Loop
    {
        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public Coroutine handle;
            public object wait;
            public float until;
            public int frame;
        }

        internal static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static readonly List<Routine> s_invokes = new List<Routine>();
        static readonly List<Routine> s_routines = new List<Routine>();
        static readonly List<Object> s_toDestroy = new List<Object>();
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> s_methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        internal static void RunFrame()
        {
            Time.NextFrame();
            Input.NextFrame();
            for (int i = 0; i < s_behaviours.Count; i++)
            {
                MonoBehaviour b = s_behaviours[i];
                if (!b.m_started && b.m_enableSent)
                {
                    b.m_started = true;
                    Send(b, "Start", null);
                }
            }
            // Unity also sends FixedUpdate before Update and sends OnGUI each frame; this loop
            // sends neither.
            CallAll("Update");
            RunInvokes();
            RunRoutines(false);
            CallAll("LateUpdate");
            UI.StandInRenderer.Render();
            RunRoutines(true);
            DestroyPending();
        }

        static void CallAll(string message)
        {
            int count = s_behaviours.Count;
            for (int i = 0; i < count; i++)
            {
                MonoBehaviour b = s_behaviours[i];
                if (b.m_started && b.m_enableSent && !b.m_destroyed) Send(b, message, null);
            }
        }

        /// <summary>The method of that name on the type or a base type, of any access, taking no or one parameter.</summary>
        static MethodInfo FindMethod(Type type, string name)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
            MethodInfo found;
            if (s_methods.TryGetValue(key, out found)) return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod) { found = m; break; }
                }
            }
            s_methods[key] = found;
            return found;
        }

        static bool Send(MonoBehaviour b, string message, object arg)
        {
            MethodInfo m = FindMethod(b.GetType(), message);
            if (m == null) return false;
            try
            {
                IEnumerator routine = m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { arg }) as IEnumerator;
                if (routine != null) StartCoroutine(b, routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
            return true;
        }

        internal static void SendMessage(GameObject go, string message, object arg)
        {
            bool received = false;
            foreach (Component c in go.m_components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && !b.m_destroyed) received |= Send(b, message, arg);
            }
            if (!received) Debug.LogError("SendMessage " + message + " has no receiver!");
        }

        internal static void Register(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null) s_behaviours.Add(b);
        }

        /// <summary>A component added to a live object: Awake and OnEnable at once when the object is active.</summary>
        internal static void Added(Component c)
        {
            Register(c);
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && c.gameObject.activeInHierarchy) Wake(b);
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.m_awoken)
            {
                b.m_awoken = true;
                Send(b, "Awake", null);
            }
            if (b.enabled && !b.m_enableSent && b.isActiveAndEnabled)
            {
                b.m_enableSent = true;
                Send(b, "OnEnable", null);
            }
        }

        /// <summary>Deactivation stops the behaviour's coroutines and sends OnDisable.</summary>
        static void Sleep(MonoBehaviour b)
        {
            StopCoroutines(b);
            if (b.m_enableSent)
            {
                b.m_enableSent = false;
                Send(b, "OnDisable", null);
            }
        }

        /// <summary>The object's activeInHierarchy turned to the given value: its hierarchy wakes or sleeps.</summary>
        internal static void ActiveChanged(GameObject go, bool active)
        {
            if (!go.m_live) return;
            foreach (Component c in go.m_components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null || b.m_destroyed) continue;
                if (active && go.activeInHierarchy) Wake(b);
                else if (!active) Sleep(b);
            }
            foreach (Transform child in go.transform.m_children.ToArray())
            {
                if (child.gameObject.m_activeSelf) ActiveChanged(child.gameObject, active);
            }
        }

        internal static void EnabledChanged(Behaviour behaviour)
        {
            MonoBehaviour b = behaviour as MonoBehaviour;
            if (b == null || !b.gameObject.m_live) return;
            if (b.enabled && b.gameObject.activeInHierarchy) Wake(b);
            else if (!b.enabled && b.m_enableSent)
            {
                b.m_enableSent = false;
                Send(b, "OnDisable", null);
            }
        }

        /// <summary>An invoke is kept as a routine that waits until its time, with the method's name as what it waits on.</summary>
        internal static void Invoke(MonoBehaviour b, string method, float time)
        {
            s_invokes.Add(new Routine { owner = b, wait = method, until = Time.time + time });
        }

        internal static void CancelInvoke(MonoBehaviour b) { s_invokes.RemoveAll(i => ReferenceEquals(i.owner, b)); }

        /// <summary>The invokes that are due, in the order they were made; those of destroyed behaviours go.</summary>
        static void RunInvokes()
        {
            foreach (Routine i in s_invokes.ToArray())
            {
                if (Time.time < i.until && !i.owner.m_destroyed) continue;
                s_invokes.Remove(i);
                if (!i.owner.m_destroyed) Send(i.owner, (string)i.wait, null);
            }
        }

        /// <summary>Runs the coroutine to its first yield at once.</summary>
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Routine r = new Routine { owner = owner, body = body, handle = new Coroutine() };
            s_routines.Add(r);
            Step(r);
            return r.handle;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Routine r in s_routines)
            {
                if (r.owner == owner) r.handle.m_done = true;
            }
        }

        static void Step(Routine r)
        {
            r.frame = Time.frameCount;
            bool more;
            try
            {
                more = r.body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more) r.handle.m_done = true;
            if (r.handle.m_done) return;
            r.wait = r.body.Current;
            WaitForSeconds seconds = r.wait as WaitForSeconds;
            if (seconds != null) r.until = Time.time + seconds.m_Seconds;
        }

        static bool Ready(Routine r)
        {
            object wait = r.wait;
            if (r.frame == Time.frameCount || wait is WaitForEndOfFrame) return false;
            if (wait is WaitForSeconds) return Time.time >= r.until;
            if (wait is CustomYieldInstruction) return !((CustomYieldInstruction)wait).keepWaiting;
            if (wait is AsyncOperation) return ((AsyncOperation)wait).isDone;
            if (wait is Coroutine) return ((Coroutine)wait).m_done;
            // Any other yielded value resumes on the next frame. Unity runs a yielded IEnumerator
            // as a nested coroutine and waits for it to finish; this stub only waits one frame.
            return true;
        }

        static void RunRoutines(bool endOfFrame)
        {
            foreach (Routine r in s_routines.ToArray())
            {
                if (r.handle.m_done) continue;
                if (r.owner.m_destroyed || !r.owner.gameObject.activeInHierarchy)
                {
                    r.handle.m_done = true;
                    continue;
                }
                bool ready;
                try
                {
                    ready = endOfFrame ? r.wait is WaitForEndOfFrame : Ready(r);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    r.handle.m_done = true;
                    continue;
                }
                if (ready) Step(r);
            }
            s_routines.RemoveAll(r => r.handle.m_done);
        }

        internal static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !obj.m_destroyed && !s_toDestroy.Exists(o => ReferenceEquals(o, obj))) s_toDestroy.Add(obj);
        }

        static void DestroyPending()
        {
            while (s_toDestroy.Count > 0)
            {
                Object[] batch = s_toDestroy.ToArray();
                s_toDestroy.Clear();
                foreach (Object o in batch)
                {
                    // Unity refuses to destroy a Transform and logs an error; this stub drops it
                    // from the batch without a message.
                    if (!(o is Transform)) DestroyNow(o);
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null) DestroyNow(go, true);
            else if (obj is Component) DestroyNow((Component)obj);
            else obj.m_destroyed = true;
        }

        /// <summary>OnDisable and OnDestroy go to each behaviour of the hierarchy, which then leaves the scene.</summary>
        internal static void DestroyNow(GameObject go, bool detach)
        {
            if (go.m_destroyed) return;
            foreach (Component c in go.m_components.ToArray()) DestroyNow(c);
            foreach (Transform child in go.transform.m_children.ToArray()) DestroyNow(child.gameObject, false);
            go.m_destroyed = true;
            RemoveSame(Scene.s_objects, go);
            Transform parent = go.transform.m_parent;
            if (detach && !ReferenceEquals(parent, null)) RemoveSame(parent.m_children, go.transform);
        }

        /// <summary>Removes that very object: destroyed objects all compare equal, so List.Remove could take another.</summary>
        internal static void RemoveSame<T>(List<T> list, T item) where T : Object
        {
            int i = list.FindIndex(x => ReferenceEquals(x, item));
            if (i >= 0) list.RemoveAt(i);
        }

        static void DestroyNow(Component c)
        {
            if (c.m_destroyed) return;
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null)
            {
                Sleep(b);
                if (b.m_awoken) Send(b, "OnDestroy", null);
                RemoveSame(s_behaviours, b);
            }
            c.m_destroyed = true;
            if (!(c is Transform)) RemoveSame(c.gameObject.m_components, c);
        }

        /// <summary>OnApplicationQuit to every behaviour, then every object is destroyed.</summary>
        internal static void Shutdown()
        {
            foreach (MonoBehaviour b in s_behaviours.ToArray())
            {
                if (b.m_awoken) Send(b, "OnApplicationQuit", null);
            }
            foreach (GameObject go in Scene.s_objects.ToArray())
            {
                if (ReferenceEquals(go.transform.m_parent, null)) DestroyNow(go, true);
            }
            DestroyPending();
        }
    }
}
