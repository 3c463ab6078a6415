// Stand-in of the phone's native side: the Java bridge (AndroidJavaObject, AndroidJavaClass), vibration and the system clipboard.
namespace UnityEngine
{
    /// <summary>A Java object. This host has no Java VM: calls do nothing and return the type's default value.</summary>
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) { return default(T); }
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
        public T GetStatic<T>(string fieldName) { return default(T); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }

    /// <summary>This host has no vibrator.</summary>
    public static class Handheld
    {
        public static void Vibrate() { }
    }

    /// <summary>The system clipboard, kept in memory.</summary>
    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = string.Empty;
    }
}
