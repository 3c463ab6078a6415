/*
 * Adds step buttons to a horizontal ScrollRect built from a child named Mask that holds a child
 * named Content, laid out by CustomHorizontalLayoutGroup. Awake finds or adds the needed
 * components and hooks the scroll listener, and Start records the active content children and
 * wires the buttons. A button press works out, in the mask's local space, how far to slide so a
 * cell lines up with a mask edge. It caps that by the content's overhang, stops ScrollRect inertia
 * and tweens Content's x. SetButtonEnable shows or hides the buttons from the overhang, and
 * OnScrollChanged does so from the scroll position.
 */
using System.Collections.Generic;
using com.game.TweenTool;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
/// <summary>
/// 固定 scrollrect 需要有的maskRect 下必须有content
/// 提供向左、向右接口
/// </summary>
public class FixScrollRect : MonoBehaviour, IEndDragHandler
{ 
    /// <summary>
    /// 控制的创建基础
    /// </summary>
    private GameObject goMask;
    /// <summary>
    /// 具体显示的组件主体
    /// </summary>
    private GameObject goContent;

    private RectTransform rtMask;
    private RectTransform rtContent;
    private List<GameObject> childList;
    private CustomHorizontalLayoutGroup gridCom;
    private int showCount = 0;
    private ScrollRect scrollRect;

    /// <summary>
    /// 一次运动几列
    /// </summary>
    public int RunCount = 1;
    /// <summary>
    /// 每秒运动速度
    /// </summary>
    public float moveSpeed = 100;

    // 左右按钮
    public Button btnLeft;
    public Button btnRight;

    void Awake()
    {
        
        // Find returns null when either child is missing, so Mask must sit directly under this
        // object and Content directly under Mask.
        goMask = gameObject.transform.Find("Mask").gameObject;
        goContent = goMask.transform.Find("Content").gameObject;

        rtMask = goMask.GetComponent<RectTransform>();
        if (rtMask == null)
            rtMask = goMask.AddComponent<RectTransform>();

        rtContent = goContent.GetComponent<RectTransform>();
        if (rtContent == null)
            rtContent = goContent.AddComponent<RectTransform>();

        gridCom = goContent.GetComponent<CustomHorizontalLayoutGroup>();
        if (gridCom == null)
            gridCom = goContent.AddComponent<CustomHorizontalLayoutGroup>();

        scrollRect = goMask.GetComponent<ScrollRect>();
        if (scrollRect == null)
            scrollRect = goMask.AddComponent<ScrollRect>();

        scrollRect.onValueChanged.AddListener(OnScrollChanged);

        
    }
	// Use this for initialization
	void Start () {
        InitCellList();
        btnRight.onClick.AddListener(BtnRightClick);
        btnLeft.onClick.AddListener(BtnLeftClick);

        SetButtonEnable();
        
    }
    public void AddCells(int count)
    {
        // Appends the first count children in sibling order, active or not, with count clamped to
        // the child count.
        int childCount = goContent.transform.childCount;
        count = Mathf.Min(count, childCount);
        for (int i = 0; i < count; i++)
        {
            GameObject go = goContent.transform.GetChild(i).gameObject;
            childList.Add(go);
        }
        
    }

    public void InitCellList()
    {
        int childCount = goContent.transform.childCount;
        childList = new List<GameObject>();
        for (int i = 0; i < childCount; i++)
        {
            GameObject go = goContent.transform.GetChild(i).gameObject;
            // Only children active in the hierarchy become steppable cells, so hidden cells play
            // no part in any distance calculation.
            if (!go.activeInHierarchy)
            {
                continue;
            }
            else
            {
                childList.Add(go);
            }
        }
    }

