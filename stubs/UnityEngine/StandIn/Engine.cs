// The stand-in engine's host API: what the player (the host's part) and the tests use to drive the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.StandIn
{
    /// <summary>
    /// Drives the engine stand-in from outside, as the engine's host would:
    /// <list type="bullet">
    /// <item>SetPaths(dataPath, persistentDataPath): Application's folders; set once, before anything reads them.</item>
    /// <item>RunFrame(): one frame (Start, Update, coroutines, LateUpdate, the renderer's [screen] lines, end of frame, Destroy).</item>
    /// <item>QuitRequested: Application.Quit was called. Shutdown(): OnApplicationQuit to all, then every object destroyed.</item>
    /// <item>Find(path): a live object by its full path "Root/Child/Leaf", inactive ones included; PathOf(gameObject) gives it.</item>
    /// <item>Click(path): a pointer click on an active object, as a touch would give it: enter, down, up, click and exit go to
    /// the IPointer*Handler components of the object or of the nearest parent that has one (Button.onClick among them);
    /// none go when a raycast-target Graphic of the object refuses the point (IsRaycastLocationValid).</item>
    /// <item>PressKey(key), Touch(): Input.GetKeyDown(key) / one touch in phase Began during the next frame.</item>
    /// <item>SetNetwork(reachability): Application.internetReachability.</item>
    /// <item>AdvanceClock(seconds): the clock jumps ahead, as if the process had been suspended that long.</item>
    /// <item>SendMessage(path, method, arg): GameObject.SendMessage on a live object, as native callbacks arrive.</item>
    /// <item>FindType(name): a type by full or short name in the engine and in the assemblies that use it, loaded from bytes or not.</item>
    /// <item>SetField(target, name, text): sets a field or property from text read as a JSON value (plain text is a string);
    /// an object reference names a scene path.</item>
    /// <item>Vertices(graphic): the vertices the renderer kept from the graphic's last OnPopulateMesh.</item>
    /// </list>
    /// Everything runs on the caller's thread, which must be the one that runs the frames.
    /// </summary>
    public static class Engine
    {
        static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();

        public static void SetPaths(string dataPath, string persistentDataPath)
        {
            Application.dataPath = dataPath;
            Application.persistentDataPath = persistentDataPath;
            System.IO.Directory.CreateDirectory(persistentDataPath);
        }

        public static void RunFrame() { Loop.RunFrame(); }

        public static bool QuitRequested { get { return Application.s_quitRequested; } }

        public static void Shutdown() { Loop.Shutdown(); }

        public static GameObject Find(string path)
        {
            foreach (GameObject go in Scene.s_objects.ToArray())
            {
                if (!ReferenceEquals(go.transform.m_parent, null)) continue;
                if (path == go.name) return go;
                if (!path.StartsWith(go.name + "/")) continue;
                Transform found = go.transform.Find(path.Substring(go.name.Length + 1));
                if (!ReferenceEquals(found, null)) return found.gameObject;
            }
            return null;
        }

        public static string PathOf(GameObject go)
        {
            Transform parent = go.transform.m_parent;
            return ReferenceEquals(parent, null) ? go.name : PathOf(parent.gameObject) + "/" + go.name;
        }

        /// <summary>False when no active object has that path.</summary>
        public static bool Click(string path)
        {
            GameObject go = Find(path);
            if (go == null || !go.activeInHierarchy) return false;
            RectTransform rect = go.transform as RectTransform;
            PointerEventData data = new PointerEventData(null);
            data.position = go.transform.TransformPoint(rect == null ? Vector2.zero : rect.rect.center);
            if (Refuses(go, data.position)) return true;
            Execute<IPointerEnterHandler>(go, h => h.OnPointerEnter(data));
            Execute<IPointerDownHandler>(go, h => h.OnPointerDown(data));
            Execute<IPointerUpHandler>(go, h => h.OnPointerUp(data));
            Execute<IPointerClickHandler>(go, h => h.OnPointerClick(data));
            Execute<IPointerExitHandler>(go, h => h.OnPointerExit(data));
            return true;
        }

        /// <summary>An exception in a graphic's test is logged and counts as a refusal.</summary>
        static bool Refuses(GameObject go, Vector2 position)
        {
            try
            {
                return go.m_components.OfType<Graphic>().Any(g => g.raycastTarget && g.isActiveAndEnabled && !g.IsRaycastLocationValid(position, null));
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return true;
            }
        }

        static void Execute<T>(GameObject go, Action<T> call) where T : class
        {
            for (Transform t = go.transform; !ReferenceEquals(t, null); t = t.m_parent)
            {
                T[] handlers = t.gameObject.m_components.OfType<T>().Where(h => ((Behaviour)(object)h).isActiveAndEnabled).ToArray();
                foreach (T h in handlers)
                {
                    try
                    {
                        call(h);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
                if (handlers.Length > 0) return;
            }
        }

        public static void PressKey(KeyCode key) { Input.s_pendingKeys.Add(key); }

        public static void Touch()
        {
            Input.s_pendingTouches.Add(new UnityEngine.Touch { phase = TouchPhase.Began });
        }

        public static void SetNetwork(NetworkReachability reachability) { Application.internetReachability = reachability; }

        public static void AdvanceClock(float seconds) { Time.s_advanced += seconds; }

        /// <summary>False when no live object has that path.</summary>
        public static bool SendMessage(string path, string method, object arg)
        {
            GameObject go = Find(path);
            if (go == null) return false;
            go.SendMessage(method, arg);
            return true;
        }

        public static Type FindType(string name)
        {
            Type found;
            if (s_types.TryGetValue(name, out found)) return found;
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies().Where(a => a == typeof(Object).Assembly
                || a.GetReferencedAssemblies().Any(n => n.Name == "UnityEngine")).ToArray();
            found = assemblies.Select(a => a.GetType(name)).FirstOrDefault(t => t != null)
                ?? assemblies.SelectMany(Types).FirstOrDefault(t => t.Name == name);
            if (found != null) s_types[name] = found;
            return found;
        }

        static IEnumerable<Type> Types(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        public static void SetField(object target, string name, string text)
        {
            JsonDocument doc;
            try
            {
                doc = JsonDocument.Parse(text);
            }
            catch (JsonException)
            {
                doc = JsonDocument.Parse(JsonSerializer.Serialize(text));
            }
            using (doc)
            {
                PrefabJson.SetMember(target, name, doc.RootElement, Find);
            }
        }

        public static IList<UIVertex> Vertices(Graphic graphic) { return graphic.m_mesh.AsReadOnly(); }
    }
}
