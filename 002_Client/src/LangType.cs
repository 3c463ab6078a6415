/*
 * Language choice, where None is the default zero value.
 */
using UnityEngine;

public enum LangType
{
    None,
    //中文
    Cn
}
