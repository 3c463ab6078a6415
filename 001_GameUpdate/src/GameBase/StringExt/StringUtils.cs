namespace GameBase.StringExt
{
    public static class StringUtils
    {
        public static string CombineString(params string[] parts) { return string.Concat(parts); }

        /// <summary>string.Format that gives the format itself back where it does not fit the arguments.</summary>
        public static string SafeFormat(string format, params object[] args)
        {
            try
            {
                return string.Format(format, args);
            }
            catch (System.FormatException)
            {
                return format;
            }
        }
    }
}
