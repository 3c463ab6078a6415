/*
 * Checks for and masks banned words listed in the WordFilter table. Both public methods load the
 * table on first use and take the word list from the row given by filterId, which defaults to row
 * 1.
 */
using System;
using System.Text;
using GameData;

public class WordFilter
{
    private static ConfigSerCsv<ConfigSerDataWordFilter> msConfSerWordFilter = null;

    public static bool HasFilterWord(string source, int filterId = 1)
    {
        if (string.IsNullOrEmpty(source))
        {
            return false;
        }
        string[] filterwords = GetFilterWordsByType(filterId);
        for (int i = 0; i < filterwords.Length; i++)
        {
            // Matching is by substring, so the word ab flags xaby; empty entries are skipped.
            if (!string.IsNullOrEmpty(filterwords[i]) && source.Contains(filterwords[i]))
            {
                return true;
            }
        }
        return false;
    }

    public static string GetStringAfterFilt(string source, int filterId = 1)
    {
        if (String.IsNullOrEmpty(source))
        {
            return String.Empty;
        }
        string[] words = GetFilterWordsByType(filterId);
        foreach (string word in words)
        {
            // Empty words are skipped because String.Replace throws on an empty search string.
            // Words apply in table order, so with abc then bcd, abcd becomes ***d and bcd then no
            // longer matches.
            if (!string.IsNullOrEmpty(word))
            {
                string stars = GenerateStars(word.Length);
                source = source.Replace(word, stars);
            }
        }
        return source;
    }

    private static string GenerateStars(int length)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < length; i++)
        {
            sb.Append("*");
        }
        return sb.ToString();
    }

    private static string[] GetFilterWordsByType(int id)
    {
        if (msConfSerWordFilter == null)
        {
            msConfSerWordFilter = new ConfigSerCsv<ConfigSerDataWordFilter>("WordFilter", true);
            // Only row 1 is checked for empty entries, and only when the table is first loaded;
            // empty entries are logged but not removed.
            for (int i = 0; i < msConfSerWordFilter[1].words.Length; i++)
            {
                string word = msConfSerWordFilter[1].words[i];
                if (string.IsNullOrEmpty(word))
                {
                    GameLogManager.Instance.LogError(GameLogDefine.CustomLogDefine[0], "警告：WordFilter表含有空字符!");
                }
            }
        }

        return msConfSerWordFilter[id].words;
    }
}
