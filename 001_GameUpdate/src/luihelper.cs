/*
 * Builds LRichText content on a GameObject from chat-style strings and provides tokenizing and
 * string helpers. The Init and Add methods reuse or add the LRichText component, insert elements,
 * then call reloadData once at the end. AnalyizeContent splits text into plain runs and bracketed
 * or angle-bracketed tokens. GetType, CheckHydra, GetAttachmentID, GetEmojiName and
 * GetHydraLinkData classify a token and pull out its id, text or name. LxStringUtils wraps common
 * string operations plus the color and hex conversions these parsers use.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Lui;

/// <summary>
/// 富文本解析
/// </summary>
public class LuiHelper
{
    /// <summary>
    /// 描边颜色
    /// </summary>
    public static Color outlineColor = Color.green;
    /// <summary>
    /// 调用时间
    /// </summary>
    static float gifInterval = 5f;
    /// <summary>
    /// 图片文件
    /// </summary>
    static string imgFolder = string.Empty;



    /// <summary>
    /// 初始化头顶富文本
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="content"></param>
    /// <param name="hudTextColor"></param>
    /// <param name="hudFontSize"></param>
    public static LRichText InitHudRtf(GameObject obj, string content, Color hudTextColor, int hudFontSize)
    {
        LRichText rtf = obj.GetComponent<LRichText>();
        if (rtf == null) {
            rtf = obj.AddComponent<LRichText>();
        }
        // 设置文字
        string[] linkArr = Chat.ChatUtils.ParseContent(content);
        foreach (string item in linkArr) {
            // GetChar gives -1 for an empty piece, so such a piece is inserted as plain text.
            int open = LxStringUtils.GetChar(item, 0);
            if (open != '[') { // “[”
                rtf.insertText(item, hudTextColor, hudFontSize, string.Empty);
            } else {
                int length = LxStringUtils.GetLength(item);
                // SubString's end is inclusive, so characters 1 through length-2 drop both
                // brackets: "[emoji|smile]" becomes "emoji|smile".
                string inner = LxStringUtils.SubString(item, 1, length - 2);
                string[] hydra = LxStringUtils.Split(inner, "|");
                // A bracketed piece is read as kind|arg|arg. simple_txt takes a #RRGGBB color and
                // then text, emoji takes an image name shown at 25x25, and any other kind is
                // dropped.
                if (hydra[0] == "simple_txt") {
                    Color c = LxStringUtils.HexToColor(hydra[1]);
                    rtf.insertText(hydra[2], c, hudFontSize, string.Empty);
                } else if (hydra[0] == "emoji") {
                    rtf.insertImage(hydra[1], 25, 25, Color.white, false, string.Empty);
                }
            }
        }
        rtf.reloadData();
        return rtf;
    }

    /// <summary>
    /// 没有任何element信息，文本内容直接按下划线处理，include“[”“]”
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="text"></param>
    public static LRichText AddLUnderLineText(GameObject obj, string text, Color textColor, int fontSize, string data)
    {
        LRichText rtf = obj.GetComponent<LRichText>();
        if (rtf == null) {
            rtf = obj.AddComponent<LRichText>();
        }
        // The whole text becomes one underlined element carrying data, without being split into
        // tokens.
        rtf.insertUnderLineText(text, textColor, fontSize, data);
        rtf.reloadData();
        return rtf;
    }

    /// <summary>
    /// 解析并调用element
    /// </summary>
    public static LRichText AddLRichText(GameObject obj, string text, Color textColor, Color hydraColor)
    {
        LRichText rtf = obj.GetComponent<LRichText>();
        if (rtf == null) {
            rtf = obj.AddComponent<LRichText>();
        }
        // The pieces go to InsertElements together with this class's static outlineColor and
        // imgFolder.
        string[] contents = Chat.ChatUtils.ParseContent(text);
        rtf.InsertElements(contents, textColor, hydraColor, outlineColor, imgFolder);
        rtf.reloadData();
        return rtf;
    }

    /// <summary>
    /// 文本解析
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public static string[] AnalyizeContent(string text)
    {
        List<string> symbols = new List<string>();
        int startIndex = 0;
        // Worked example: in "hi<smile>ok", h and i stay plain, and the '<' scan reaches '>' and
        // emits "hi" and then "<smile>". Reaching the final 'k' emits "ok", giving three tokens;
        // an empty string gives none.
        for (int i = 0; i < text.Length;) {
            char item = text[i];
            switch (i < text.Length - 1 ? item : ' ') {
                case '<':
                    for (int j = i + 1; j < text.Length; j++) {
                        char next = text[j];
                        if (next == '>') {
                            // Plain text gathered before the token is emitted first, so the output
                            // keeps the input's order.
                            if (i > startIndex) {
                                symbols.Add(text.Substring(startIndex, i - startIndex));
                                startIndex = i;
                            }
                            symbols.Add(text.Substring(i, j - i + 1));
                            i = j + 1;
                            startIndex = i;
                            break;
                        } else if (next == '[' || next == '<') {
                            i = j;
                            break;
                        } else if (next == ']') {
                            i = j;
                            break;
                        } else if (j == text.Length - 1) {
                            i++;
                        }
                    }
                    break;
                case '[':
                    for (int k = i + 1; k < text.Length; k++) {
                        char next = text[k];
                        if (next == ']') {
                            if (i > startIndex) {
                                symbols.Add(text.Substring(startIndex, i - startIndex));
                                startIndex = i;
                            }
                            symbols.Add(text.Substring(i, k - i + 1));
                            i = k + 1;
                            startIndex = i;
                            break;
                        } else if (next == '[' || next == '<') {
                            i = k;
                            break;
                        } else if (next == '>') {
                            i = k;
                            break;
                        } else if (k == text.Length - 1) {
                            i++;
                        }
                    }
                    break;
                default:
                    // The last character is always plain (a '<' or '[' there opens no token), so
                    // trailing plain text is emitted on reaching it; text that ends in a token adds
                    // nothing more.
                    if (i == text.Length - 1) {
                        symbols.Add(text.Substring(startIndex, i - startIndex + 1));
                    }
                    i++;
                    break;
            }
        }
        return symbols.ToArray();
    }

    public static int GetType(string content)
    {
        // A piece with no opener, an angle-bracket token, and a bracketed token failing CheckHydra
        // are all reported as UnderLineText; only a valid [id.text] form is AttachmentLink.
        if (content[0] != '<' && content[0] != '[') {
            return (int)ElementType.UnderLineText;
        }
        string inner = content.Substring(1, content.Length - 2);
        if (content[0] == '[' && content[content.Length - 1] == ']' && CheckHydra(inner)) {
            return (int)ElementType.AttachmentLink;
        }
        return (int)ElementType.UnderLineText;
    }

    /// <summary>
    /// 检测外链是否符合规定格式
    /// </summary>
    /// <param name="symbol"></param>
    /// <returns></returns>
    public static bool CheckHydra(string symbol)
    {
        // Only the first dot is examined. "12.sword" gives true, while "12." and text without a
        // dot give false, as do ".x" and "ab.c" because the part before the dot is empty or not an
        // int.
        for (int i = 0; i < symbol.Length; i++) {
            if (symbol[i] == '.') {
                if (i == symbol.Length - 1) {
                    return false;
                }
                string lStr = symbol.Substring(0, i);
                try {
                    int.Parse(lStr);
                    return true;
                } catch {
                    return false;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 返回透传id
    /// </summary>
    public static int GetAttachmentID(string content)
    {
        if (content[0] != '[' || content[content.Length - 1] != ']') {
            return -1;
        }
        string inner = content.Substring(1, content.Length - 2);
        // Only the part before the first dot is parsed: "[12.sword]" gives 12 and "[x.y]" gives
        // -1.
        string[] strs = inner.Split(new char[] { '.' });
        try {
            return int.Parse(strs[0]);
        } catch {
            return -1;
        }
    }

    /// <summary>
    /// 返回表情名称
    /// </summary>
    /// <param name="content"></param>
    /// <returns></returns>
    public static string GetEmojiName(string content)
    {
        // Gives the text between the angle brackets, so "<smile>" gives "smile"; anything not
        // wrapped in them gives an empty string.
        if (content[0] != '<' || content[content.Length - 1] != '>') {
            return string.Empty;
        }
        return content.Substring(1, content.Length - 2);
    }

    /// <summary>
    /// 返回外链id与内容
    /// </summary>
    /// <param name="hydralink"></param>
    public static int GetHydraLinkData(string hydralink, out int id, out string text)
    {
        // The first and last characters are removed without a check, so the input is expected to
        // be a bracketed token.
        string noSquares = hydralink.Substring(1, hydralink.Length - 2);
        string[] strs = noSquares.Split(new char[] { '.' });
        id = 0;
        text = string.Empty;
        if (strs.Length >= 1) {
            try {
                id = int.Parse(strs[0]);
            } catch {
                id = -1;
            }
        }
        if (strs.Length >= 2) {
            text = strs[1];
        } else {
            text = string.Empty;
        }
        // The result is the number of dot parts beyond two. "[12.sword]" gives 0, "[12]" gives -1
        // with empty text, and "[12.a.b]" gives 1 with text "a". id is -1 when the first part
        // is not an int.
        return strs.Length - 2;
    }
}

/// <summary>
/// Static wrappers over string methods. Most pass straight through, while GetChar, Split and
/// RemoveBothEnds return -1, null or "error" for some out-of-range or empty inputs instead of
/// throwing.
/// </summary>
public static class LxStringUtils
{
    /// <summary>
    /// 求字符串长度
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static int GetLength(string str)
    {
        return str.Length;
    }

    /// <summary>
    /// 字符串某个文字
    /// </summary>
    /// <param name="str"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public static int GetChar(string str, int index)
    {
        // Returns the character code, or -1 for an index at or past the end; callers compare the
        // result against characters such as '['.
        if (index < LxStringUtils.GetLength(str)) {
            return str[index];
        } else {
            return -1;
        }
    }

    /// <summary>
    /// 移除字符串指定长度字符
    /// </summary>
    /// <param name="str"></param>
    /// <param name="start"></param>
    /// <param name="length"></param>
    /// <returns></returns>
    public static string Remove(string str, int start, int length)
    {
        return str.Remove(start, length);
    }

    /// <summary>
    /// 插入字符串
    /// </summary>
    /// <param name="str"></param>
    /// <param name="index"></param>
    /// <param name="insStr"></param>
    /// <returns></returns>
    public static string Insert(string str, int index, string insStr)
    {
        return str.Insert(index, insStr);
    }

    public static int Compare(string str1, string str2)
    {
        // Uses string.Compare's default ordering, which is culture-sensitive; the result is
        // negative, zero or positive.
        return string.Compare(str1, str2);
    }

    /// <summary>
    /// 分割字符串
    /// </summary>
    /// <param name="str"></param>
    /// <param name="splitStr"></param>
    /// <returns></returns>
    public static string[] Split(string str, string splitStr)
    {
        if (!string.IsNullOrEmpty(str)) {
            // Every character of splitStr is a separator, not the string as a whole; null or empty
            // input returns null rather than an array.
            return str.Split(splitStr.ToCharArray());
        }
        return null;
    }

    /// <summary>
    /// 截取串
    /// </summary>
    /// <param name="str"></param>
    /// <param name="start"></param>
    /// <param name="end"></param>
    /// <returns></returns>
    public static string SubString(string str, int start, int end)
    {
        // end is inclusive: SubString("abcde", 1, 3) returns "bcd".
        return str.Substring(start, end - start + 1);
    }

    /// <summary>
    /// 替换字符串
    /// </summary>
    /// <param name="str"></param>
    /// <param name="oldValue"></param>
    /// <param name="newValue"></param>
    /// <returns></returns>
    public static string Replace(string str, string oldValue, string newValue)
    {
        return str.Replace(oldValue, newValue);
    }

    /// <summary>
    /// 是否包含字符串
    /// </summary>
    /// <param name="str"></param>
    /// <param name="subStr"></param>
    /// <returns></returns>
    public static bool Contains(string str, string subStr)
    {
        return str.Contains(subStr);
    }

    /// <summary>
    /// 去除两端空白
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string Trim(string str)
    {
        return str.Trim();
    }

    /// <summary>
    /// 十进制字符串转十六进制
    /// </summary>
    /// <param name="dec"></param>
    /// <returns></returns>
    public static string DecToHexString(int dec)
    {
        // Single hex digits are padded to two, so 10 gives "0A"; larger values keep all their
        // digits, as 4096 gives "1000".
        string str = string.Format("{0:X}", dec);
        if (str.Length == 1) {
            str = "0" + str;
        }
        return str;
    }

    /// <summary>
    /// //返回：已知一种颜色字符编码得到对应的Color
    /// </summary>
    public static Color HexToColor(string hex)
    {
        // Character 0 is skipped, so the input is expected as #RRGGBB: "#FF8000" gives red 1,
        // green 128/255 and blue 0, and alpha is always 1.
        int ir = System.Convert.ToInt32(hex.Substring(1, 2), 16);
        int ig = System.Convert.ToInt32(hex.Substring(3, 2), 16);
        int ib = System.Convert.ToInt32(hex.Substring(5, 2), 16);
        return new Color(ir / 255f, ig / 255f, ib / 255f, 1f);
    }

    /// <summary>
    /// 去掉两端字符
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string RemoveBothEnds(string str)
    {
        // Strings shorter than two characters yield the literal "error" instead of throwing.
        if (str.Length >= 2) {
            return str.Substring(1, str.Length - 2);
        } else {
            return "error";
        }
    }

    /// <summary>
    /// 正则匹配是否整数串
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static bool IsInt(string value)
    {
        // Matches one optional sign followed by at least one digit: "+12" and "-7" match, "1.5"
        // and "" do not.
        return Regex.IsMatch(value, @"^[+-]?\d+$");
    }
}
