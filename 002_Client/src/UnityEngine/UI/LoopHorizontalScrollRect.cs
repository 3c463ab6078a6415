/*
 * Horizontal variant of the looping scroll list. It supplies LoopScrollRect's one-dimensional
 * hooks: GetDimension and GetVector map that dimension onto x, and GetSize gives a column's width.
 * UpdateItems keeps the content just covering the view by adding or dropping at most one item at
 * each end per call, and tells the caller whether anything changed. threshold is base-class state
 * that UpdateItems raises but never lowers.
 */
namespace UnityEngine.UI
{
    /// <summary>
    /// Listed in the Add Component menu under UI at order 50; DisallowMultipleComponent keeps a
    /// second one off the same GameObject.
    /// </summary>
    [AddComponentMenu("UI/Loop Horizontal Scroll Rect", 50)]
    [DisallowMultipleComponent]
    public class LoopHorizontalScrollRect : LoopScrollRect
    {
        /// <summary>Width one column takes along the scroll axis, spacing included.</summary>
        protected override float GetSize(RectTransform item)
        {
            // With a grid layout every column counts as the grid's cell width; without one, the
            // item's preferred width is used. Example: contentSpacing 10 and cellSize.x 100 give
            // 110.
            return contentSpacing + (m_GridLayout != null ? m_GridLayout.cellSize.x : LayoutUtility.GetPreferredWidth(item));
        }

        protected override float GetDimension(Vector2 vector) { return vector.x; }

        protected override Vector2 GetVector(float value) { return new Vector2(value, 0); }

        protected override void Start()
        {
            base.Awake();
            directionSign = 1;
        }

        /// <summary>As LoopVerticalScrollRect, along x: the end is on the right, the start on the left.</summary>
        protected override bool UpdateItems(Bounds viewBounds, Bounds contentBounds)
        {
            bool changed = false;
            // The 1-unit margin starts adding once the view's right edge comes within 1 of the
            // content's, before a gap can show.
            if (viewBounds.max.x > contentBounds.max.x - 1.0f)
            {
                float size = NewItemAtEnd();
                if (size > 0)
                {
                    // threshold grows to 1.1 times the widest item added, so the delete branch
                    // doesn't drop a freshly added item on the next pass. Example: threshold 50
                    // and a 110-wide item make it 121, and the end item is then dropped only once
                    // the view's right edge lies more than 121 inside the content's.
                    if (threshold < size)
                        threshold = size * 1.1f;
                    changed = true;
                }
            }
            else if (viewBounds.max.x < contentBounds.max.x - threshold)
            {
                // Reached only when no item was needed at the end, so one call never both adds and
                // removes on the same side.
                if (DeleteItemAtEnd() > 0)
                    changed = true;
            }

            // The start side is checked independently after the end side, so one call can change
            // both ends, and changed is true if either did.
            if (viewBounds.min.x < contentBounds.min.x + 1.0f)
            {
                float size = NewItemAtStart(false);
                if (size > 0)
                {
                    if (threshold < size)
                        threshold = size * 1.1f;
                    changed = true;
                }
            }
            else if (viewBounds.min.x > contentBounds.min.x + threshold)
            {
                if (DeleteItemAtStart() > 0)
                    changed = true;
            }

            return changed;
        }
    }
}
