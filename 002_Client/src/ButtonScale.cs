/*
 * Shrinks its object to 90% of its scale on press and, on release, restores the scale saved at
 * that press.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>Shrinks its object a little while it is pressed.</summary>
public class ButtonScale : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private Vector3 _scale;

    public void OnPointerDown(PointerEventData eventData)
    {
        _scale = transform.localScale;
        transform.localScale = _scale * 0.9f;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        transform.localScale = _scale;
    }
}
