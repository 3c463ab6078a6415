/*
 * Parses text of key-value lines into a string dictionary and answers lookups with defaults
 * supplied by the caller. Load keeps the raw text, and Analyze must run after it to build the map
 * that ContainsKey, GetString, GetInt and ToString read. After Dispose the map is null, so those
 * readers throw NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public class TxtConfig
{
    private string m_Data;
    private Dictionary<string, string> m_mParamMap;

    public TxtConfig()
    {
        m_mParamMap = new Dictionary<string, string>();
    }

    public void Load(string texts)
    {
        // Null is ignored, which keeps any text loaded earlier.
        if (texts != null)
            m_Data = texts;
    }

    public bool Analyze()
    {
        if (m_Data == null)
            return false;

        // Cleared first, so a second Analyze replaces the entries instead of merging them.
        m_mParamMap.Clear();
        char[] lineBreaks = { '\r', '\n' };
        string[] lines = m_Data.Split(lineBreaks, StringSplitOptions.RemoveEmptyEntries);
        foreach (string s in lines)
        {
            char[] separators = { ' ', '=' };
            // Spaces and '=' both separate, so key=value, key = value and key value all give two
            // parts; a line with a single part is skipped.
            string[] parts = s.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 2)
            {
                // A key repeated on another line makes Dictionary.Add throw ArgumentException.
                m_mParamMap.Add(parts[0], parts[1]);
            }
            //如果路径中出现空格等 就会有多个 这里特殊处理一下
            // The value is the rest of the line as written, from its first part on.
            if (parts.Length > 2)
            {
                // Example: path = C:/My Games/x splits into path, C:/My and Games/x. C:/My is
                // searched for only after the key, so the value becomes C:/My Games/x; for a=b=c
                // the value is b=c.
                string path = s.Substring(s.IndexOf(parts[1], s.IndexOf(parts[0]) + parts[0].Length)).TrimEnd(separators);
                m_mParamMap.Add(parts[0], path);
            }
        }
        return true;
    }

    public bool ContainsKey(string key)
    {
        return m_mParamMap.ContainsKey(key);
    }

    public string GetString(string name, string defaultValue)
    {
        string value;
        if (m_mParamMap.TryGetValue(name, out value))
        {
            return value;
        }
        return defaultValue;
    }

    public int GetInt(string name, int defaultValue)
    {
        String value;
        if (m_mParamMap.TryGetValue(name, out value))
        {
            // A value that isn't an integer makes Convert.ToInt32 throw FormatException instead of
            // returning the default.
            return Convert.ToInt32(value);
        }
        return defaultValue;
    }

    public override String ToString()
    {
        StringBuilder value = new StringBuilder();
        value.Append("\n");
        foreach (var key in m_mParamMap.Keys)
        {
            value.AppendFormat("{0} = {1}\n", key, m_mParamMap[key]);
        }
        return value.ToString();
    }

    public void Dispose()
    {
        if (m_mParamMap != null)
        { m_mParamMap.Clear(); }
        m_mParamMap = null;
        m_Data = null;
    }
}
