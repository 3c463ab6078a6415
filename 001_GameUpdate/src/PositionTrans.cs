/*
 * Converts a screen position to a RectTransform's local space: it divides by the screen size to
 * get viewport coordinates, unprojects them through a camera, then applies the rect's inverse
 * transform.
 */
using UnityEngine;

/// <summary>
/// 位置转换
/// </summary>
public class PositionTrans
{
    /// <summary>
    /// ScreenToLocalForUI falls back to this camera when no camera is passed, so it must be set
    /// before such calls.
    /// </summary>
    public static Camera defaultCamera;
    //屏幕坐标转ui坐标
    public static Vector3 ScreenToLocalForUI(Vector2 screenPos, RectTransform uiRect, Camera uiCamera = null)
    {
        if (uiCamera == null) {
            uiCamera = defaultCamera;
        }
        Vector3 worldPos = ScreenToWorld(screenPos, uiCamera);
        Vector3 localPos = uiRect.InverseTransformPoint(worldPos);
        return localPos;
    }

    public static Vector3 ScreenToWorld(Vector2 screenPos, Camera camera)
    {
        int w = Screen.width;
        int h = Screen.height;
        float xRatio = screenPos.x / w;
        float yRatio = screenPos.y / h;
        Vector3 worldPos = camera.ViewportToWorldPoint(new Vector3(xRatio, yRatio, 0));
        return worldPos;
    }
}
