namespace GameBase.LogExt
{
    /// <summary>The game's log calls, written through the engine's Debug.</summary>
    public static class Log
    {
        public static void Debug(string message) { UnityEngine.Debug.Log(message); }

        public static void Error(string message) { UnityEngine.Debug.LogError(message); }

        public static void Exception(System.Exception e) { UnityEngine.Debug.LogException(e); }
    }
}
