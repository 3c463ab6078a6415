/*
 * Caches one CSV table per config type and can turn it into a dictionary. Default loads the table
 * on first use and Release disposes it. ToDict reads every row and by default then releases the
 * table, so the next Default access loads it again.
 */
using System;
using System.Collections.Generic;

namespace GameData
{
    public class ConfigHelper<T> where T : ConfigBase, new()
    {
        private static ConfigSerCsv<T> sDefault;

        public static ConfigSerCsv<T> Default
        {
            get
            {
                if (sDefault == null)
                {
                    // The type name must start with ConfigSerData, and the rest names the table,
                    // so ConfigSerDataLangTxt loads LangTxt. A name shorter than the prefix throws
                    // ArgumentOutOfRangeException.
                    string tableName = typeof(T).Name.Substring("ConfigSerData".Length);
                    sDefault = new ConfigSerCsv<T>(tableName, true);
                }
                return sDefault;
            }
        }

        public static void Release()
        {
            if(sDefault != null)
            {
                sDefault.Dispose();
                sDefault = null;
            }
        }

        public static IDictionary<TKey, T> ToDict<TKey>(Func<T,TKey> keyFunc, bool autoRelease = true)
        {
            Dictionary<TKey, T> dict = new Dictionary<TKey, T>();
            var enumerator = Default.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // A row with the same key as an earlier one overwrites it, so the last row wins.
                dict[keyFunc(enumerator.Current)] = enumerator.Current;
            }
            if(autoRelease) Release();
            return dict;
        }
    }
}
