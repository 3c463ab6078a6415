using System;
using LuaInterface;
using UGUIExtend;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What Lua calls to listen to the UI: a Lua function on any UGUIEventType of an object (through its
/// UGUIEventHandlerBase, called with the object and the event data), and a button's click listeners kept in
/// order (through its UGUIEventHandlerDic, called with the button's object; each add gives back the action that
/// removes it).
/// </summary>
public static class UGUIEventHandler
{
    public static void AddListener(GameObject target, UGUIEventType type, LuaFunction func, bool addToHead = false)
    {
        UGUIEventHandlerBase.AddListenerAndReg(target, type, (go, eventData) => func.Call(go, eventData), addToHead, func);
    }

    public static void RemoveListener(GameObject target, UGUIEventType type, LuaFunction func)
    {
        UGUIEventHandlerBase.RemoveListener(target, type, func);
    }

    /// <summary>The only listener of the button from then on.</summary>
    public static Action AddButtonClickListener(Button button, LuaFunction func)
    {
        return GetDic(button).DoAddButtonClickListener(button, func);
    }

    public static Action AddButtonClickListenerToHead(Button button, LuaFunction func)
    {
        return GetDic(button).DoAddButtonClickListenerToHead(button, func, true);
    }

    public static Action AddButtonClickListenerToTail(Button button, LuaFunction func)
    {
        return GetDic(button).DoAddButtonClickListenerToTail(button, func, true);
    }

    public static void RemoveButtonClickListener(Button button, LuaFunction func)
    {
        GetDic(button).DoRemoveButtonClickListener(button, func);
    }

    static UGUIEventHandlerDic GetDic(Button button)
    {
        UGUIEventHandlerDic dic = button.GetComponent<UGUIEventHandlerDic>();
        if (dic == null)
            dic = button.gameObject.AddComponent<UGUIEventHandlerDic>();
        return dic;
    }
}
