/*
 * Fits a string into the width of this object's RectTransform by summing the glyph advances of the
 * Text component's font, and cuts it with replaceStr when it is too long. SetText stores what it
 * shows in orgText. LateUpdate compares the Text's content with that value each frame, so text
 * assigned straight to the Text component is refitted when it differs and is not shorter.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReplaceOverlengthWithText : MonoBehaviour
{
    public Text textCom;
    public string replaceStr = "...";

    string orgText = string.Empty;

    public void SetText(string text)
    {
        RectTransform rect = gameObject.transform as RectTransform;
        // GetCountBySize returns the full length when everything fits, and otherwise the index of
        // the first character that overflows.
        int count = GetCountBySize(text, rect.rect.width);
        if (count == text.Length)
        {
            textCom.text = text;
            orgText = text;
        }
        else
        {
            float width = GetStringWidth(replaceStr);
            float useWidth = rect.rect.width - width;

            int show = GetCountBySize(text, useWidth);
            // Keeps two fewer than the characters that fit beside replaceStr. For example, 20 fitting characters
            // give 18 plus replaceStr; if fewer than two fit, replaceStr alone is shown.
            string str = text.Substring(0, Mathf.Max(show - 2, 0)) + replaceStr;
            textCom.text = str;
            orgText = str;
        }
    }

    void LateUpdate()
    {
        if (textCom != null)
        {
            if (textCom.text != orgText)
            {
                // A changed text that is shorter than the stored one is left as it is.
                if (textCom.text.Length >= orgText.Length)
                    SetText(textCom.text);
            }
        }
    }

    void Awake()
    {
        textCom = gameObject.GetComponent<Text>();
        if (textCom == null)
            textCom = gameObject.AddComponent<Text>();
    }

    float GetStringWidth(string text)
    {
        textCom.font.RequestCharactersInTexture(text, textCom.fontSize, textCom.fontStyle);

        CharacterInfo character;
        float totalWidth = 0;

        for (int i = 0; i < text.Length; ++i)
        {
            textCom.font.GetCharacterInfo(text[i], out character, textCom.fontSize);
            totalWidth += character.advance;
        }
        return totalWidth;
    }

    int GetCountBySize(string text, float size)
    {
        textCom.font.RequestCharactersInTexture(text, textCom.fontSize, textCom.fontStyle);
        CharacterInfo character;
        float totalWidth = 0;

        for (int i = 0; i < text.Length; ++i)
        {
            textCom.font.GetCharacterInfo(text[i], out character, textCom.fontSize);
            totalWidth += character.advance;

            // This returns the count of characters before the one that crosses size; for example,
            // advances of 10 each with a size of 25 give totals 10, 20 and 30, so it returns 2.
            if (totalWidth > size)
                return i;
        }
        return text.Length;
    }
}
