using UnityEngine;

public class UGUIDepth : MonoBehaviour {

    public int order;
    public bool isUI;
	// Use this for initialization
	void Start () {
        if (isUI)
        {
            Canvas com = gameObject.GetComponent<Canvas>();
            if (com == null)
            {
                com = gameObject.AddComponent<Canvas>();
            }
            com.overrideSorting = true;
            com.sortingOrder = order;
        }
        else
        {
            Renderer[] componets = gameObject.GetComponentsInChildren<Renderer>(true);
            foreach (Renderer r in componets)
            {
                r.sortingOrder = order;
            }
        }
	}
}
