/*
 * Extends Text with inline images written as quad tags and clickable links written as a-href tags.
 * GetOutputText turns each link into blue text and records the vertex range of its characters.
 * UpdateQuadImage runs on every vertex-dirty call and mesh build: it matches quad tags in the
 * output text and pairs each with a pooled child Image, loaded through funLoadSprite and sized
 * from the tag. OnPopulateMesh builds the mesh from the output text, moves each image to its tag's
 * glyph and flattens that glyph, then measures one box per line for each link. OnPointerClick
 * tests those boxes to raise onHrefClick.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;

/// <summary>
/// 支持富文本图片
/// </summary>
[AddComponentMenu("UI/RichText", 10)]
public class RichText : Text, IPointerClickHandler
{
    [Serializable]
    public class HrefClickEvent : UnityEvent<string> { }

    private class HrefInfo
    {
        public int startIndex;
        public int endIndex;
        public string name;
        /// <summary>
        /// Holds one rectangle per line the link's text spans, in local coordinates; OnPopulateMesh
        /// rebuilds them.
        /// </summary>
        public readonly List<Rect> boxes = new List<Rect>();
    }

    private string m_OutputText;
    protected readonly List<Image> m_ImagesPool = new List<Image>();
    /// <summary>
    /// Holds the last vertex index of each quad tag's first character, in match order; entry i
    /// belongs to m_ImagesPool[i].
    /// </summary>
    private readonly List<int> m_ImagesVertexIndex = new List<int>();
    private readonly List<HrefInfo> m_HrefInfos = new List<HrefInfo>();

    [SerializeField]
    private HrefClickEvent m_OnHrefClick = new HrefClickEvent();
    public HrefClickEvent onHrefClick { get { return m_OnHrefClick; } set { m_OnHrefClick = value; } }
    /// <summary>
    /// Shared by all instances; GetOutputText resets its length before each use.
    /// </summary>
    protected static readonly System.Text.StringBuilder s_TextBuilder = new System.Text.StringBuilder();
    private static readonly Regex s_ImageRegex = new Regex(@"<quad name=(.+?) size=(\d*\.?\d+%?) />", RegexOptions.Singleline);
    private static readonly Regex s_HrefRegex = new Regex(@"<a href=([^>\n\s]+)>(.*?)(</a>)", RegexOptions.Singleline);

    /// <summary>
    /// 用于加载图片的函数
    /// </summary>
    public static Action<Image, string> funLoadSprite;

    public override void SetVerticesDirty()
    {
        base.SetVerticesDirty();
        UpdateQuadImage();
    }


    protected void UpdateQuadImage()
    {
        m_OutputText = GetOutputText(text);
        m_ImagesVertexIndex.Clear();
        foreach (Match match in s_ImageRegex.Matches(m_OutputText)) {
            var index = match.Index;
            // Each character yields four vertices, so a tag whose first character is at index 5
            // ends at vertex 23.
            var endIndex = index * 4 + 3;
            m_ImagesVertexIndex.Add(endIndex);

            // Pooled images destroyed elsewhere are dropped, and an empty pool is refilled from
            // existing child Images before any new one is created.
            m_ImagesPool.RemoveAll(image => image == null);
            if (m_ImagesPool.Count == 0) {
                GetComponentsInChildren<Image>(m_ImagesPool);
            }

            // At most one image is created per match, so the pool holds an image at index Count -
            // 1 for the current tag.
            if (m_ImagesVertexIndex.Count > m_ImagesPool.Count) {
                var resources = new DefaultControls.Resources();
                var go = DefaultControls.CreateImage(resources);
                go.layer = gameObject.layer;
                var rt = go.transform as RectTransform;
                if (rt) {
                    rt.SetParent(rectTransform);
                    rt.localPosition = Vector3.zero;
                    rt.localRotation = Quaternion.identity;
                    rt.localScale = Vector3.one;
                }
                var img = go.GetComponent<Image>();
                img.preserveAspect = true;
                // Raycast is off so the image does not take clicks meant for the text or its
                // links.
                img.raycastTarget = false;
                m_ImagesPool.Add(img);
            }
            string spriteName = match.Groups[1].Value;
            float size = fontSize;
            if (match.Groups.Count > 1) {
                // A size written as a percentage is that part of the font size.
                string sizeText = match.Groups[2].Value;
                size = float.Parse(sizeText.TrimEnd('%'), System.Globalization.CultureInfo.InvariantCulture) * (sizeText.EndsWith("%") ? fontSize / 100f : 1f);
            }
            var currentImg = m_ImagesPool[m_ImagesVertexIndex.Count - 1];
            if (currentImg.sprite == null || currentImg.sprite.name != spriteName) {//图片有变更或空的，则重新加载
                funLoadSprite(currentImg, spriteName);
            }
            // Worked example: with fontSize 20 and a 40x20 sprite, widthScale is 0.5 and
            // heightScale is 1. The smaller one, 0.5, fits the sprite in a font-size square, and a
            // size of 150% (30) gives scale 0.75, so the image becomes 30x15.
            Vector2 spriteSize = currentImg.rectTransform.sizeDelta;
            float widthScale = fontSize / spriteSize.x;
            float heightScale = fontSize / spriteSize.y;
            var scale = (widthScale >= heightScale ? heightScale : widthScale) * size / fontSize;
            currentImg.rectTransform.sizeDelta = new Vector2(spriteSize.x * scale, spriteSize.y * scale);
            currentImg.enabled = true;
        }

        // Images beyond this text's tag count stay in the pool but are hidden.
        for (int i = m_ImagesVertexIndex.Count; i < m_ImagesPool.Count; i++) {
            if (m_ImagesPool[i]) {
                m_ImagesPool[i].enabled = false;
            }
        }
    }

    private System.Collections.IEnumerator DelaySetPosition(RectTransform rt, Vector2 pos)
    {
        // The position is applied only after the canvas finishes rebuilding graphics, and is
        // skipped if the object has since become inactive.
        yield return new WaitWhile(() => CanvasUpdateRegistry.IsRebuildingGraphics());
        if (gameObject.activeInHierarchy)
            rt.anchoredPosition = pos;
    }

    protected override void OnPopulateMesh(VertexHelper toFill)
    {
        UpdateQuadImage();
        // The base Text builds from the output text with tags replaced, then the authored text is
        // restored so the text property is unchanged.
        var orignText = m_Text;
        m_Text = m_OutputText;
        base.OnPopulateMesh(toFill);
        m_Text = orignText;

        UIVertex vert = new UIVertex();

        for (int i = 0; i < m_ImagesVertexIndex.Count; i++) {
            var endIndex = m_ImagesVertexIndex[i];
            var rt = m_ImagesPool[i].rectTransform;
            var size = rt.sizeDelta;
            // A tag whose vertices were not generated, such as one in truncated text, leaves its
            // image unpositioned.
            if (endIndex < toFill.currentVertCount) {
                toFill.PopulateUIVertex(ref vert, endIndex);
                StartCoroutine(DelaySetPosition(rt, new Vector2(vert.position.x + size.x / 2, vert.position.y + size.y / 3.6f)));
                toFill.PopulateUIVertex(ref vert, endIndex - 3);
                var pos = vert.position;
                // Vertices endIndex-2 through endIndex are moved onto the first vertex, collapsing
                // the placeholder glyph to zero area.
                for (int j = endIndex, m = endIndex - 3; j > m; j--) {
                    toFill.PopulateUIVertex(ref vert, endIndex);
                    vert.position = pos;
                    toFill.SetUIVertex(vert, j);
                }
            }
        }

        //有图片没显示出来时清除
        if (m_ImagesVertexIndex.Count != 0) {
            // Cleared after use; UpdateQuadImage refills it on the next build.
            m_ImagesVertexIndex.Clear();
        }

        foreach (var hrefInfo in m_HrefInfos) {
            hrefInfo.boxes.Clear();
            if (hrefInfo.startIndex >= toFill.currentVertCount) {
                continue;
            }

            toFill.PopulateUIVertex(ref vert, hrefInfo.startIndex);
            var pos = vert.position;
            var bounds = new Bounds(pos, Vector3.zero);
            // A vertex left of the current box's minimum x marks a wrap to a new line, so the box
            // so far is stored and a new one starts at that vertex.
            for (int i = hrefInfo.startIndex, m = hrefInfo.endIndex; i < m; i++) {
                if (i >= toFill.currentVertCount) {
                    break;
                }

                toFill.PopulateUIVertex(ref vert, i);
                pos = vert.position;
                if (pos.x < bounds.min.x) {
                    hrefInfo.boxes.Add(new Rect(bounds.min, bounds.size));
                    bounds = new Bounds(pos, Vector3.zero);
                } else {
                    bounds.Encapsulate(pos);
                }
            }
            // The box for the last line is stored after the loop.
            hrefInfo.boxes.Add(new Rect(bounds.min, bounds.size));
        }
    }

    /// <summary>
    /// 返回实际text
    /// </summary>
    /// <param name="outputText"></param>
    /// <returns></returns>
    protected virtual string GetOutputText(string outputText)
    {
        s_TextBuilder.Length = 0;
        m_HrefInfos.Clear();
        var indexText = 0;
        foreach (Match match in s_HrefRegex.Matches(outputText)) {
            s_TextBuilder.Append(outputText.Substring(indexText, match.Index - indexText));
            s_TextBuilder.Append("<color=blue>");

            var group = match.Groups[1];
            // startIndex counts the characters already built, including the color tag. Three
            // prefix characters plus the 12-character color tag give 15 and start vertex 60, and a
            // two-character link text ends at (15 + 1) * 4 + 3 = 67.
            var hrefInfo = new HrefInfo {
                startIndex = s_TextBuilder.Length * 4, // 超链接里的文本起始顶点索引
                endIndex = (s_TextBuilder.Length + match.Groups[2].Length - 1) * 4 + 3,
                name = group.Value
            };
            m_HrefInfos.Add(hrefInfo);

            s_TextBuilder.Append(match.Groups[2].Value);
            s_TextBuilder.Append("</color>");
            indexText = match.Index + match.Length;
        }
        // Text after the last link is appended unchanged; with no links, that is the whole input.
        s_TextBuilder.Append(outputText.Substring(indexText, outputText.Length - indexText));

        return s_TextBuilder.ToString();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Vector2 lp;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, eventData.position, eventData.pressEventCamera, out lp);
        foreach (var hrefInfo in m_HrefInfos) {
            var boxes = hrefInfo.boxes;
            // The first link with a box containing the point wins, and only its href value is
            // reported.
            for (int i = 0; i < boxes.Count; ++i) {
                if (boxes[i].Contains(lp)) {
                    m_OnHrefClick.Invoke(hrefInfo.name);
                    return;
                }
            }
        }
    }
}
