// Stand-in of the engine's base object: a destroyed object compares equal to null, as in the engine.
namespace UnityEngine
{
    public class Object
    {
        static int s_nextId;
        readonly int m_instanceId = System.Threading.Interlocked.Increment(ref s_nextId);
        string m_name = string.Empty;

        /// <summary>Set once the engine has destroyed the object (at the end of the frame for Destroy).</summary>
        internal bool m_destroyed;

        public virtual string name { get { return m_name; } set { m_name = value ?? string.Empty; } }

        static bool IsAlive(Object o) { return !ReferenceEquals(o, null) && !o.m_destroyed; }

        public static bool operator ==(Object x, Object y)
        {
            bool xAlive = IsAlive(x), yAlive = IsAlive(y);
            if (!xAlive && !yAlive) return true;
            if (!xAlive || !yAlive) return false;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public static implicit operator bool(Object o) { return IsAlive(o); }

        public override bool Equals(object other) { return (other == null || other is Object) && this == (Object)other; }

        public override int GetHashCode() { return m_instanceId; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        /// <summary>A live copy of a GameObject's (or a component's object's) whole hierarchy; references inside it point into the copy.</summary>
        public static Object Instantiate(Object original) { return Scene.Instantiate(original); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Scene.Instantiate(original); }

        /// <summary>Destroys the object at the end of the frame.</summary>
        public static void Destroy(Object obj) { Loop.Destroy(obj); }

        /// <summary>No scene is ever unloaded here, so every object stays anyway.</summary>
        public static void DontDestroyOnLoad(Object target) { }

        /// <summary>Destroys the object now.</summary>
        public static void DestroyImmediate(Object obj) { Loop.DestroyNow(obj); }
    }
}