    /// <summary>
    /// 获取最大可以挪动的距离
    /// </summary>
    /// <returns></returns>
    private float GetMaxCanMove(bool isLeft)
    {
        // Both directions measure from the mask's local origin, so the results match the visible
        // edges only when the mask's pivot x is 0. Cells are pivoted at their left edge by the
        // layout group.
        if (childList.Count == 0)
        {
            return 0;
        }
        float max = 0;
        if (!isLeft)
        {
            // Right: the first cell's left edge in mask space. A negative x is how far the start
            // of the content sits past the mask's left edge, which is the most it can slide right.
            RectTransform firstRect = childList[0].GetComponent<RectTransform>();
            Vector3 worldPoint = firstRect.TransformPoint(Vector3.zero);
            Vector3 maskPoint = rtMask.InverseTransformPoint(worldPoint);
            if (maskPoint.x < 0)
            {
                max = Mathf.Abs(maskPoint.x);
            }
        }
        else
        {
            // Left: the last cell's right edge in mask space minus the mask width. A positive
            // value is how far the content overhangs the right edge; for example, mask width 300
            // and a last right edge at 420 allow 120.
            RectTransform endRect = childList[childList.Count - 1].GetComponent<RectTransform>();
            Vector3 curVec = new Vector3(endRect.sizeDelta.x, 0, 0);
            Vector3 worldPoint = endRect.TransformPoint(curVec);
            Vector3 maskPoint = rtMask.InverseTransformPoint(worldPoint);
            float leftMax = maskPoint.x - rtMask.sizeDelta.x;
            if (leftMax > 0)
            {
                max = leftMax;
            }
        }
        return max;
    }

    /// <summary>
    /// btn right click
    /// 列表显示的内容向右移动
    /// </summary>
    private  void BtnRightClick()
    {
        float dis = 0f;
        float needMvDis = GetMoveDistance(false);
        float maxCanMove = GetMaxCanMove(false);
        // The step is capped by the overhang, so the first cell never moves past the mask's left
        // edge.
        if (maxCanMove < needMvDis)
        {
            dis = maxCanMove;
        }
        else
        {
            dis = needMvDis;
        }
        // Stopping movement first keeps leftover drag velocity from moving Content while the tween
        // runs.
        scrollRect.StopMovement();
        // Duration grows with distance at a constant speed: 220 units at moveSpeed 100 take 2.2
        // seconds.
        float runTime = dis / moveSpeed;
        DoTweenTools.DoLocalMoveX(rtContent,rtContent.localPosition.x + dis,runTime,DG.Tweening.Ease.Linear,OnDoTweenEndRight);
        
    }

