/*
 * Restricts UI raycast hits on an Image to a polygon. Awake finds or adds a PolygonCollider2D, and
 * that collider's points define the shape. IsRaycastLocationValid converts the screen point into
 * this RectTransform's local space through PositionTrans, then runs an even-odd crossing test
 * against those points.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 多边形点击区域的图片
/// </summary>
public class PolygonImage : Image
{
    PolygonCollider2D collider;
    void Awake()
    {
        collider = this.GetComponent<PolygonCollider2D>();
        if (collider == null) collider = this.gameObject.AddComponent<PolygonCollider2D>();
    }

    public override bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        return ContainsPoint(collider.points, sp);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 返回：点是否在多边形内
    /// </summary>
    /// <param name="polyPoints"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    bool ContainsPoint(Vector2[] polyPoints, Vector2 pos)
    {
        int j = polyPoints.Length - 1;
        bool inside = false;
        RectTransform rt = this.gameObject.GetComponent<RectTransform>();
        Vector3 posLocal = PositionTrans.ScreenToLocalForUI(pos, rt);
        // Each edge from point j to point i that straddles the point's y and crosses to its right
        // flips inside, so an odd number of crossings means the point is inside.
        for (int i = 0; i < polyPoints.Length; j = i++) {
            if (((polyPoints[i].y <= posLocal.y && posLocal.y < polyPoints[j].y) || (polyPoints[j].y <= posLocal.y && posLocal.y < polyPoints[i].y)) && (posLocal.x < (polyPoints[j].x - polyPoints[i].x) * (posLocal.y - polyPoints[i].y) / (polyPoints[j].y - polyPoints[i].y) + polyPoints[i].x)) {
                inside = !inside;
            }
        }
        return inside;
    }
}
