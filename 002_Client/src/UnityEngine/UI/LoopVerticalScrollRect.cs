/*
 * Vertical form of LoopScrollRect that supplies the y-axis size and vector helpers to the base
 * class. It also decides, from the viewport and content bounds, when to add or remove items at
 * either end of the list. UpdateItems reports whether the content changed, and Start sets
 * directionSign to -1 for this axis.
 */
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Loop Vertical Scroll Rect", 51)]
    [DisallowMultipleComponent]
    public class LoopVerticalScrollRect : LoopScrollRect
    {
        public LoopVerticalScrollRect()
        { }

        protected override float GetSize(RectTransform item)
        {
            // An item's extent is its height plus contentSpacing; with a GridLayoutGroup every row
            // uses the cell height instead of the item's preferred height.
            float size = contentSpacing;
            if (m_GridLayout != null)
            {
                size += m_GridLayout.cellSize.y;
            }
            else
            {
                size += LayoutUtility.GetPreferredHeight(item);
            }
            return size;
        }

        protected override float GetDimension(Vector2 vector)
        {
            return vector.y;
        }

        protected override Vector2 GetVector(float value)
        {
            return new Vector2(0, value);
        }

        protected override void Start()
        {
            base.Awake();
            directionSign = -1;

            GridLayoutGroup layout = content.GetComponent<GridLayoutGroup>();
            if (layout != null && layout.constraint != GridLayoutGroup.Constraint.FixedColumnCount)
            {
            }
        }

        protected override bool UpdateItems(Bounds viewBounds, Bounds contentBounds)
        {
            bool changed = false;
            // When the view's bottom comes within 1 unit of the content's bottom, an item is added
            // at the end; when the content reaches more than threshold below the view, an end item
            // is removed.
            if (viewBounds.min.y < contentBounds.min.y + 1.0f)
            {
                float size = NewItemAtEnd();
                if (size > 0)
                {
                    // threshold grows to 1.1 times the largest added item, so removal does not
                    // start right after adding; for example, a 100-unit item sets it to 110.
                    if (threshold < size)
                        threshold = size * 1.1f;
                    changed = true;
                }
            }
            else if (viewBounds.min.y > contentBounds.min.y + threshold)
            {
                float size = DeleteItemAtEnd();
                if (size > 0)
                    changed = true;
            }

            // The same tests are mirrored at the top edge, adding or removing items at the start.
            if (viewBounds.max.y > contentBounds.max.y - 1.0f)
            {
                float size = NewItemAtStart(false);
                if (size > 0)
                {
                    if (threshold < size)
                        threshold = size * 1.1f;
                    changed = true;
                }
            }
            else if (viewBounds.max.y < contentBounds.max.y - threshold)
            {
                float size = DeleteItemAtStart();
                if (size > 0)
                    changed = true;
            }

            return changed;
        }
    }
}
