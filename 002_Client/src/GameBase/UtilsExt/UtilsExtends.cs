using UnityEngine;

namespace GameBase.UtilsExt
{
    public static class UtilsExtends
    {
        /// <summary>Puts t's object and all its children, at any depth, on the layer.</summary>
        public static void SetLayerRecursively(this Transform t, int layer)
        {
            foreach (Transform child in t.GetComponentsInChildren<Transform>(true))
            {
                child.gameObject.layer = layer;
            }
        }
    }
}
