/*
 * Three load priorities, with High as 0 and Low as 2.
 */
using UnityEngine;

namespace GameLoad
{
    //优先级
    public enum LoadFromFilePriority
    {
        High = 0,
        Medium = 1,
        Low = 2
    }
}
