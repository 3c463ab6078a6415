/*
 * Drives UGUI helpers from Lua: event listeners, button click ordering, timed UIEffects,
 * PressButton repeats, ViewTree layer building and UtilsForUI component helpers. Each test creates
 * its GameObjects, opens a fresh LuaState, calls Lua functions on the objects and advances time
 * with real sleeps plus single frames. Engine.Click simulates a click by object path.
 */
using System.Threading;
using LuaInterface;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

public class UITests
{
    static void Wait(float seconds)
    {
        // The whole sleep is delivered to time-based UI logic in one frame.
        Thread.Sleep((int)(seconds * 1000));
        Engine.RunFrame();
    }

    [Fact]
    public void ALuaListenerOnAButtonGetsItsClickOncePerThrottleAndNoMoreOnceRemoved()
    {
        GameObject button = new GameObject("LuaButton");
        button.AddComponent<Button>();
        using (LuaState L = LuaTests.NewState())
        {
            // listen turns the event name into a UGUIExtend.UGUIEventType value and either adds or
            // removes the Lua function for that event.
            L.DoString(@"clicks, downs = 0, 0
                function onClick(go, data) clicks = clicks + 1; clicked = go.name end
                function onDown() downs = downs + 1 end
                function listen(target, f, type, remove)
                    local E = UGUIExtend.UGUIEventType
                    if remove then UGUIEventHandler.RemoveListener(target, E[type], f) else UGUIEventHandler.AddListener(target, E[type], f) end
                end");
            LuaFunction listen = L.GetFunction("listen");
            listen.Call(button, L.GetFunction("onClick"), "ON_POINTER_CLICK");
            listen.Call(button, L.GetFunction("onDown"), "ON_POINTER_DOWN");

            Engine.Click("LuaButton");
            Engine.Click("LuaButton");
            // Two quick clicks count once for the click event but twice for pointer-down, so only
            // the click event is throttled.
            Assert.Equal(new object[] { 1.0, "LuaButton", 2.0 }, L.DoString("return clicks, clicked, downs"));
            // Once 0.45 s have passed, the throttle window is over and the next click counts
            // again.
            Wait(0.45f);
            Engine.Click("LuaButton");
            Assert.Equal(2.0, L.DoString("return clicks")[0]);

            listen.Call(button, L.GetFunction("onDown"), "ON_POINTER_DOWN", true);
            Engine.Click("LuaButton");
            // The three earlier clicks brought downs to 3; after onDown is removed, the fourth
            // click adds nothing.
            Assert.Equal(3.0, L.DoString("return downs")[0]);
        }
    }

    [Fact]
    public void ButtonClickListenersRunHeadFirstAndRemovingOneTwiceIsHarmless()
    {
        Button button = new GameObject("OrderedButton").AddComponent<Button>();
        using (LuaState L = LuaTests.NewState())
        {
            // AddButtonClickListenerToTail returns a removal function kept as removeA; calling it
            // twice and then removing b must leave no listener and raise no error.
            L.DoString(@"log = ''
                function a() log = log .. 'a' end
                function b() log = log .. 'b' end
                function add(button)
                    removeA = UGUIEventHandler.AddButtonClickListenerToTail(button, a)
                    UGUIEventHandler.AddButtonClickListenerToHead(button, b)
                end
                function remove(button) removeA() removeA() UGUIEventHandler.RemoveButtonClickListener(button, b) end");
            L.GetFunction("add").Call(button);
            Engine.Click("OrderedButton");
            L.GetFunction("remove").Call(button);
            Engine.Click("OrderedButton");

            // "ba" shows that the head listener runs before the tail one, and that the click after
            // removal adds nothing.
            Assert.Equal("ba", L.DoString("return log")[0]);
        }
    }

    [Fact]
    public void AUIEffectPlaysForItsDurationThenCallsItsFinishFunctionsAndAStoppedOneDoesNot()
    {
        UIEffect effect = new GameObject("LevelUpEffect").AddComponent<UIEffect>();
        using (LuaState L = LuaTests.NewState())
        {
            // play names the effect, gives it a 0.1 s duration, registers a finish callback and
            // plays it; call invokes an effect method by its name.
            L.DoString(@"finished = 0
                function play(effect)
                    effect.effectName = 'fx_levelup'
                    effect.duration = 0.1
                    effect:AddOnFinish(function() finished = finished + 1 end)
                    effect:Play()
                end
                function call(effect, method) effect[method](effect) end");
            LuaFunction call = L.GetFunction("call");
            Engine.RunFrame();
            L.GetFunction("play").Call(effect);
            Engine.RunFrame();
            Assert.True(effect.gameObject.activeSelf);
            // Waiting 0.15 s outlasts the 0.1 s duration, so the effect finishes once and
            // deactivates its GameObject.
            Wait(0.15f);
            Assert.Equal(1.0, L.DoString("return finished")[0]);
            Assert.False(effect.gameObject.activeSelf);

            call.Call(effect, "Play");
            // Stopping right after Play cancels the run, so the finish count stays at 1.
            call.Call(effect, "Stop");
            Wait(0.15f);
            Assert.Equal(1.0, L.DoString("return finished")[0]);
            call.Call(effect, "DestroySelf");
            Engine.RunFrame();
            // The destroyed object is only gone after the next frame has run.
            Assert.Null(Engine.Find("LevelUpEffect"));
        }
    }

    [Fact]
    public void APressButtonFiresOnceOnAShortPressAndRepeatsWhileHeldUntilItsListenerIsRemoved()
    {
        PressButton press = new GameObject("PressButton").AddComponent<PressButton>();
        using (LuaState L = LuaTests.NewState())
        {
            // AddListener takes the callback plus 0.2 and 0.05 and returns a removal function
            // stored in the global remove.
            L.DoString(@"presses = 0
                function listen(press) remove = press:AddListener(function() presses = presses + 1 end, 0.2, 0.05) end");
            L.GetFunction("listen").Call(press);
            Engine.Click("PressButton");
            Engine.RunFrame();
            Assert.Equal(1.0, L.DoString("return presses")[0]);

            press.OnPointerDown(null);
            Wait(0.1f);
            // Holding for the first 0.1 s adds no press.
            Assert.Equal(1.0, L.DoString("return presses")[0]);
            for (int i = 0; i < 6; i++) Wait(0.06f);
            press.OnPointerUp(null);
            Engine.RunFrame();
            // Holding through six more 0.06 s waits brings the total, including the earlier short
            // press, to between 4 and 8.
            Assert.InRange((double)L.DoString("return presses")[0], 4, 8);

            L.DoString("remove() n = presses");
            Engine.Click("PressButton");
            Engine.RunFrame();
            // After remove(), n is a snapshot of presses, and a further click must leave the count
            // unchanged.
            Assert.Equal(true, L.DoString("return n == presses")[0]);
        }
    }

    [Fact]
    public void ViewTreeBuildsItsLayerCanvasesAndMasksUnderTheRootAndPassesViewsToLua()
    {
        GameObject root = new GameObject("UIRoot");
        root.AddComponent<RectTransform>().sizeDelta = new Vector2(1334, 750);
        // The root size and layer 5 are values the built canvases must copy, as checked below.
        root.layer = 5;
        new GameObject("UICamera").AddComponent<Camera>().transform.SetParent(root.transform);
        using (LuaState L = LuaTests.NewState())
        {
            // onShow records the id that ShowView(1001) dispatches; the listener is removed
            // afterwards so it cannot fire in later tests.
            L.DoString(@"function onShow(id) shown = id end
                GameEvent.CSharpDispatcher.AddEventListener(CSharpEvent.C2L_WINDOW_EVENT_SHOW_WINDOW, GameEvent.EventCallback(onShow))
                function build(root)
                    local V = com.game.uiBase.ViewTree
                    V.Init(root)
                    V.ShowAlertUIMask(true)
                    V.SetClickMask(true)
                    V.ShowFirstUIMask(false)
                    V.ShowView(1001)
                    return V.UICamera.name, V.AlertUICanvas == V.AlertUICanvas, V.FirstUICanvas.name
                end");
            Assert.Equal(new object[] { "UICamera", true, "FirstUICanvas" }, L.GetFunction("build").Call(root));
            Assert.Equal(1001.0, L.DoString("return shown")[0]);
            L.DoString("GameEvent.CSharpDispatcher.RemoveEventListener(CSharpEvent.C2L_WINDOW_EVENT_SHOW_WINDOW, GameEvent.EventCallback(onShow))");
        }

        GameObject alert = Engine.Find("UIRoot/AlertUICanvas");
        Assert.Equal(110, alert.GetComponent<Canvas>().sortingOrder);
        Assert.True(alert.GetComponent<Canvas>().overrideSorting);
        Assert.Equal(GraphicRaycaster.BlockingObjects.None, alert.GetComponent<GraphicRaycaster>().blockingObjects);
        // The alert canvas sorts at 110 with override sorting, blocks nothing and sits at z -500,
        // in front of FirstUICanvas at z 0.
        Assert.Equal(new Vector3(0, 0, -500), alert.transform.localPosition);
        Assert.Equal(5, alert.layer);
        Assert.Equal(new Vector2(1334, 750), ((RectTransform)alert.transform).rect.size);
        // ClickMask comes before AlertUIMask; the alert mask is 0.7 opaque and the click mask
        // fully transparent.
        Assert.Equal(new[] { "ClickMask", "AlertUIMask" }, new[] { alert.transform.GetChild(0).name, alert.transform.GetChild(1).name });
        Assert.Equal(0.7f, alert.transform.Find("AlertUIMask").GetComponent<Image>().color.a);
        Assert.Equal(0f, alert.transform.Find("ClickMask").GetComponent<Image>().color.a);
        Assert.False(Engine.Find("UIRoot/FirstUICanvas/FirstUIMask").activeSelf);
        Assert.Equal(0f, Engine.Find("UIRoot/FirstUICanvas").transform.localPosition.z);
    }

    [Fact]
    public void LuaAddsComponentsByNameAndHandlesChildrenThroughUtilsForUI()
    {
        GameObject root = new GameObject("UtilsRoot");
        GameObject child = new GameObject("Child");
        child.AddComponent<Image>();
        child.transform.SetParent(root.transform);
        child.transform.localPosition = new Vector3(5, 5, 0);
        using (LuaState L = LuaTests.NewState())
        {
            // AddComponent looks a type up by name and returns nil for unknown names;
            // CopyGameObject clones the child under the same parent.
            object[] r = L.DoString(@"return function(root)
                    local U = UtilsForUI
                    local press, scale = U.AddComponent(root, 'PressButton'), U.AddComponent(root, 'ButtonScale')
                    local child = U.GetChildObject(root, 'Child')
                    U.SetAlphaInChildren(root, 0.5)
                    local copy = U.CopyGameObject(child)
                    return tostring(press), scale, U.AddComponent(root, 'NoSuchComponent') == nil, U.GetComponent(child, 'Image') ~= nil, copy.name, U.TrimString('  x ')
                end");
            r = ((LuaFunction)r[0]).Call(root);
            Assert.Equal(new object[] { "UtilsRoot (PressButton)", true, true, "Child(Clone)", "x" }, new[] { r[0], r[2], r[3], r[4], r[5] });
            Assert.Equal(0.5f, child.GetComponent<Image>().color.a);
            // The clone sits at the origin even though the child it copies is at (5, 5, 0).
            Assert.Equal(Vector3.zero, root.transform.GetChild(1).localPosition);

            ButtonScale scale = (ButtonScale)r[1];
            // ButtonScale scales its own GameObject, here the root, to 0.9 while pressed and back
            // to 1 on release.
            scale.OnPointerDown(null);
            Assert.Equal(Vector3.one * 0.9f, root.transform.localScale);
            scale.OnPointerUp(null);
            Assert.Equal(Vector3.one, root.transform.localScale);

            ((LuaFunction)L.DoString("return function(root) UtilsForUI.RemoveAllChildren(root) end")[0]).Call(root);
            // Removed children are only gone after a frame, so the count is checked after
            // RunFrame.
            Engine.RunFrame();
            Assert.Equal(0, root.transform.childCount);
        }
    }
}
