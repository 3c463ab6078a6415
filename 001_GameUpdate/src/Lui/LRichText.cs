/*
 * Builds a block of rich text from typed elements. The insert methods only append to an element
 * list, and reloadData turns that list into child objects, one for each text run or sprite. Layout
 * moves a cursor from left to right: AddPiece places each child at the cursor and queues it on the
 * current line, and NewLine sets the vertical positions of the queued pieces once the line's
 * height is known, then moves the cursor down. Clickable pieces and gifs are recorded during
 * layout, so OnPointerClick and Update act only on what the latest reloadData built.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Lui
{
    /// <summary>The kinds of rich text elements. AttachmentLink is the hyperlink: a chat attachment "[id.text]" becomes one.</summary>
    public enum ElementType
    {
        Text,
        UnderLineText,
        AttachmentLink,
        /// <summary>
        /// reloadData sends Image and every kind after it, except NewLine, to LaySprite, and the
        /// kinds before it to LayText, so this order matters.
        /// </summary>
        Image,
        Gif,
        Button,
        NewLine,
    }

    /// <summary>
    /// Rich text: a list of elements that reloadData lays out into child objects, line by line from the top
    /// left, within maxLineWidth (0: no limit) and with verticalSpace between lines; the layout stops at an
    /// element that would start below maxLineHeight (0: no limit). A text breaks between characters, other
    /// elements go whole to the next line. A click on an element with data calls onClickHandler(data), one on
    /// a button onClickButtonHandler(data, button). Texts use DefaultFont; sprites are set through
    /// SetSpriteAction and, where no size is given, sized by GetSpriteSizeFunc.
    /// </summary>
    public class LRichText : MonoBehaviour, IPointerClickHandler
    {
        class Element
        {
            public ElementType type;
            /// <summary>The text, or the sprite's name (a gif's frame i is string.Format(text, i)).</summary>
            public string text;
            /// <summary>
            /// When this is non-empty, every piece of the element is clickable; buttons are
            /// clickable even without it.
            /// </summary>
            public string data;
            /// <summary>A button's text.</summary>
            public string label;
            public Color color;
            public Color outlineColor;
            public bool outline;
            public bool isNativeSize;
            public int fontSize;
            /// <summary>The line breaks of a NewLine.</summary>
            public int width;
            public int height;
            /// <summary>
            /// Seconds between gif frames; frame and elapsed below hold the gif's running state and
            /// are reset when the gif is laid out.
            /// </summary>
            public float delay;
            public int frame;
            public float elapsed;
        }

        const int DEFAULT_FONT_SIZE = 20;

        /// <summary>
        /// reloadData uses these without a null check, so they must be set before any text or
        /// sprite is laid out; Update reads a zero size from GetSpriteSizeFunc as a frame that does
        /// not exist.
        /// </summary>
        public static Font DefaultFont;
        public static UnityAction<Image, string, bool> SetSpriteAction;
        public static Func<string, Vector2> GetSpriteSizeFunc;

        public int verticalSpace;
        public int maxLineWidth;
        public int maxLineHeight;
        public UnityAction<string> onClickHandler;
        public UnityAction<string, GameObject> onClickButtonHandler;

        /// <summary>
        /// The widest line, and the bottom of the last line, from the latest reloadData; the
        /// verticalSpace below the last line is not included.
        /// </summary>
        public int realLineWidth { get; private set; }
        public int realLineHeight { get; private set; }

        readonly List<Element> m_elements = new List<Element>();
        readonly List<GameObject> m_children = new List<GameObject>();
        /// <summary>
        /// These lists are filled during layout and cleared by reloadData, so clicks and gif
        /// animation see only the current children.
        /// </summary>
        readonly List<KeyValuePair<RectTransform, Element>> m_clickables = new List<KeyValuePair<RectTransform, Element>>();
        readonly List<KeyValuePair<Image, Element>> m_gifs = new List<KeyValuePair<Image, Element>>();
        /// <summary>The pieces of the line being laid out, with their heights: their y is set when the line ends.</summary>
        readonly List<KeyValuePair<RectTransform, float>> m_line = new List<KeyValuePair<RectTransform, float>>();
        /// <summary>
        /// The layout cursor: m_x runs across the current line, m_y runs down from the top
        /// (positive, and negated when applied), m_lineHeight is the tallest piece so far on this
        /// line, and m_lastLineHeight is the height of the last finished line.
        /// </summary>
        float m_x, m_y, m_lineHeight, m_lastLineHeight;

        /// <summary>
        /// Only the element list is cleared; the children already built stay until the next
        /// reloadData.
        /// </summary>
        public void removeAllElements() { m_elements.Clear(); }

        /// <summary>Content in the head-text form ("[simple_txt|#RRGGBB|text]", "[emoji|name]", plain text), laid out anew.</summary>
        public void SetFormatContent(string content)
        {
            removeAllElements();
            LuiHelper.InitHudRtf(gameObject, content, Color.white, DEFAULT_FONT_SIZE);
        }

        public void insertText(string text, Color color, int fontSize, string data) { insertElement(text, color, fontSize, false, false, color, data); }

        public void insertUnderLineText(string text, Color color, int fontSize, string data) { insertElement(text, color, fontSize, true, false, color, data); }

        public void insertHyperLink(string text, Color color, int fontSize, string data)
        {
            // Its type is not Text, so AddText underlines it as it does UnderLineText; it has no
            // outline.
            m_elements.Add(new Element { type = ElementType.AttachmentLink, text = text, color = color, fontSize = fontSize, data = data });
        }

        public void insertButton(string spriteName, int width, int height, string text, int fontSize, Color textColor, string data) { insertElement(spriteName, width, height, text, fontSize, textColor, data); }

        public void insertImage(string spriteName, int width, int height, Color color, bool isNativeSize, string data) { insertElement(spriteName, width, height, color, isNativeSize, data); }

        public void insertGif(string spriteName, float delay, string data) { insertElement(spriteName, delay, data); }

        public void insertNewline(int count) { insertElement(count); }

        /// <summary>
        /// Chat content split by Chat.ChatUtils.ParseContent: "&lt;name&gt;" is the emoji imgFolder + name, an
        /// attachment "[id.text]" a link "[text]" in hydraColor whose data is the whole token, the rest text
        /// outlined in outlineColor.
        /// </summary>
        public void InsertElements(string[] contents, Color textColor, Color hydraColor, Color outlineColor, string imgFolder)
        {
            foreach (string content in contents)
            {
                if (string.IsNullOrEmpty(content)) continue;
                int id;
                string text, emoji = LuiHelper.GetEmojiName(content);
                if (emoji.Length > 0)
                {
                    // Width and height of 0 make LaySprite ask GetSpriteSizeFunc for the emoji's
                    // size.
                    insertImage(imgFolder + emoji, 0, 0, Color.white, false, string.Empty);
                }
                else if (content.Length > 1 && LuiHelper.GetType(content) == (int)ElementType.AttachmentLink)
                {
                    // text is only what the link shows; the full token is kept separately as the
                    // click data.
                    LuiHelper.GetHydraLinkData(content, out id, out text);
                    insertHyperLink("[" + text + "]", hydraColor, DEFAULT_FONT_SIZE, content);
                }
                else
                {
                    insertElement(content, textColor, DEFAULT_FONT_SIZE, false, true, outlineColor, string.Empty);
                }
            }
        }

        /// <summary>
        /// The count is stored in width, and reloadData ends that many lines.
        /// </summary>
        public void insertElement(int count) { m_elements.Add(new Element { type = ElementType.NewLine, width = count }); }

        public void insertElement(string spriteName, float delay, string data)
        {
            m_elements.Add(new Element { type = ElementType.Gif, text = spriteName, delay = delay, color = Color.white, data = data });
        }

        public void insertElement(string spriteName, int width, int height, Color color, bool isNativeSize, string data)
        {
            m_elements.Add(new Element { type = ElementType.Image, text = spriteName, width = width, height = height, color = color, isNativeSize = isNativeSize, data = data });
        }

        public void insertElement(string text, Color color, int fontSize, bool isUnderLine, bool isOutLine, Color outLineColor, string data)
        {
            m_elements.Add(new Element { type = isUnderLine ? ElementType.UnderLineText : ElementType.Text, text = text, color = color, fontSize = fontSize, outline = isOutLine, outlineColor = outLineColor, data = data });
        }

        /// <summary>A button: the sprite at width x height with the text on it.</summary>
        public void insertElement(string spriteName, int width, int height, string text, int fontSize, Color textColor, string data)
        {
            m_elements.Add(new Element { type = ElementType.Button, text = spriteName, width = width, height = height, label = text, color = textColor, fontSize = fontSize, data = data });
        }

        public void reloadData()
        {
            foreach (GameObject child in m_children)
            {
                // Destroy takes effect only at the end of the frame, so detaching first keeps the
                // old children out of the hierarchy while the new ones are built.
                child.transform.SetParent(null);
                Destroy(child);
            }
            m_children.Clear();
            m_clickables.Clear();
            m_gifs.Clear();
            m_x = m_y = m_lineHeight = m_lastLineHeight = 0;
            realLineWidth = 0;
            // A new element starts only while the cursor is above maxLineHeight; an element that
            // has started can still reach below it.
            for (int i = 0; i < m_elements.Count && (maxLineHeight <= 0 || m_y < maxLineHeight); i++)
            {
                Element e = m_elements[i];
                string name = e.type.ToString() + i;
                if (e.type == ElementType.NewLine)
                {
                    for (int n = 0; n < e.width; n++) NewLine();
                }
                else if (e.type >= ElementType.Image)
                {
                    LaySprite(name, e);
                }
                else
                {
                    // Each '\n' ends the line. A trailing one leaves an empty paragraph that adds
                    // nothing, and the final NewLine then gives that empty line the height of the
                    // line before.
                    string[] paragraphs = e.text.Split('\n');
                    for (int p = 0; p < paragraphs.Length; p++)
                    {
                        if (p > 0) NewLine();
                        LayText(name, e, paragraphs[p]);
                    }
                }
            }
            // Places the pieces of the last line, which no element has ended, and sets
            // realLineHeight.
            NewLine();
        }

        void LayText(string name, Element e, string text)
        {
            // A dynamic font reports glyph metrics only for characters already requested at that
            // size.
            DefaultFont.RequestCharactersInTexture(text, e.fontSize);
            int start = 0;
            float width = 0;
            for (int i = 0; i < text.Length; i++)
            {
                CharacterInfo info;
                DefaultFont.GetCharacterInfo(text[i], out info, e.fontSize);
                // Example: with maxLineWidth 100, m_x 80 and characters 10 wide, the third
                // character gives 80+20+10 = 110, so the first two stay on this line and the third
                // starts the next. When the line is still empty (i == start and m_x 0), a
                // character wider than the limit stays on the line instead of leaving an empty
                // line before it.
                if (maxLineWidth > 0 && m_x + width + info.advance > maxLineWidth && (i > start || m_x > 0))
                {
                    // When i == start, only earlier elements fill this line, so the line ends
                    // without a piece from this text.
                    if (i > start) AddText(name, e, text.Substring(start, i - start), width);
                    NewLine();
                    start = i;
                    width = 0;
                }
                width += info.advance;
            }
            if (text.Length > start) AddText(name, e, text.Substring(start), width);
        }

        void AddText(string name, Element e, string text, float width)
        {
            // The piece's height is the font size, not the real height of the glyphs.
            RectTransform rt = AddPiece(name, e, new Vector2(width, e.fontSize));
            AddLabel(rt, e, text);
            if (e.outline) rt.gameObject.AddComponent<Outline>().effectColor = e.outlineColor;
            // Anchors stretched along the bottom edge with a height of 1 make a thin line the full
            // width of the piece, in the text color.
            if (e.type != ElementType.Text) AddChild(rt, "UnderLine", new Vector2(1, 0), new Vector2(0, 1)).gameObject.AddComponent<Image>().color = e.color;
        }

        void LaySprite(string name, Element e)
        {
            // A gif is measured and first shown with frame 0.
            string sprite = e.type == ElementType.Gif ? string.Format(e.text, 0) : e.text;
            // The given size is used only when both values are positive; otherwise
            // GetSpriteSizeFunc supplies it.
            Vector2 size = e.width > 0 && e.height > 0 ? new Vector2(e.width, e.height) : GetSpriteSizeFunc(sprite);
            RectTransform rt = AddPiece(name, e, size);
            Image image = rt.gameObject.AddComponent<Image>();
            // A button's color is its text color, so its sprite stays untinted.
            image.color = e.type == ElementType.Button ? Color.white : e.color;
            SetSpriteAction(image, sprite, e.isNativeSize);
            if (e.type == ElementType.Gif)
            {
                // Laying the gif out again restarts its animation from frame 0.
                e.frame = 0;
                e.elapsed = 0;
                m_gifs.Add(new KeyValuePair<Image, Element>(image, e));
            }
            if (e.type != ElementType.Button) return;
            // The label fills the button, because its anchors span the button and it has no size
            // offset.
            AddLabel(AddChild(rt, "Text", Vector2.one, Vector2.zero), e, e.label);
        }

        static void AddLabel(RectTransform rt, Element e, string text)
        {
            Text label = rt.gameObject.AddComponent<Text>();
            label.font = DefaultFont;
            label.fontSize = e.fontSize;
            label.color = e.color;
            label.text = text;
        }

        /// <summary>A child placed at the end of the line, or at the start of the next when it doesn't fit.</summary>
        RectTransform AddPiece(string name, Element e, Vector2 size)
        {
            // A piece wider than maxLineWidth stays on the line when it is the first piece there.
            if (maxLineWidth > 0 && m_x > 0 && m_x + size.x > maxLineWidth) NewLine();
            RectTransform rt = AddChild(transform, name, new Vector2(0, 1), size);
            // AddChild sets anchors from zero to (0,1); setting anchorMin and the pivot to the top
            // left makes both anchors meet, so sizeDelta is the full size and anchoredPosition
            // counts from the top left.
            rt.anchorMin = rt.pivot = new Vector2(0, 1);
            // Only x is final here; NewLine sets y once the line's height is known.
            rt.anchoredPosition = new Vector2(m_x, 0);
            m_children.Add(rt.gameObject);
            m_line.Add(new KeyValuePair<RectTransform, float>(rt, size.y));
            m_x += size.x;
            m_lineHeight = Mathf.Max(m_lineHeight, size.y);
            if (e.type == ElementType.Button || !string.IsNullOrEmpty(e.data)) m_clickables.Add(new KeyValuePair<RectTransform, Element>(rt, e));
            return rt;
        }

        static RectTransform AddChild(Transform parent, string name, Vector2 anchorMax, Vector2 sizeDelta)
        {
            RectTransform rt = new GameObject(name).AddComponent<RectTransform>();
            rt.SetParent(parent, false);
            rt.anchorMin = Vector2.zero;
            rt.anchorMax = anchorMax;
            rt.sizeDelta = sizeDelta;
            rt.anchoredPosition = Vector2.zero;
            return rt;
        }

        /// <summary>Ends the line: its pieces sit on its bottom; an empty line is as high as the one before.</summary>
        void NewLine()
        {
            // Consecutive breaks therefore make blank lines as tall as the last real line, and a
            // break before any content makes a line of height 0.
            if (m_line.Count == 0) m_lineHeight = m_lastLineHeight;
            foreach (KeyValuePair<RectTransform, float> piece in m_line)
            {
                // Example of bottom alignment: on a line holding a text 20 high and an image 32
                // high, starting at m_y 0, the text goes to y -12 and the image to 0.
                piece.Key.anchoredPosition = new Vector2(piece.Key.anchoredPosition.x, -(m_y + m_lineHeight - piece.Value));
            }
            m_line.Clear();
            realLineWidth = Mathf.Max(realLineWidth, (int)m_x);
            // This is measured to the bottom of the line, before verticalSpace is added.
            realLineHeight = (int)(m_y + m_lineHeight);
            m_y += m_lineHeight + verticalSpace;
            m_lastLineHeight = m_lineHeight;
            m_x = m_lineHeight = 0;
        }

        /// <summary>Each gif shows its next frame after its delay, and its first again after the last one GetSpriteSizeFunc knows.</summary>
        void Update()
        {
            foreach (KeyValuePair<Image, Element> gif in m_gifs)
            {
                Element e = gif.Value;
                e.elapsed += Time.deltaTime;
                if (e.elapsed < e.delay) continue;
                // Time beyond the delay is dropped, so each frame lasts at least delay seconds.
                e.elapsed = 0;
                e.frame = GetSpriteSizeFunc(string.Format(e.text, e.frame + 1)) == Vector2.zero ? 0 : e.frame + 1;
                SetSpriteAction(gif.Key, string.Format(e.text, e.frame), false);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            foreach (KeyValuePair<RectTransform, Element> clickable in m_clickables)
            {
                Vector2 local;
                // Each piece is tested in its own rectangle, so the wrapped pieces of one element
                // are hit separately.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(clickable.Key, eventData.position, eventData.pressEventCamera, out local);
                if (!clickable.Key.rect.Contains(local)) continue;
                Element e = clickable.Value;
                if (e.type != ElementType.Button && onClickHandler != null) onClickHandler(e.data);
                if (e.type == ElementType.Button && onClickButtonHandler != null) onClickButtonHandler(e.data, clickable.Key.gameObject);
                // Only the first piece hit, in layout order, handles the click.
                return;
            }
        }
    }
}
