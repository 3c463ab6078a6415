/*
 * Declares an empty MonoBehaviour that adds no behavior to its GameObject.
 */
using UnityEngine;

public class GameLogHierarchy : MonoBehaviour
{
}
