/*
 * Keeps this component's GameObject alive across scene loads, from Awake.
 */
using UnityEngine;

public class DontDestoryOnLoad : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
