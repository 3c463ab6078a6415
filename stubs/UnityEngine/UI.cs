// Stand-in of the engine's UnityEngine.UI: graphics that build meshes for the stand-in renderer, and widgets that keep their state and fire their events.
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector2 uv0;
    }

    /// <summary>What its graphic shows: the vertices the stand-in renderer kept.</summary>
    public sealed class CanvasRenderer
    {
        readonly UI.Graphic m_graphic;

        internal CanvasRenderer(UI.Graphic graphic) { m_graphic = graphic; }

        /// <summary>Shows nothing until the graphic is built again.</summary>
        public void Clear() { m_graphic.m_mesh.Clear(); }
    }
}

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        internal readonly List<UIVertex> m_Vertices = new List<UIVertex>();
        readonly List<int> m_Indices = new List<int>();

        public int currentVertCount { get { return m_Vertices.Count; } }

        public void Clear()
        {
            m_Vertices.Clear();
            m_Indices.Clear();
        }

        public void AddVert(Vector3 position, Color32 color, Vector2 uv0) { m_Vertices.Add(new UIVertex { position = position, color = color, uv0 = uv0 }); }

        public void AddTriangle(int idx0, int idx1, int idx2) { m_Indices.AddRange(new[] { idx0, idx1, idx2 }); }

        public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = m_Vertices[i]; }

        public void SetUIVertex(UIVertex vertex, int i) { m_Vertices[i] = vertex; }

        internal void AddQuad(float xMin, float yMin, float xMax, float yMax, Color32 color)
        {
            int first = currentVertCount;
            AddVert(new Vector3(xMin, yMin), color, new Vector2(0, 0));
            AddVert(new Vector3(xMin, yMax), color, new Vector2(0, 1));
            AddVert(new Vector3(xMax, yMax), color, new Vector2(1, 1));
            AddVert(new Vector3(xMax, yMin), color, new Vector2(1, 0));
            AddTriangle(first, first + 1, first + 2);
            AddTriangle(first + 2, first + 3, first);
        }
    }

    public static class CanvasUpdateRegistry
    {
        /// <summary>True while the stand-in renderer calls OnPopulateMesh at the end of the frame.</summary>
        public static bool IsRebuildingGraphics() { return StandInRenderer.s_rebuilding; }
    }

    /// <summary>SetVerticesDirty makes the stand-in renderer call OnPopulateMesh at the end of the frame.</summary>
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] bool m_RaycastTarget = true;
        [SerializeField] Material m_Material;
        internal bool m_dirty = true;
        /// <summary>The vertices of the last OnPopulateMesh.</summary>
        internal List<UIVertex> m_mesh = new List<UIVertex>();
        CanvasRenderer m_canvasRenderer;

        /// <summary>
        /// Marks the vertices dirty even when the color is unchanged, where Unity's setter does so
        /// only for a new value.
        /// </summary>
        public virtual Color color { get { return m_Color; } set { m_Color = value; SetVerticesDirty(); } }
        public virtual Material material { get { return m_Material; } set { m_Material = value; SetVerticesDirty(); } }
        public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
        public CanvasRenderer canvasRenderer { get { return m_canvasRenderer ?? (m_canvasRenderer = new CanvasRenderer(this)); } }

        public virtual void SetVerticesDirty() { m_dirty = true; }

        /// <summary>No materials are drawn here.</summary>
        public virtual void SetMaterialDirty() { }

        /// <summary>
        /// Always the plain rect here, where Unity rounds it to whole pixels on a pixel-perfect
        /// canvas.
        /// </summary>
        public Rect GetPixelAdjustedRect() { return rectTransform.rect; }

        /// <summary>
        /// Always true here, where Unity's asks the ICanvasRaycastFilter components on this object
        /// and its parents, such as a Mask.
        /// </summary>
        public virtual bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) { return true; }

        protected override void OnEnable() { SetVerticesDirty(); }

        /// <summary>A quad over the rect in the graphic's color.</summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = GetPixelAdjustedRect();
            vh.Clear();
            vh.AddQuad(r.xMin, r.yMin, r.xMax, r.yMax, color);
        }

        internal void Rebuild(VertexHelper vh)
        {
            m_dirty = false;
            vh.Clear();
            OnPopulateMesh(vh);
            m_mesh = new List<UIVertex>(vh.m_Vertices);
        }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] bool m_PreserveAspect;
        [SerializeField] float m_FillAmount = 1f;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; SetVerticesDirty(); } }
        public bool preserveAspect { get { return m_PreserveAspect; } set { m_PreserveAspect = value; SetVerticesDirty(); } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); SetVerticesDirty(); } }

        /// <summary>The rect takes the sprite's size.</summary>
        public void SetNativeSize()
        {
            // Here the size is the sprite's rect in pixels and the anchors stay as they are. Unity
            // divides that size by the sprite's pixels-per-unit against the canvas's, and sets
            // anchorMax to anchorMin first.
            if (m_Sprite != null) rectTransform.sizeDelta = m_Sprite.rect.size;
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] Texture m_Texture;

        public Texture texture { get { return m_Texture; } set { m_Texture = value; SetVerticesDirty(); } }
    }

    /// <summary>One quad of four vertices per character, tags and line breaks included, laid out from the rect's top left.</summary>
    public class Text : MaskableGraphic
    {
        [SerializeField] protected string m_Text = string.Empty;
        [SerializeField] Font m_Font;
        [SerializeField] int m_FontSize = 14;
        [SerializeField] FontStyle m_FontStyle;
        /// <summary>What the stand-in renderer last printed, null while hidden.</summary>
        internal string m_shown;

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                if (m_Text == (value ?? string.Empty)) return;
                m_Text = value ?? string.Empty;
                SetVerticesDirty();
            }
        }

        public Font font { get { return m_Font; } set { m_Font = value; SetVerticesDirty(); } }
        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; SetVerticesDirty(); } }
        public FontStyle fontStyle { get { return m_FontStyle; } set { m_FontStyle = value; SetVerticesDirty(); } }

        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            Rect r = GetPixelAdjustedRect();
            float advance = Font.Advance(m_FontSize), x = r.xMin, top = r.yMax;
            toFill.Clear();
            foreach (char ch in m_Text)
            {
                float width = ch == '\n' ? 0 : advance;
                if (ch == '\n' || (x + width > r.xMax && x > r.xMin))
                {
                    x = r.xMin;
                    top -= m_FontSize;
                }
                toFill.AddQuad(x, top - m_FontSize, x + width, top, color);
                x += width;
            }
        }
    }

    /// <summary>Keeps its color: no pixels are drawn.</summary>
    public class Outline : UIBehaviour
    {
        [SerializeField] Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);

        public Color effectColor { get { return m_EffectColor; } set { m_EffectColor = value; } }
    }

    public class Selectable : UIBehaviour
    {
        [SerializeField] bool m_Interactable = true;

        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return m_OnClick; } }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // eventData is ignored here, so any button clicks, while Unity's Button reacts only to
            // the left one.
            if (isActiveAndEnabled && interactable) m_OnClick.Invoke();
        }
    }

    /// <summary>value stays within [m_MinValue, m_MaxValue]; a change fires onValueChanged.</summary>
    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }

        [SerializeField] float m_MinValue;
        [SerializeField] float m_MaxValue = 1f;
        [SerializeField] float m_Value;
        [SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();

        public SliderEvent onValueChanged { get { return m_OnValueChanged; } }

        public float value
        {
            get { return m_Value; }
            set
            {
                float v = Mathf.Clamp(value, m_MinValue, m_MaxValue);
                if (v == m_Value) return;
                m_Value = v;
                m_OnValueChanged.Invoke(v);
            }
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class LayoutElement : UIBehaviour
    {
        [SerializeField] float m_MinHeight = -1;
        [SerializeField] float m_PreferredHeight = -1;
        [SerializeField] float m_PreferredWidth = -1;

        public virtual float minHeight { get { return m_MinHeight; } set { m_MinHeight = value; } }
        public virtual float preferredHeight { get { return m_PreferredHeight; } set { m_PreferredHeight = value; } }
        public virtual float preferredWidth { get { return m_PreferredWidth; } set { m_PreferredWidth = value; } }
    }

    public class CanvasScaler : UIBehaviour
    {
        [SerializeField] float m_MatchWidthOrHeight;

        public float matchWidthOrHeight { get { return m_MatchWidthOrHeight; } set { m_MatchWidthOrHeight = value; } }
    }

    /// <summary>A LayoutElement's preferred size where it sets one, else the rect's own.</summary>
    public static class LayoutUtility
    {
        /// <summary>
        /// Here only a LayoutElement's preferredHeight counts, with the rect's height as the
        /// fallback. Unity's takes the largest min or preferred height given by all the object's
        /// layout components, Text and Image among them, and 0 where none gives one.
        /// </summary>
        public static float GetPreferredHeight(RectTransform rect)
        {
            LayoutElement e = rect.GetComponent<LayoutElement>();
            return e != null && e.preferredHeight >= 0 ? e.preferredHeight : rect.rect.height;
        }

        /// <summary>
        /// Unity's widths differ from these in the same way as the heights above.
        /// </summary>
        public static float GetPreferredWidth(RectTransform rect)
        {
            LayoutElement e = rect.GetComponent<LayoutElement>();
            return e != null && e.preferredWidth >= 0 ? e.preferredWidth : rect.rect.width;
        }
    }

    /// <summary>Keep their settings; the widgets on them (LoopScrollRect) place the children.</summary>
    public abstract class LayoutGroup : UIBehaviour { }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField] protected float m_Spacing;

        public float spacing { get { return m_Spacing; } set { m_Spacing = value; } }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }

        [SerializeField] protected Vector2 m_CellSize = new Vector2(100, 100);
        [SerializeField] protected Constraint m_Constraint;

        public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; } }
        public Constraint constraint { get { return m_Constraint; } set { m_Constraint = value; } }
    }

    public class ContentSizeFitter : UIBehaviour { }

    /// <summary>
    /// Scrolls its content inside its own rect. Nothing drags it here: code moves the content, and at LateUpdate a
    /// content that moved fires onValueChanged with normalizedPosition.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour
    {
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] RectTransform m_Content;
        [SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        Vector3 m_PrevPosition;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } }

        /// <summary>Per axis, 0 where the content's left (bottom) edge is at the view's, 1 where its right (top) edge is.</summary>
        public Vector2 normalizedPosition
        {
            get
            {
                RectTransform view = (RectTransform)transform;
                Rect v = view.rect;
                Vector2 min = view.InverseTransformPoint(m_Content.TransformPoint(m_Content.rect.min));
                Vector2 max = view.InverseTransformPoint(m_Content.TransformPoint(m_Content.rect.max));
                return new Vector2(Share(v.xMin - min.x, max.x - min.x - v.width), Share(v.yMin - min.y, max.y - min.y - v.height));
            }
        }

        /// <summary>
        /// A content no larger than the view gives 0 here, while Unity gives 1 when the view's
        /// lower edge lies past the content's.
        /// </summary>
        static float Share(float offset, float hidden) { return hidden <= 0 ? 0 : offset / hidden; }

        /// <summary>Nothing moves the content by inertia here.</summary>
        public void StopMovement() { }

        void LateUpdate()
        {
            if (m_Content == null || m_Content.localPosition == m_PrevPosition) return;
            m_PrevPosition = m_Content.localPosition;
            m_OnValueChanged.Invoke(normalizedPosition);
        }
    }

    /// <summary>Each canvas layer has one to take clicks; Engine.Click reaches every active object.</summary>
    public class GraphicRaycaster : UIBehaviour
    {
        public enum BlockingObjects { None, TwoD, ThreeD, All }

        [SerializeField] bool m_IgnoreReversedGraphics = true;
        [SerializeField] BlockingObjects m_BlockingObjects = BlockingObjects.None;

        public bool ignoreReversedGraphics { get { return m_IgnoreReversedGraphics; } set { m_IgnoreReversedGraphics = value; } }
        public BlockingObjects blockingObjects { get { return m_BlockingObjects; } set { m_BlockingObjects = value; } }
    }

    public class Toggle : Selectable { }

    public class ToggleGroup : UIBehaviour { }

    public class InputField : Selectable { }

    public class Scrollbar : Selectable { }

    public class Dropdown : Selectable { }

    public class Mask : UIBehaviour { }

    public class RectMask2D : UIBehaviour { }

    public static class DefaultControls
    {
        /// <summary>The sprites a control is made with; blank placeholders here.</summary>
        public struct Resources { }

        public static GameObject CreateImage(Resources resources)
        {
            GameObject go = new GameObject("Image");
            go.AddComponent<Image>();
            return go;
        }
    }
}
