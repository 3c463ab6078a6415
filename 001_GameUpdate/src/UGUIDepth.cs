/*
 * Sets a draw order once, in Start. In UI mode it goes onto a Canvas override on this object,
 * which is added if absent. Otherwise it goes onto every Renderer beneath this object, inactive
 * ones included.
 */
using UnityEngine;

public class UGUIDepth : MonoBehaviour {

    public int order;
    public bool isUI;
	// Use this for initialization
	void Start () {
        if (isUI)
        {
            Canvas canvas = gameObject.GetComponent<Canvas>();
            if (canvas == null)
            {
                canvas = gameObject.AddComponent<Canvas>();
            }
            // Without overrideSorting, a nested Canvas ignores its own sortingOrder.
            canvas.overrideSorting = true;
            canvas.sortingOrder = order;
        }
        else
        {
            Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>(true);
            foreach (Renderer r in renderers)
            {
                r.sortingOrder = order;
            }
        }
	}
}