    private void OnScrollChanged(Vector2 v)
    {
        // Normalized x is 0 when the content is at its left end, where nothing is left to reveal
        // on the left, so the right button hides; 1 is the other end. These exact values return
        // early and leave the other button as it was.
        if (v.x == 0)
        {
            btnRight.gameObject.SetActive(false);
            return;
        }
        else if(v.x == 1)
        {
            btnLeft.gameObject.SetActive(false);
            return;
        }
        // Between the ends, 0.01 and 0.99 act as tolerances, so values close to an end count as
        // that end.
        if (v.x < 0.01)
        {
            btnRight.gameObject.SetActive(false);
        }
        else
        {
            btnRight.gameObject.SetActive(true);
        }
        if ( v.x > 0.99)
        {
            btnLeft.gameObject.SetActive(false);
        }
        else
        {
            btnLeft.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// btn left click
    /// 列表显示的内容向左移动
    /// </summary>
    private void BtnLeftClick()
    {
        float dis = 0f;
        float needMvDis = GetMoveDistance(true);
        float maxCanMove = GetMaxCanMove(true);
        // Capped by the right overhang, so the last cell stops at the mask's right edge at most.
        if (maxCanMove < needMvDis)
        {
            dis = maxCanMove;
        }
        else
        {
            dis = needMvDis;
        }
        scrollRect.StopMovement();
        float runTime = dis / moveSpeed;
        DoTweenTools.DoLocalMoveX(rtContent, rtContent.localPosition.x - dis, runTime, DG.Tweening.Ease.Linear, OnDoTweenEndLeft);
    }

    void OnDoTweenEndRight(object o)
    {

    }

    void OnDoTweenEndLeft(object o)
    {

    }

    /// <summary>
    /// 获取本次要移动的距离
    /// </summary>
    /// <returns></returns>
    float GetMoveDistance(bool isLeft)
    {
        
        float dis = 0;
        if (isLeft)
        {
            // Left: the distance between the mask's left edge and the chosen cell's left edge, so
            // sliding by it lines that cell up with the edge.
            int startIndex = GetNextFirst();
            if (startIndex != -1)
            {
                RectTransform firstRect = childList[startIndex].GetComponent<RectTransform>();
                Vector3 worldPoint = firstRect.TransformPoint(Vector3.zero);
                Vector3 maskPoint = rtMask.InverseTransformPoint(worldPoint);
                dis = Mathf.Abs(maskPoint.x);
            }
        }
        else
        {
            // Right: the gap between the chosen cell's right edge and the mask's right edge.
            int endIndex = GetNextEnd();
            if (endIndex != -1)
            {
                RectTransform endRect = childList[endIndex].GetComponent<RectTransform>();
                Vector3 curVec = new Vector3(endRect.sizeDelta.x, 0, 0);
                Vector3 worldPoint = endRect.TransformPoint(curVec);
                Vector3 maskPoint = rtMask.InverseTransformPoint(worldPoint);
                dis = Mathf.Abs(rtMask.sizeDelta.x - maskPoint.x);
            }
        }
        return dis;
    }
	// Update is called once per frame
	void Update () {
        
	}

    public void OnEndDrag(UnityEngine.EventSystems.PointerEventData eventData)
    {
    }

    /// <summary>
    /// 获取程序需要向左换位，从哪开始
    /// </summary>
    /// <returns></returns>
    int GetNextFirst()
    {
        // Scans from the first cell and returns the first one whose left edge, shifted left by
        // RunCount cell widths plus spacing, lands in (-(w+space), w+space] after a 0.01
        // tolerance. Example with width 100, space 10 and RunCount 1 at unit scale: a cell at mask
        // x 10 shifts to -100, which is inside (-110, 110], so it is returned. Returns -1 when no
        // cell qualifies, which makes the step distance 0.
        for (int i = 0; i < childList.Count; i++)
        {
            RectTransform cellRect = childList[i].GetComponent<RectTransform>();
            Vector3 curVec = new Vector3(-RunCount * cellRect.sizeDelta.x - RunCount * gridCom.space, 0, 0);
            Vector3 worldPoint = cellRect.TransformPoint(curVec);
            Vector3 maskPoint = rtMask.InverseTransformPoint(worldPoint);
            if (maskPoint.x - 0.01 > -cellRect.sizeDelta.x - gridCom.space)
            {
                if (maskPoint.x - 0.01 <= cellRect.sizeDelta.x + gridCom.space)
                {
                    return i;
                }
            }
        }
        return -1;
    }

    int GetNextEnd()
    {
        // Mirrors GetNextFirst, scanning from the last cell. The right edge, shifted right by
        // RunCount steps, must fall in [maskWidth - w - space, maskWidth + w + space). Example
        // with mask width 300, width 100 and space 10: a right edge at 180 shifts to 290, inside
        // [190, 410), so that cell is chosen.
        for (int i = childList.Count - 1; i >= 0; i--)
        {
            RectTransform cellRect = childList[i].GetComponent<RectTransform>();
            Vector3 curVec = new Vector3(cellRect.sizeDelta.x + RunCount * cellRect.sizeDelta.x + RunCount * gridCom.space, 0, 0);
            Vector3 worldPoint = cellRect.TransformPoint(curVec);
            Vector3 maskPoint = rtMask.InverseTransformPoint(worldPoint);
            if (maskPoint.x + 0.01 < rtMask.sizeDelta.x + cellRect.sizeDelta.x + gridCom.space)
            {
                if (maskPoint.x + 0.01 >= rtMask.sizeDelta.x - cellRect.sizeDelta.x - gridCom.space)
                {
                    return i;
                }
            }
        }
        return -1;
    }

    public void Add(GameObject go)
    {
        // Assigning transform.parent keeps the object's world position, and nothing here places it
        // in the row. The buttons are then re-evaluated with this object as the last cell.
        go.transform.parent = goContent.transform;
        childList.Add(go);
        SetButtonEnable();
    }

    public void SetButtonEnable()
    {
        // Each button is shown only while at least 0.01 of overhang remains in its direction.
        if (GetMaxCanMove(true) < 0.01)//判断左侧移动按钮
        {
            btnLeft.gameObject.SetActive(false);
        }
        else
        {
            btnLeft.gameObject.SetActive(true);
            
        }

        if (GetMaxCanMove(false) < 0.01)//判断右侧移动按钮
        {
            btnRight.gameObject.SetActive(false);
        }
        else
        {
            btnRight.gameObject.SetActive(true);
            
        }
    }

}
