/*
 * Works out what a chat input edit changed by comparing the previous text with the new one. The
 * constructor cleans the new text by stripping newlines and passing it through
 * UnicodeUtils.CheckWhiteList, which replaces each character in the configured ranges with □.
 * FindChange then trims the common prefix and suffix of the two strings. It leaves the removed
 * span in delStr and the inserted span in addStr, and flags whether the inserted span holds one of
 * the reserved characters in sysChars.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Chat
{
    public class ChatInputText
    {
        /// <summary>
        /// Characters that ContainSysChar looks for in inserted text.
        /// </summary>
        public static List<char> sysChars = new List<char>{'[', ']', '|', '#'};
        /// <summary>
        /// Substrings the constructor deletes from the new text before filtering.
        /// </summary>
        public static List<string> rmvStrs = new List<string>{"\n" };
        public string oldText { get; set; }

        public string newText { get; set; }

        public int len1 { get; set; }

        public int len2 { get; set; }

        /// <summary>
        /// After FindChange, head is the first index where the texts differ, and tail1 and tail2
        /// are the last differing indices in the old and new text.
        /// </summary>
        int _head = 0;
        int _tail1 = -1;
        int _tail2 = -1;
        string _delStr = string.Empty;
        string _addStr = string.Empty;

        public int head
        {
            get { return _head; }
            set { _head = value; }
        }

        public int tail1
        {
            get { return _tail1; }
            set { _tail1 = value; }
        }

        public int tail2
        {
            get { return _tail2; }
            set { _tail2 = value; }
        }

        public string delStr
        {
            get { return _delStr; }
            set { _delStr = value; }
        }

        public string addStr
        {
            get { return _addStr; }
            set { _addStr = value; }
        }

        public bool containSysChar { get; set; }

        public ChatInputText()
        { }

        /// <summary>
        /// Only the new text is cleaned; oldText is kept as given. Both strings must be non-null
        /// before FindChange runs.
        /// </summary>
        public ChatInputText(string _oldStr, string _newStr)
        {
            foreach (var str in rmvStrs)
            {
                _newStr = _newStr.Replace(str, string.Empty);
            }
            _newStr = UnicodeUtils.CheckWhiteList(_newStr);
            oldText = _oldStr;
            newText = _newStr;
        }

        public void FindChange()
        {
            len1 = oldText.Length;
            len2 = newText.Length; int minLen = Mathf.Min(len1, len2);
            // The prefix scan relies on head starting at 0, so FindChange is meant to run once per
            // instance; a second call resumes from the earlier head.
            tail1 = len1 - 1; tail2 = len2 - 1;
            while (head <= minLen - 1 && oldText[head] == newText[head]) head++;
            // Both tails must stay at or above head so the common suffix cannot overlap the common
            // prefix. Example: old "abcd" and new "abXd" give head 2 and both tails 2, so delStr
            // is "c" and addStr is "X". Old "ab" and new "aXb" give head 1, tail1 0 and tail2 1,
            // so delStr is empty and addStr is "X".
            while (tail1 >= head && tail2 >= head && oldText[tail1] == newText[tail2]) { tail1--; tail2--; }
            if (tail1 < head) { delStr = string.Empty; }
            else
            {
                delStr = oldText.Substring(head, tail1 - head + 1);
            }
            if (tail2 < head)
            { addStr = string.Empty; }
            else
            {
                addStr = newText.Substring(head, tail2 - head + 1);
            }

            // Only inserted text is checked, so reserved characters already present in the old
            // text do not set the flag.
            containSysChar = ContainSysChar(addStr);
        }

        public static bool ContainSysChar(string str)
        {
            foreach (var sysChar in sysChars)
            {
                if (str.IndexOf(sysChar) != -1)
                {
                    return true;
                }
            }
            return false;
        }
    }

    public class UnicodeUtils
    {        
        public static List<WhiteCode> whiteList = new List<WhiteCode>() {               
            new WhiteCode("D800", "DFFF")
        };

        /// <summary>
        /// 将名单范围内的字符替换为□
        /// </summary>
        /// <returns>清理后的字符串.</returns>
        /// <param name="content">Content.</param>
        public static string CheckWhiteList(string content = "")
        {
            // Round-trips the text through UTF-8 and UTF-16 bytes before matching; a null content
            // throws from GetBytes.
            byte[] bs =  System.Text.Encoding.Convert(System.Text.Encoding.UTF8,
                       System.Text.Encoding.Unicode,
                       System.Text.Encoding.UTF8.GetBytes(content)); 

            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(pattern);
            string unicodeStr = System.Text.Encoding.Unicode.GetString(bs);
            // The lazy .*? has nothing after it, so it matches empty. Each match is therefore a
            // single in-range character, and each one becomes its own □.
            return reg.Replace(unicodeStr, "□");
        }
        
        #region private methods(s)        
        //根据名单中配置的unicode编码范围，构建匹配这些范围的正则表达式
        static string pattern
        {
            get
            {
                // Built once and cached, so changes to whiteList after the first call are not
                // picked up.
                if (string.IsNullOrEmpty(_pattern))
                {
                    System.Text.StringBuilder stBuilder = new System.Text.StringBuilder();
                    stBuilder.Append("([");
                    foreach (WhiteCode whiteCode in whiteList)
                    {
                        stBuilder.Append("\\u").Append(whiteCode.From).Append("-").Append("\\u").Append(whiteCode.To);
                    }
                    stBuilder.Append("].*?)");
                    _pattern = stBuilder.ToString().ToLower();
                }
                return _pattern;
            }
        }       
        static string _pattern;

        #endregion
    }

    /// <summary>
    /// 字符编码范围
    /// </summary>
    public class WhiteCode
    {
        /// <summary>
        /// 编码起始值
        /// </summary>
        public string From;
        /// <summary>
        /// 编码结束值
        /// </summary>
        public string To;

        public WhiteCode() { }
        /// <summary>
        /// 初始化编码范围
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        public WhiteCode(string from, string to)
        {
            From = from;
            To = to;
        }
    } 
}
