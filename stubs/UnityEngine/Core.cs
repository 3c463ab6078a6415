// Stand-in of the engine's scene objects: GameObject, Component, Behaviour, MonoBehaviour, the inspector attributes and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        /// <summary>Part of the running scene; false for prefab assets and for copies still being built.</summary>
        internal bool m_live;
        internal bool m_activeSelf = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool live)
        {
            this.name = name;
            AddInternal(new Transform());
            if (live) Scene.MakeLive(this);
        }

        public Transform transform { get { return (Transform)m_components[0]; } }
        public int layer { get; set; }
        public bool activeSelf { get { return m_activeSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.m_parent;
                return m_live && !m_destroyed && m_activeSelf && (ReferenceEquals(parent, null) || parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (value == m_activeSelf) return;
            bool was = activeInHierarchy;
            m_activeSelf = value;
            if (was != activeInHierarchy) Loop.ActiveChanged(this, !was);
        }

        /// <summary>An active object by name.</summary>
        public static GameObject Find(string name) { return Scene.s_objects.Find(go => go.activeInHierarchy && go.name == name); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform)) return transform.ToRectTransform();
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(need.m_Type0) == null) AddComponent(need.m_Type0);
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            AddInternal(c);
            if (m_live) Loop.Added(c);
            return c;
        }

        internal void AddInternal(Component c)
        {
            c.m_gameObject = this;
            m_components.Add(c);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
            {
                if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
            }
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            Collect(this, list, includeInactive);
            return list.ToArray();
        }

        public void GetComponentsInChildren<T>(List<T> results)
        {
            results.Clear();
            Collect(this, results, false);
        }

        static void Collect<T>(GameObject go, List<T> list, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy && go.m_live) return;
            foreach (Component c in go.m_components)
            {
                if (c is T && !c.m_destroyed) list.Add((T)(object)c);
            }
            foreach (Transform child in go.transform.m_children) Collect(child.gameObject, list, includeInactive);
        }

        /// <summary>Calls the method of that name (any access, no or one parameter) on every MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null) { Loop.SendMessage(this, methodName, value); }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject.transform; } }
        public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }

        /// <summary>As the old engine had it: adds the component to this component's object.</summary>
        public T AddComponent<T>() where T : Component { return m_gameObject.AddComponent<T>(); }
        public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
        public void GetComponentsInChildren<T>(List<T> results) { m_gameObject.GetComponentsInChildren(results); }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                Loop.EnabledChanged(this);
            }
        }

        public bool isActiveAndEnabled { get { return m_Enabled && !m_destroyed && gameObject.activeInHierarchy; } }
    }

    /// <summary>
    /// Its messages (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy, OnApplicationQuit) are
    /// methods of any access found by name; the frame loop calls them.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken, m_enableSent, m_started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Loop.StartCoroutine(this, routine); }

        /// <summary>Stops this behaviour's coroutines; one that calls it runs on to its next yield.</summary>
        public void StopAllCoroutines() { Loop.StopCoroutines(this); }

        /// <summary>Calls the method of that name after that many seconds of scaled game time.</summary>
        public void Invoke(string methodName, float time) { Loop.Invoke(this, methodName, time); }

        public void CancelInvoke() { Loop.CancelInvoke(this); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        /// <summary>
        /// Unity's RangeAttribute keeps min and max in public fields; this stub drops both
        /// arguments, so nothing here reads or clamps the range.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        /// <summary>
        /// Unity's AddComponentMenu exposes the menu name and order as properties; this stub drops
        /// both arguments.
        /// </summary>
        public AddComponentMenu(string menuName, int order = 0) { }
    }

    /// <summary>AddComponent adds the named component first when the object lacks it.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        /// <summary>
        /// Unity's RequireComponent also has constructors for two and three types; this stub takes
        /// only one, so AddComponent checks and adds a single required type.
        /// </summary>
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    /// <summary>The scene's objects, and the copying of hierarchies for Instantiate.</summary>
    internal static class Scene
    {
        internal static readonly List<GameObject> s_objects = new List<GameObject>();

        internal static void MakeLive(GameObject go)
        {
            go.m_live = true;
            s_objects.Add(go);
            foreach (Component c in go.m_components) Loop.Register(c);
            foreach (Transform child in go.transform.m_children) MakeLive(child.gameObject);
        }

        internal static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            }
            MakeLive(copy);
            if (copy.activeInHierarchy) Loop.ActiveChanged(copy, true);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name, false);
            go.m_activeSelf = source.m_activeSelf;
            go.layer = source.layer;
            if (source.transform is RectTransform) go.transform.ToRectTransform();
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.m_components)
            {
                if (c is Transform || c.m_destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                go.AddInternal(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform.m_children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.m_parent = go.transform;
                go.transform.m_children.Add(childCopy.transform);
            }
            return go;
        }

        /// <summary>Copies the serialized fields (public or [SerializeField]), re-pointing references into the copy.</summary>
        static void CopyFields(Object source, Object target, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
                    object value;
                    if (CopyValue(f.GetValue(source), f.FieldType, map, out value)) f.SetValue(target, value);
                }
            }
        }

        /// <summary>False for values the copy keeps from its own constructor (events, delegates, other classes).</summary>
        static bool CopyValue(object value, Type type, Dictionary<Object, Object> map, out object copy)
        {
            copy = value;
            Object o = value as Object;
            if (!ReferenceEquals(o, null))
            {
                Object mapped;
                if (map.TryGetValue(o, out mapped)) copy = mapped;
                return true;
            }
            if (value == null || type.IsValueType || value is string) return true;
            IList list = value as IList;
            // Unity's Instantiate also copies the fields of [Serializable] classes by value. Here
            // such a value, like any class that is not a list, returns false, so the copy keeps
            // what its own constructor set.
            if (list == null || value is Delegate) return false;
            Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
            IList result = type.IsArray ? Array.CreateInstance(element, list.Count) : (IList)Activator.CreateInstance(type);
            for (int i = 0; i < list.Count; i++)
            {
                object item;
                CopyValue(list[i], element, map, out item);
                if (type.IsArray) result[i] = item; else result.Add(item);
            }
            copy = result;
            return true;
        }
    }
}

namespace UnityEngine.Serialization
{
    /// <summary>Names a field's earlier serialized name.</summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FormerlySerializedAsAttribute : Attribute
    {
        /// <summary>
        /// Unity keeps the argument in the oldName property; this stub drops it.
        /// </summary>
        public FormerlySerializedAsAttribute(string oldName) { }
    }
}
