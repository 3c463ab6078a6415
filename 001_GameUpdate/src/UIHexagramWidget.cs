/*
 * Draws a six-axis radar shape as a triangle fan over a RawImage. SetPropList scales six unit
 * directions by half the rect size, by each value and by _widgetScale, which gives the target
 * points. OnPopulateMesh draws _currentList. That list equals the targets, or during an animation
 * it grows linearly from the centre to them.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIHexagramWidget : RawImage
{
    const float ANIMATION_TIME = 0.8f;//动画播放时间
    const int MAX_PROP_COUNT = 6;
    readonly Vector2[] _propList = new Vector2[MAX_PROP_COUNT];//六边形的数值
    readonly Vector2[] _currentList = new Vector2[MAX_PROP_COUNT];//实际渲染的点
    List<Vector2> _maxPropVector;//六边形最大边的顶点,默认从上开始
    bool _isAnimation;//是否需要播放动画
    float _startTime;//动画开始的时间
    float _widgetScale = 1;//六边形Widget的scale
    protected override void Awake()
    {
        base.Awake();
        _isAnimation = false;
    }
    public void SetPropList(float[] values, bool withAnimation = false)
    {
        if (_maxPropVector == null)
        {
            // The x of sin 60° puts all six directions on a unit circle, starting at the top and
            // going clockwise. With a 200×100 rect and values[1] = 0.5, point 1 is (100·0.866·0.5,
            // 50·0.5·0.5) = (43.3, 12.5).
            float xRatio = Mathf.Sqrt(3) * 0.5f;
            _maxPropVector = new List<Vector2>();
            _maxPropVector.Add(new Vector2(0, 1));
            _maxPropVector.Add(new Vector2(xRatio, 0.5f));
            _maxPropVector.Add(new Vector2(xRatio, -0.5f));
            _maxPropVector.Add(new Vector2(0, -1));
            _maxPropVector.Add(new Vector2(-xRatio, -0.5f));
            _maxPropVector.Add(new Vector2(-xRatio, 0.5f));
        }

        // With fewer than six values the previous shape stays. Values after the sixth are ignored.
        if (values.Length < MAX_PROP_COUNT)
        {
            Debug.LogError("必须提供6个属性");
            return;
        }
        // Points come from the rect's size at this call. Later resizing does not recompute them
        // until SetPropList runs again.
        Rect rect = GetPixelAdjustedRect();
        float halfWidth = rect.width * 0.5f;
        float halfHeight = rect.height * 0.5f;
        _propList[0] = new Vector2(halfWidth * _maxPropVector[0].x, halfHeight * _maxPropVector[0].y) * values[0] * _widgetScale;
        _propList[1] = new Vector2(halfWidth * _maxPropVector[1].x, halfHeight * _maxPropVector[1].y) * values[1] * _widgetScale;
        _propList[2] = new Vector2(halfWidth * _maxPropVector[2].x, halfHeight * _maxPropVector[2].y) * values[2] * _widgetScale;
        _propList[3] = new Vector2(halfWidth * _maxPropVector[3].x, halfHeight * _maxPropVector[3].y) * values[3] * _widgetScale;
        _propList[4] = new Vector2(halfWidth * _maxPropVector[4].x, halfHeight * _maxPropVector[4].y) * values[4] * _widgetScale;
        _propList[5] = new Vector2(halfWidth * _maxPropVector[5].x, halfHeight * _maxPropVector[5].y) * values[5] * _widgetScale;

        if (withAnimation)
        {
            PlayAnimation();
        }
        else
        {
            for (int i = 0; i < MAX_PROP_COUNT; i++)
            {
                _currentList[i] = _propList[i];
            }
        }
        SetVerticesDirty();
    }
    public void PlayAnimation()
    {
        _isAnimation = true;
        _startTime = Time.time;
    }
    void Update()
    {
        if (!_isAnimation)
        {
            return;
        }
        //播放结束
        if (Time.time - _startTime >= ANIMATION_TIME)
        {
            for (int i = 0; i < MAX_PROP_COUNT; i++)
            {
                _currentList[i] = _propList[i];
            }
            _isAnimation = false;
            SetVerticesDirty();
            return;
        }

        // At 0.4 s in, the ratio is 0.5, so each point sits halfway from the centre.
        float ratio = (Time.time - _startTime) / ANIMATION_TIME;
        for (int i = 0; i < MAX_PROP_COUNT; i++)
        {
            _currentList[i] = _propList[i] * ratio;
        }
        SetVerticesDirty();
    }
    protected override void OnPopulateMesh(VertexHelper vh)
    {
        Color32 color32 = color;
        vh.Clear();

        // Vertex 0 is the centre, and vertices 1–6 follow the rim in the order of _currentList.
        vh.AddVert(Vector3.zero, color32, new Vector2(0.5f, 0.5f));

        // The rim UVs cycle through texture corners rather than following the shape's outline.
        vh.AddVert(_currentList[0], color32, Vector2.zero);
        vh.AddVert(_currentList[1], color32, new Vector2(1f, 0f));
        vh.AddVert(_currentList[2], color32, Vector2.one);
        vh.AddVert(_currentList[3], color32, new Vector2(0f, 1f));
        vh.AddVert(_currentList[4], color32, Vector2.zero);
        vh.AddVert(_currentList[5], color32, new Vector2(1f, 0f));

        // Each triangle joins the centre to two neighbouring rim points, and the last one closes
        // back to vertex 1.
        vh.AddTriangle(0, 1, 2);
        vh.AddTriangle(0, 2, 3);
        vh.AddTriangle(0, 3, 4);
        vh.AddTriangle(0, 4, 5);
        vh.AddTriangle(0, 5, 6);
        vh.AddTriangle(0, 6, 1);
    }
}
