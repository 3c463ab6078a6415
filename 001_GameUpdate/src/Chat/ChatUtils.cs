namespace Chat
{
    public static class ChatUtils
    {
        /// <summary>Chat content split into plain runs and whole "&lt;emoji&gt;" or "[id.text]" tokens, in order: LuiHelper.AnalyizeContent.</summary>
        public static string[] ParseContent(string content) { return LuiHelper.AnalyizeContent(content); }
    }
}
