/*
 * Each LateUpdate projects this object's RectTransform and the Boundary RectTransform to screen
 * space through UICamera and reduces each to an axis-aligned box. It then tests whether the two
 * boxes overlap. Rendering changes only when that result flips. On leaving the boundary it clears
 * the canvas renderers of this object's graphics and its children's. On overlapping again it marks
 * them dirty so the canvas rebuilds their geometry and materials.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;



/// <summary>
/// 应用在ugui上的遮挡测试
/// </summary>
public class RenderingAgent:UIBehaviour
{
    #region Public Var
    public RectTransform Boundary;
    public RectTransform SelfRectTransform;
    public Camera UICamera;
    #endregion
    #region Private Var
    /// <summary>
    /// Box layout shared by all three Vector4 fields: x left, y top, z right, w bottom, in screen
    /// pixels.
    /// </summary>
    private Vector4 _boundaryInfo;
    private Vector4 _parentRectInfo;
    private Vector4 _selfRectInfo;
    private MaskableGraphic _selfMaskableGraphic;
    /// <summary>
    /// Starts true, so nothing is cleared until the first frame that finds no overlap.
    /// </summary>
    private bool _isOverlaped = true;
    #endregion
    #region 更新的物体型所有关联数据
    /// <summary>
    /// Reused by every UpdateRectInfo call and overwritten by GetWorldCorners, so results must be
    /// copied out before the next call.
    /// </summary>
    private Vector3[] worldCornors = new Vector3[4];
    #endregion
    #region Built-in Func
    protected override void Awake()
    {
        base.Awake();

        SelfRectTransform = GetComponent<RectTransform>();
        if (Boundary != null)
        {
            UpdateRectInfo(Boundary, ref _boundaryInfo);
        }
        _selfMaskableGraphic = GetComponent<MaskableGraphic>();
    }

    
    public void SetBoundary(RectTransform boundary)
    {
        Boundary = boundary;
        if (Boundary != null)
        {
            UpdateRectInfo(Boundary, ref _boundaryInfo);
        }
    }

    /// <summary>
    /// 更新一个 UGUI　框的整体世界坐标数据
    /// </summary>
    /// <param name="rect"></param>
    /// <param name="rectInfo"></param>
    public void UpdateRectInfo(RectTransform rect, ref Vector4 rectInfo)
    {
        rect.GetWorldCorners(worldCornors);
        float minX = float.PositiveInfinity,maxX = float.NegativeInfinity,minY = float.PositiveInfinity,maxY = float.NegativeInfinity;
        for (int i = 0; i < worldCornors.Length; i++)
        {
            // Min and max are taken over all four projected corners, so a rotated or scaled rect
            // still yields its screen-space bounding box.
            Vector2 screenCorner = RectTransformUtility.WorldToScreenPoint(UICamera, worldCornors[i]);
            if (screenCorner.x < minX)
            {
                minX = screenCorner.x;
            }
            if (screenCorner.x > maxX)
            {
                maxX = screenCorner.x;
            }
            if (screenCorner.y < minY)
            {
                minY = screenCorner.y;
            }
            if (screenCorner.y > maxY)
            {
                maxY = screenCorner.y;
            }
        }
        rectInfo.x = minX;
        rectInfo.y = maxY;
        rectInfo.z = maxX;
        rectInfo.w = minY;
    }

    

    protected void LateUpdate()
    {
        //处理房间飞了的情况，
        if(Vector2.Distance(Vector2.zero,transform.position)>5000)
        {
            return;
        }
        if (SelfRectTransform == null 
            || UICamera == null 
            || Boundary == null)
        {
            return;
        }
        UpdateRectInfo(SelfRectTransform, ref _selfRectInfo);
        // The boundary box is recomputed every frame, not only in Awake or SetBoundary, so a
        // moving boundary is tracked.
        UpdateRectInfo(Boundary, ref _boundaryInfo);
        Vector2 selfRectLeftTop = new Vector2(_selfRectInfo.x, _selfRectInfo.y);
        Vector2 boundaryRightDown = new Vector2(_boundaryInfo.z, _boundaryInfo.w);
        Vector2 selfRectRightDown = new Vector2(_selfRectInfo.z, _selfRectInfo.w);
        Vector2 boundaryLeftTop = new Vector2(_boundaryInfo.x, _boundaryInfo.y);
        bool isOverlaped = true;
        // Separating-axis test on the two boxes, in which touching edges count as apart. Example:
        // self spanning x 0 to 100 against a boundary that starts at x 100 is not overlapped.
        if (selfRectRightDown.x <= boundaryLeftTop.x
            || selfRectRightDown.y >= boundaryLeftTop.y
            || selfRectLeftTop.y <= boundaryRightDown.y
            || selfRectLeftTop.x >= boundaryRightDown.x
            )
        {
            isOverlaped = false;
        }
        if (isOverlaped != _isOverlaped)
        {
            _isOverlaped = isOverlaped;
            IncludeInRendering(isOverlaped);
        }
    }
    #endregion

    private void IncludeInRendering(bool isOverlaped)
    {
        if (!isOverlaped)
        {
            MaskableGraphic[] childrenGraphicArr;
            // GetComponentsInChildren also returns a matching component on this object and skips
            // inactive children.
            childrenGraphicArr = GetComponentsInChildren<MaskableGraphic>();
            for (int i = 0; i < childrenGraphicArr.Length; i++)
            {
                // Clear removes the renderer's geometry, so the graphic stops drawing without
                // being disabled.
                childrenGraphicArr[i].canvasRenderer.Clear();
            }
            if (_selfMaskableGraphic != null)
            {
                _selfMaskableGraphic.canvasRenderer.Clear();
            }
        }
        else
        {
            MaskableGraphic[] childrenGraphicArr;
            childrenGraphicArr = GetComponentsInChildren<MaskableGraphic>();
            for (int i = 0; i < childrenGraphicArr.Length; i++)
            {
                // Dirtying vertices and material schedules a rebuild on the next canvas update,
                // which restores what Clear removed.
                childrenGraphicArr[i].SetVerticesDirty();
                childrenGraphicArr[i].SetMaterialDirty();
            }
            if(_selfMaskableGraphic != null)
            {
                _selfMaskableGraphic.SetVerticesDirty();
                _selfMaskableGraphic.SetMaterialDirty();
            }

        }
    }
}
