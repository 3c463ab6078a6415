namespace GameBase.StringExt
{
    public static class StringUtils
    {
        public static string CombineString(params string[] parts) { return string.Concat(parts); }
    }
}
