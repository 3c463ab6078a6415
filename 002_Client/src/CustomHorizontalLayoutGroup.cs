/*
 * Lays out direct children left to right as fixed-size cells, anchored and pivoted at the
 * top-left, and stretches its own width to cover them. Each cell is placed at a running x offset.
 * Awake sets the pivot and records every existing child as a cell. ShowCell then reveals a given
 * number of cells, instantiating orgGo when more are needed, and AddCell appends any object.
 * endPos holds the x where the next cell starts and is shared by all three paths.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 横向绘制的列表
/// </summary>
[ExecuteInEditMode]
public class CustomHorizontalLayoutGroup : MonoBehaviour {

    /// <summary>
    /// Cell的size
    /// </summary>
    public Vector2 cellSize;
    //间距
    public float space;
    //元素预设
    public GameObject orgGo;
    /// <summary>
    /// Cells in layout order. GetCell indexes it directly, so an out-of-range index throws.
    /// </summary>
    private List<RectTransform> cellList;
    private float endPos = 0;

	// Use this for initialization
	void Awake () {
        InitSelf();
        InitChild();
	}

    void InitSelf()
    {
        RectTransform rectCom = gameObject.GetComponent<RectTransform>();
        if (rectCom == null)
        {
            rectCom = gameObject.AddComponent<RectTransform>();
        }
        rectCom.pivot = new Vector2(0f,1f);
    }

    public GameObject GetCell(int index)
    {
        return cellList[index].gameObject;
    }
	
    private void GenericCell(RectTransform rt)
    {
        InitCell(rt);
        rt.anchoredPosition = new Vector2(endPos,0);
        // Example with cellSize.x 100 and space 10: the first cell sits at 0 and endPos becomes
        // 110, then the second sits at 110 and endPos becomes 220. The width set below is 220 - 10
        // = 210, with no trailing gap.
        endPos = rt.anchoredPosition.x + cellSize.x + space;
        RectTransform rect = gameObject.GetComponent<RectTransform>();
        if (rect == null)
        {
            rect = gameObject.AddComponent<RectTransform>();
        }
        rect.sizeDelta = new Vector2(endPos - space, rect.sizeDelta.y);
    }

    private void GenericCell(GameObject go)
    {
        RectTransform rt = go.GetComponent<RectTransform>();
        if (rt == null)
        {
            rt = go.AddComponent<RectTransform>();
        }
        rt.SetParent(this.gameObject.transform, false);
        GenericCell(rt);
    }

    void InitCell(RectTransform rt)
    {
        rt.sizeDelta = cellSize;
        rt.pivot = new Vector2(0,1);
        rt.anchorMax = new Vector2(0,1);
        rt.anchorMin = new Vector2(0, 1);
    }
    public void AddCell(GameObject go)
    {
        GenericCell(go);
    }

    public void ShowCell(int count)
    {
        // Restarting at 0 and hiding every cell first means cells beyond count stay hidden. endPos
        // is then advanced from the positions the reused cells already have, not from new ones.
        endPos = 0;
        for (int i = 0; i < cellList.Count; i++)
        {
            cellList[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < count; i++)
        {
            if (i < cellList.Count)
            {
                cellList[i].gameObject.SetActive(true);
                endPos = cellList[i].anchoredPosition.x + cellSize.x + space;
            }
            else
            {
                // Cells beyond the existing pool are cloned from orgGo, added to the pool, and
                // placed after the last shown cell by GenericCell.
                GameObject go = GameObject.Instantiate(orgGo);
                go.SetActive(true);
                RectTransform rt = go.GetComponent<RectTransform>();
                if (rt == null)
                {
                    rt = go.AddComponent<RectTransform>();
                }
                cellList.Add(rt);
                rt.SetParent(this.gameObject.transform, false);
                rt.localScale = Vector3.one;
                GenericCell(rt);
            }
        }
    }

    // Use this for initialization
    void Start () {
	
	}

    /// <summary>
    /// Takes every child in sibling order, active or not, and lays them out again starting from x
    /// 0.
    /// </summary>
    void InitChild()
    {
        endPos = 0;
        cellList = new List<RectTransform>();
        int childCount = gameObject.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            RectTransform rt = gameObject.transform.GetChild(i).GetComponent<RectTransform>();
            if (rt == null)
            {
                rt = gameObject.transform.GetChild(i).gameObject.AddComponent<RectTransform>();
            }
            cellList.Add(rt);
        }
        foreach (RectTransform rtItem in cellList)
        {
            GenericCell(rtItem);
        }
        
    }
	
	// Update is called once per frame
    void Update()
    {
	
	}
}
