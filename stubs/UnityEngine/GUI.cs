// Stand-in of the engine's immediate-mode GUI (GUILayout, GUIStyle): nothing is drawn, and no button is ever pressed.
namespace UnityEngine
{
    public sealed class GUILayoutOption { }

    public class GUIStyle
    {
        public int fontSize;
        public bool stretchWidth;
    }

    public static class GUILayout
    {
        public static void Space(float pixels) { }

        public static bool Button(string text, params GUILayoutOption[] options) { return false; }

        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }

        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }

        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
    }
}
