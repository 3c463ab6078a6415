/*
 * Keeps an ordered list of parameterless click actions for one UGUI Button and mirrors it into
 * Button.onClick. Each added Lua function is wrapped in a UnityAction that calls it with the
 * button's GameObject. Head and tail adds rebuild onClick from the list, so invocation follows
 * list order. luafuncCallDic lets a Lua function be detached later, and each add also returns an
 * Action that detaches its own wrapper.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
using UnityEngine.UI;

using UnityEngine.Events;

using GameEvent;

public class UGUIEventHandlerDic : MonoBehaviour {

    private Button target = null;

    //消息回调Cs函数列表
    public List<UnityAction> btnCallList = new List<UnityAction>();
    //键是在Lua层的回调函数对象，值是在Cs层的快捷调用的回调函数对象
    public Dictionary<LuaFunction, UnityAction> luafuncCallDic = new Dictionary<LuaFunction, UnityAction>();


    /// <summary>
    /// Replaces the list and the button's runtime listeners with one wrapper that calls Lua and
    /// then dispatches C2L_CLICK_BUTTON_EVENT with the button name. This wrapper plays no sound and
    /// is not stored in luafuncCallDic. The returned Action and the wrapper share the captured
    /// luaFunc, so nulling it also turns the wrapper into a no-op.
    /// </summary>
    public Action DoAddButtonClickListener(Button target, LuaFunction luaFunc)
    {
        this.target = target;
        UnityAction call = () =>
        {
            if (luaFunc != null)
            {
                luaFunc.Call(target.gameObject);
                CSharpDispatcher.DispatchToLua(CSharpEvent.C2L_CLICK_BUTTON_EVENT, target.name, null, null);
            }
        };
        btnCallList.Clear();
        btnCallList.Add(call);
        target.onClick.RemoveAllListeners();
        target.onClick.AddListener(call);
        return () =>
        {
            btnCallList.Remove(call);
            if (luaFunc != null) luafuncCallDic.Remove(luaFunc);
            target.onClick.RemoveListener(call);
            luaFunc = null;
        };
    }

    public Action DoAddButtonClickListenerToHead(Button target, LuaFunction luaFunc, bool regLuafunc)
    {
        this.target = target;

        UnityAction call = () =>
        {
            PlayClickSound(target.gameObject);
            if (luaFunc != null)
            {
                luaFunc.Call(target.gameObject);
            }
        };
        // Example: with [A, B] listed, this gives [C, A, B]. UnityEvent can only append, so
        // onClick is cleared and refilled below to follow that order.
        btnCallList.Insert(0, call);
        // The indexer overwrites any earlier mapping of the same Lua function. luaFunc must be
        // non-null here, because a null Dictionary key throws.
        if (regLuafunc)
        {
            luafuncCallDic[luaFunc] = call;
        }
        target.onClick.RemoveAllListeners();
        for (int i = 0; i < btnCallList.Count; i++)
        {
            target.onClick.AddListener(btnCallList[i]);
        }
        return () =>
        {
            btnCallList.Remove(call);
            if (luaFunc != null) luafuncCallDic.Remove(luaFunc);
            target.onClick.RemoveListener(call);
            luaFunc = null;
        };
    }

    public Action DoAddButtonClickListenerToTail(Button target, LuaFunction luaFunc, bool regLuafunc)
    {
        this.target = target;

        UnityAction call = () =>
        {
            PlayClickSound(target.gameObject);
            if (luaFunc != null)
            {
                luaFunc.Call(target.gameObject);
            }
        };
        btnCallList.Add(call);
        if(regLuafunc)
        {
            luafuncCallDic[luaFunc] = call;
        }
        target.onClick.RemoveAllListeners();
        for (int i = 0; i < btnCallList.Count; i++)
        {
            target.onClick.AddListener(btnCallList[i]);
        }
        return () =>
        {
            btnCallList.Remove(call);
            if (luaFunc != null) luafuncCallDic.Remove(luaFunc);
            target.onClick.RemoveListener(call);
            luaFunc = null;
        };
    }

    /// <summary>
    /// Changes only the list; onClick picks up call when a later head or tail add rebuilds it.
    /// </summary>
    public void DoRegBtnCSharpCallback(Button target, UnityAction call)
    {
        this.target = target;
        btnCallList.Clear();
        btnCallList.Add(call);
    }

    public void DoRemoveButtonClickListener(Button target, LuaFunction luaFunc)
    {
        // Finds only Lua functions that were added with regLuafunc set to true.
        if (luafuncCallDic.ContainsKey(luaFunc))
        {
            UnityAction call = luafuncCallDic[luaFunc];
            luafuncCallDic.Remove(luaFunc);
            btnCallList.Remove(call);
            target.onClick.RemoveListener(call);
            luaFunc = null;
        }
    }

    protected static void PlayClickSound(GameObject target)
    {
        UGUIEventHandlerBase.PlayClickSound(target);
    }
}
