/*
 * Orders a list in place, or a copy of an array, by a series of public field or property names
 * read through reflection, each optionally marked with "!" for descending order. The public
 * overloads store the keys and a key position in static fields, then pass the private two-argument
 * Sort to List.Sort as the comparer. That comparer ranks by the current key and, on a tie,
 * advances the position and recurses, so later keys only break ties. Bool, int, enum and string
 * values are compared; any other type counts as equal.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;

public class SortUtil
{
    private static int _index = 0;

    private static string[] _args = null;

    /// <summary>
    /// 数组排序
    /// </summary> 
    public static List<T> Sort<T>(List<T> list, string[] args)
    {
        // Null or empty input, or no keys, returns the argument as it is, without touching the
        // static state.
        if (list == null || list.Count == 0 || args == null || args.Length == 0)
        {
            return list;
        }
        _args = args;
        _index = 0;
        list.Sort(Sort);
        return list;
    }

    /// <summary>
    /// 数组排序
    /// </summary> 
    public static T[] Sort<T>(T[] array, string[] args)
    {
        // The array is copied into a new list, so the result is a sorted copy and the argument
        // keeps its order.
        List<T> list = new List<T>(array);
        list= Sort<T>(list, args);
        return list.ToArray();

    }

    /// <summary>
    /// 数组排序
    /// </summary> 
    private static int Sort<T>(T a, T b)
    {
        if (_index == _args.Length)
        {
            return 0;
        }
        string arg = _args[_index];
        int result = Sort(a, b, arg);
        if (result == 0)
        {
            _index++;
            result = Sort(a, b);
        }
        // Reset so the next pair that List.Sort compares starts again from the first key; past the
        // last key the pair counts as equal.
        _index = 0;
        return result;
    }

    private static int Sort<T>(T a, T b, string arg)
    {
        bool desc = false;
        string member;
        if (arg.IndexOf("!") > -1)
        {
            // Any "!" turns on descending order, but only the first character is dropped, so it
            // must come first: "!level" reads member "level".
            member = arg.Substring(1, arg.Length - 1);
            desc = true;
        }
        else
        {
            member = arg;
        }
        Type typeA = a.GetType();
        FieldInfo fieldA = typeA.GetField(member);
        object objA;
        if (fieldA == null)
        {
            PropertyInfo propertyA = typeA.GetProperty(member);
            objA = propertyA.GetValue(a, null);
        }
        else
        {
            objA = fieldA.GetValue(a);
        }

        Type typeB = b.GetType();
        FieldInfo fieldB = typeB.GetField(member);
        object objB;
        if (fieldB == null)
        {
            PropertyInfo propertyB = typeB.GetProperty(member);
            objB = propertyB.GetValue(b, null);
        }
        else
        {
            objB = fieldB.GetValue(b);
        }

        int ia, ib;
        if (objA is bool)
        {
            ia = (bool)objA ? 1 : 0;
            ib = (bool)objB ? 1 : 0;
            return Sort(ia, ib, desc);
        }
        else if (objA is int)
        {
            ia = (int)objA;
            ib = (int)objB;
            return Sort(ia, ib, desc);
        }
        else if (objA is Enum)
        {
            ia = (int)objA;
            ib = (int)objB;
            return Sort(ia, ib, desc);
        }
        else if (objA is string)
        {
            // Strings compare by string.Compare, reversed by the "!" flag; any other type counts as
            // a tie here and falls through to the next key.
            return Sort(string.Compare((string)objA, (string)objB), 0, desc);
        }

        return 0;
    }

    /// <summary>
    /// Ascending, 3 against 5 gives -1; with isDesc the sign flips, so 3 against 5 gives 1.
    /// </summary>
    private static int Sort(int a, int b, bool isDesc)
    {
        if (a < b)
        {
            if (isDesc)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
        else if (a > b)
        {
            if (isDesc)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

        return 0;
    }

}
