using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// A scroll list over totalCount items that holds cells only for the items its own rect (the view) shows.
    /// getCell gives a cell, fillCell(cell, index) fills it, returnCell takes back one that scrolled out (none:
    /// it is destroyed). The cells are placed one after another from the content's top left, each item's size
    /// (GetSize) apart; moving the content brings cells in and out at the next LateUpdate.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public abstract class LoopScrollRect : UIBehaviour
    {
        public RectTransform content;
        public int totalCount;
        public Func<GameObject> getCell;
        public Action<GameObject, int> fillCell;
        public Action<GameObject> returnCell;

        protected GridLayoutGroup m_GridLayout;
        protected int directionSign = 1;
        protected float threshold;
        protected int itemTypeStart;
        protected int itemTypeEnd;
        private List<RectTransform> cells = new List<RectTransform>();

        /// <summary>The spacing of the content's layout group.</summary>
        protected float contentSpacing
        {
            get
            {
                HorizontalOrVerticalLayoutGroup layout = content.GetComponent<HorizontalOrVerticalLayoutGroup>();
                return layout == null ? 0 : layout.spacing;
            }
        }

        protected abstract float GetSize(RectTransform item);

        protected abstract float GetDimension(Vector2 vector);

        protected abstract Vector2 GetVector(float value);

        /// <summary>Adds or removes one cell at an edge the view has reached or left; true when it did.</summary>
        protected abstract bool UpdateItems(Bounds viewBounds, Bounds contentBounds);

        protected override void Awake()
        {
            base.Awake();
            m_GridLayout = content == null ? null : content.GetComponent<GridLayoutGroup>();
        }

        protected virtual void Start()
        {
        }

        /// <summary>Gives back every cell; the next LateUpdate fills the view from item offset on.</summary>
        public void RefillCells(int offset = 0)
        {
            while (cells.Count > 0)
                DeleteItemAtEnd();
            itemTypeStart = itemTypeEnd = offset;
        }

        void LateUpdate()
        {
            if (content == null || getCell == null)
                return;
            for (int i = 0; i < 1000 && UpdateItems(GetBounds(transform as RectTransform), GetBounds(content)); i++)
            {
            }
        }

        /// <summary>A rect in the view's space.</summary>
        Bounds GetBounds(RectTransform rect)
        {
            RectTransform view = transform as RectTransform;
            Bounds bounds = new Bounds(view.InverseTransformPoint(rect.TransformPoint(rect.rect.min)), Vector3.zero);
            bounds.Encapsulate(view.InverseTransformPoint(rect.TransformPoint(rect.rect.max)));
            return bounds;
        }

        protected float NewItemAtStart(bool includeEnd)
        {
            if (itemTypeStart <= 0)
                return 0;
            RectTransform item = NewItem(--itemTypeStart, 0);
            float size = GetSize(item);
            content.anchoredPosition -= GetVector(directionSign * size);
            return size;
        }

        protected float NewItemAtEnd()
        {
            if (itemTypeEnd >= totalCount)
                return 0;
            return GetSize(NewItem(itemTypeEnd++, cells.Count));
        }

        protected float DeleteItemAtStart()
        {
            if (cells.Count == 0)
                return 0;
            itemTypeStart++;
            float size = DeleteItem(0);
            content.anchoredPosition += GetVector(directionSign * size);
            return size;
        }

        protected float DeleteItemAtEnd()
        {
            if (cells.Count == 0)
                return 0;
            itemTypeEnd--;
            return DeleteItem(cells.Count - 1);
        }

        RectTransform NewItem(int index, int place)
        {
            GameObject go = getCell();
            go.SetActive(true);
            RectTransform item = go.GetComponent<RectTransform>();
            item.SetParent(content, false);
            item.anchorMin = item.anchorMax = item.pivot = new Vector2(0, 1);
            cells.Insert(place, item);
            if (fillCell != null)
                fillCell(go, index);
            PlaceCells();
            return item;
        }

        float DeleteItem(int place)
        {
            RectTransform item = cells[place];
            float size = GetSize(item);
            cells.RemoveAt(place);
            item.gameObject.SetActive(false);
            if (returnCell != null)
                returnCell(item.gameObject);
            else
                Destroy(item.gameObject);
            PlaceCells();
            return size;
        }

        /// <summary>The cells one after another from the content's top left, and the content's length to fit them.</summary>
        void PlaceCells()
        {
            float position = 0;
            foreach (RectTransform cell in cells)
            {
                cell.anchoredPosition = GetVector(directionSign * position);
                position += GetSize(cell);
            }
            Vector2 size = content.sizeDelta;
            content.pivot = new Vector2(0, 1);
            content.sizeDelta = size - GetVector(GetDimension(size)) + GetVector(Mathf.Max(0, position - contentSpacing));
        }
    }
}
