using UnityEngine;

namespace GameBase.CookieExt
{
    /// <summary>Small named strings kept across runs, in the engine's PlayerPrefs.</summary>
    public static class CookieUtil
    {
        /// <summary>Empty when the cookie is not set.</summary>
        public static string GetStringCookie(string key) { return PlayerPrefs.GetString(key, string.Empty); }

        public static void SetStringCookie(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
            PlayerPrefs.Save();
        }

        public static void DelCookie(string key)
        {
            PlayerPrefs.DeleteKey(key);
            PlayerPrefs.Save();
        }
    }
}
