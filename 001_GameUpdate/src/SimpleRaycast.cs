/*
 * A Graphic that fills an empty mesh, so it draws nothing; its own IsRaycastLocationValid returns
 * true for every point.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;

/// <summary>
/// 不绘制内容的射线检测组件
/// </summary>
public class SimpleRaycast : Graphic
{
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        return true;
    }

    /// <summary>
    /// 如果不继承text或Image就需要重写，否则报错
    /// </summary>
    /// <param name="vh"></param>
    protected override void OnPopulateMesh(VertexHelper vh)
    {
        vh.Clear();
    }
}
