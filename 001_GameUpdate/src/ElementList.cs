using System.Collections.Generic;
using UnityEngine;

/// <summary>The objects of a view that its code reads by index, in the order the prefab lists them.</summary>
public class ElementList : MonoBehaviour
{
    public List<Object> elementList = new List<Object>();
}
