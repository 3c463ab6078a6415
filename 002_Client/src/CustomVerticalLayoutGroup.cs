/*
 * Lays out active children top to bottom as fixed-size cells, pivoted and anchored at the
 * top-left. Each cell is placed at a running negative y offset, and the object's own height is set
 * to cover them. Awake only sets the pivot; the child scan runs on the first OnEnable, guarded by
 * isInitChild. ShowCell reveals a given count of cells, cloning orgGo for any missing ones and
 * hiding the rest, while AddCell appends any object. endPos, the y where the next cell starts, is
 * shared by all of them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 纵向绘制的列表
/// </summary>
[ExecuteInEditMode]
public class CustomVerticalLayoutGroup : MonoBehaviour
{

    /// <summary>
    /// Cell的size
    /// </summary>
    public Vector2 cellSize;
    //间距
    public float space;
    //元素预设
    public GameObject orgGo;
    private List<RectTransform> cellList = new List<RectTransform>();
    private float endPos = 0;
    private bool isInitChild = false;
    // Use this for initialization
    void Awake()
    {
        InitSelf();
    }

    void InitSelf()
    {
        RectTransform rectCom = gameObject.GetComponent<RectTransform>();
        if (rectCom == null)
        {
            rectCom = gameObject.AddComponent<RectTransform>();
        }
        rectCom.pivot = new Vector2(0f, 1f);
    }

    /// <summary>
    /// Returns the position of obj in cellList by reference comparison, or -1 when it is not a
    /// cell.
    /// </summary>
    public int GetIndex(GameObject obj)
    {
        for(int i = 0;i< cellList.Count;i++)
        {
            if(obj == cellList[i].gameObject)
            {
                return i;
            }
        }
        return -1;
    }

    public GameObject GetCell(int index)
    {
        return cellList[index].gameObject;
    }

    public float GetHeight()
    {
        // endPos ends one spacing below the last cell and is negative. Adding space back and
        // taking the absolute value gives the covered height without a trailing gap.
        return Mathf.Abs(endPos + space);
    }

    private void GenericCell(RectTransform rt)
    {
        InitCell(rt);
        rt.anchoredPosition = new Vector2(0f, endPos);
        // Example with cellSize.y 50 and space 5: cells sit at y 0 and -55, and endPos ends at
        // -110. SetSelfSize then sets the height to |-110 + 5| = 105.
        endPos = rt.anchoredPosition.y - cellSize.y - space;
        SetSelfSize();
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
        rt.pivot = new Vector2(0, 1);
        rt.anchorMax = new Vector2(0, 1);
        rt.anchorMin = new Vector2(0, 1);
    }
    public void AddCell(GameObject go)
    {
        GenericCell(go);
    }

    public void ShowCell(int count)
    {
        endPos = 0;
        // The pool size is captured before the loop because new cells are added to cellList inside
        // it, and the hiding loop below must cover only the old pool.
        int cellCnt = cellList.Count;
        for (int i = 0; i < count; i++)
        {
            if (i <= cellCnt - 1)
            {
                cellList[i].gameObject.SetActive(true);
                endPos = cellList[i].anchoredPosition.y - cellSize.y - space;
            }
            else
            {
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
        // Sizing runs before hiding, and endPos was last set by the count-th cell, so the height
        // covers exactly the first count cells.
        SetSelfSize();
        if (cellCnt > count)
        {
            for (int i = count; i < cellCnt; i++)
            {
                cellList[i].gameObject.SetActive(false);
            }
        }
    }

    void SetSelfSize()
    {
        RectTransform rect = gameObject.GetComponent<RectTransform>();
        if (rect == null)
        {
            rect = gameObject.AddComponent<RectTransform>();
        }
        rect.sizeDelta = new Vector2(rect.sizeDelta.x, Mathf.Abs(endPos + space));
    }

    private void OnEnable()
    {
        // OnEnable follows Awake. The flag stops later re-enables from rebuilding the list and
        // moving cells that ShowCell or AddCell placed.
        if (!isInitChild)
        {
            InitChild();
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    void InitChild()
    {
        isInitChild = true;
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
            // Inactive children are skipped, so they are neither positioned nor counted as cells.
            if(!rt.gameObject.activeSelf)
            {
                continue;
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
