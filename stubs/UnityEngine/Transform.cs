// Stand-in of the engine's Transform and RectTransform: parent and children, local values, points between spaces.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();
        [SerializeField] Vector3 m_LocalPosition;
        [SerializeField] Quaternion m_LocalRotation = Quaternion.identity;
        [SerializeField] Vector3 m_LocalScale = Vector3.one;

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

        public Transform parent { get { return m_parent; } set { SetParent(value); } }
        /// <summary>
        /// Read-only here, while Unity's position can also be set.
        /// </summary>
        public Vector3 position { get { return TransformPoint(Vector3.zero); } }
        public int childCount { get { return m_children.Count; } }

        public Transform GetChild(int index) { return m_children[index]; }

        /// <summary>First in the sibling order, so drawn first, behind its siblings.</summary>
        public void SetAsFirstSibling()
        {
            // A root keeps its place here, while Unity's root objects also have a sibling order in
            // the scene.
            if (ReferenceEquals(m_parent, null)) return;
            Loop.RemoveSame(m_parent.m_children, this);
            m_parent.m_children.Insert(0, this);
        }

        public void SetParent(Transform parent) { SetParent(parent, true); }

        /// <summary>With worldPositionStays the local values change so that the world position, rotation and scale stay.</summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, m_parent)) return;
            Vector3 position = TransformPoint(Vector3.zero), scale = WorldScale();
            Quaternion rotation = WorldRotation();
            bool wasActive = gameObject.activeInHierarchy;
            if (!ReferenceEquals(m_parent, null)) Loop.RemoveSame(m_parent.m_children, this);
            m_parent = parent;
            if (!ReferenceEquals(parent, null)) parent.m_children.Add(this);
            // With a null parent the local values are left as they were here, so the world
            // position, rotation and scale change unless the old parent had none of its own;
            // Unity's SetParent with worldPositionStays keeps them when unparenting too.
            if (worldPositionStays && !ReferenceEquals(parent, null))
            {
                Vector3 parentScale = parent.WorldScale();
                m_LocalPosition = parent.InverseTransformPoint(position);
                m_LocalRotation = Quaternion.Inverse(parent.WorldRotation()) * rotation;
                m_LocalScale = new Vector3(Divide(scale.x, parentScale.x), Divide(scale.y, parentScale.y), Divide(scale.z, parentScale.z));
            }
            if (wasActive != gameObject.activeInHierarchy) Loop.ActiveChanged(gameObject, !wasActive);
        }

        /// <summary>The child at a path of names ("A/B"), inactive ones included.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.m_children.Find(c => c.name == part);
                if (ReferenceEquals(t, null)) return null;
            }
            return t;
        }

        /// <summary>The engine's older name of Find.</summary>
        public Transform FindChild(string path) { return Find(path); }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 p = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, point);
            return ReferenceEquals(m_parent, null) ? p : m_parent.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 p = ReferenceEquals(m_parent, null) ? point : m_parent.InverseTransformPoint(point);
            p = Quaternion.Inverse(m_LocalRotation) * (p - m_LocalPosition);
            return new Vector3(Divide(p.x, m_LocalScale.x), Divide(p.y, m_LocalScale.y), Divide(p.z, m_LocalScale.z));
        }

        Quaternion WorldRotation() { return ReferenceEquals(m_parent, null) ? m_LocalRotation : m_parent.WorldRotation() * m_LocalRotation; }

        Vector3 WorldScale() { return ReferenceEquals(m_parent, null) ? m_LocalScale : Vector3.Scale(m_parent.WorldScale(), m_LocalScale); }

        static float Divide(float a, float b) { return b == 0 ? 0 : a / b; }

        /// <summary>Puts a RectTransform in this Transform's place (as adding one does), keeping its values and family.</summary>
        internal RectTransform ToRectTransform()
        {
            RectTransform rect = this as RectTransform;
            if (rect != null) return rect;
            rect = new RectTransform();
            rect.m_LocalPosition = m_LocalPosition;
            rect.m_LocalRotation = m_LocalRotation;
            rect.m_LocalScale = m_LocalScale;
            rect.m_parent = m_parent;
            if (!ReferenceEquals(m_parent, null)) m_parent.m_children[m_parent.m_children.FindIndex(c => ReferenceEquals(c, this))] = rect;
            rect.m_children.AddRange(m_children);
            foreach (Transform child in m_children) child.m_parent = rect;
            rect.m_gameObject = m_gameObject;
            m_gameObject.m_components[0] = rect;
            return rect;
        }
    }

    /// <summary>
    /// The rect is sizeDelta plus the anchors' share of the parent's rect, placed around the pivot;
    /// anchoredPosition is the pivot's place from the anchors' reference point, kept in localPosition.
    /// </summary>
    public sealed class RectTransform : Transform
    {
        [SerializeField] Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        [SerializeField] Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        [SerializeField] Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
        [SerializeField] Vector2 m_SizeDelta = new Vector2(100, 100);

        public Vector2 anchorMin { get { return m_AnchorMin; } set { KeepChildren(() => m_AnchorMin = value); } }
        public Vector2 anchorMax { get { return m_AnchorMax; } set { KeepChildren(() => m_AnchorMax = value); } }
        public Vector2 pivot { get { return m_Pivot; } set { KeepChildren(() => m_Pivot = value); } }
        public Vector2 sizeDelta { get { return m_SizeDelta; } set { KeepChildren(() => m_SizeDelta = value); } }

        public Rect rect
        {
            get
            {
                Vector2 size = m_SizeDelta + Vector2.Scale(m_AnchorMax - m_AnchorMin, ParentRect().size);
                return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
            }
        }

        public Vector2 anchoredPosition
        {
            get { return (Vector2)localPosition - AnchorReference(); }
            set
            {
                Vector2 p = value + AnchorReference();
                localPosition = new Vector3(p.x, p.y, localPosition.z);
            }
        }

        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot); }
            set
            {
                Vector2 offset = value - offsetMin;
                sizeDelta -= offset;
                anchoredPosition += Vector2.Scale(offset, Vector2.one - m_Pivot);
            }
        }

        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot); }
            set
            {
                Vector2 offset = value - offsetMax;
                sizeDelta += offset;
                anchoredPosition += Vector2.Scale(offset, m_Pivot);
            }
        }

        /// <summary>Bottom left, top left, top right, bottom right, in world space.</summary>
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            // A null array or one shorter than four throws here, where Unity logs an error and
            // returns.
            Rect r = rect;
            fourCornersArray[0] = TransformPoint(new Vector3(r.xMin, r.yMin));
            fourCornersArray[1] = TransformPoint(new Vector3(r.xMin, r.yMax));
            fourCornersArray[2] = TransformPoint(new Vector3(r.xMax, r.yMax));
            fourCornersArray[3] = TransformPoint(new Vector3(r.xMax, r.yMin));
        }

        /// <summary>A change of this rect keeps the anchored positions below it: they are what the engine keeps.</summary>
        void KeepChildren(System.Action change)
        {
            List<RectTransform> below = new List<RectTransform>();
            Collect(this, below);
            Vector2[] kept = below.ConvertAll(r => r.anchoredPosition).ToArray();
            change();
            for (int i = 0; i < kept.Length; i++) below[i].anchoredPosition = kept[i];
        }

        static void Collect(Transform t, List<RectTransform> below)
        {
            foreach (Transform child in t.m_children)
            {
                if (child is RectTransform) below.Add((RectTransform)child);
                Collect(child, below);
            }
        }

        Rect ParentRect()
        {
            RectTransform parentRect = m_parent as RectTransform;
            return ReferenceEquals(parentRect, null) ? new Rect() : parentRect.rect;
        }

        Vector2 AnchorReference()
        {
            Rect p = ParentRect();
            Vector2 anchor = m_AnchorMin + Vector2.Scale(m_AnchorMax - m_AnchorMin, m_Pivot);
            return p.min + Vector2.Scale(anchor, p.size);
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>With no camera the canvas covers the screen, so screen points are world points.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world = cam == null ? (Vector3)screenPoint : cam.ViewportToWorldPoint(new Vector3(screenPoint.x / Screen.width, screenPoint.y / Screen.height, 0));
            localPoint = rect.InverseTransformPoint(world);
            // Always true here, while Unity returns false when the ray from the screen point does
            // not meet the rect's plane.
            return true;
        }

        /// <summary>With no camera world points are screen points.</summary>
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) { return cam == null ? (Vector2)worldPoint : cam.WorldToScreenPoint(worldPoint); }
    }
}
