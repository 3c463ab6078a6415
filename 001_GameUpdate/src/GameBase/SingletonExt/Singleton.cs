using UnityEngine;

namespace GameBase.SingletonExt
{
    /// <summary>
    /// A behaviour with one instance. Awake sets it and OnDestroy clears it; Instance makes a GameObject
    /// named after the type, with the component, when there is none.
    /// </summary>
    public class SingletonMonoBehaviour<T> : MonoBehaviour where T : SingletonMonoBehaviour<T>
    {
        static T s_instance;

        public static T Instance
        {
            get
            {
                if (s_instance == null) new GameObject(typeof(T).Name).AddComponent<T>();
                return s_instance;
            }
        }

        public static T GetInstance() { return Instance; }

        protected virtual void Awake() { s_instance = (T)this; }

        protected virtual void OnDestroy()
        {
            if (s_instance == this) s_instance = null;
        }
    }

    /// <summary>A plain class with one instance, made on first use.</summary>
    public class Singleton<T> where T : class, new()
    {
        static T s_instance;

        public static T Instance { get { return s_instance ?? (s_instance = new T()); } }
    }
}
