using System;
using GameEvent;
using LuaInterface;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

public class LuaTests
{
    /// <summary>
    /// A Lua state with the game's wraps registered as LuaBinder.Bind does, and the types that have no wrap yet
    /// registered through RegType, as LuaBinder's missing wraps will be.
    /// </summary>
    internal static LuaState NewState()
    {
        LuaState L = new LuaState();
        Bind(L);
        return L;
    }

    internal static void Bind(LuaState L)
    {
        L.BeginModule(null);
        L.RegType(typeof(CSharpEvent));
        L.RegType(typeof(Global));
        L.RegType(typeof(vp_TimerForLua));
        TimeUtilWrap.Register(L);
        UIHexagramWidgetWrap.Register(L);
        UpdateWorkPanel2Wrap.Register(L);
        L.BeginModule("UnityEngine");
        L.RegType(typeof(Component));
        L.RegType(typeof(GameObject));
        UnityEngine_RenderingPathWrap.Register(L);
        L.BeginModule("UI");
        L.RegType(typeof(Graphic));
        L.EndModule();
        L.EndModule();
        L.BeginModule("GameEvent");
        L.RegType(typeof(CSharpDispatcher));
        L.RegFunction("EventCallback", l =>
        {
            ToLua.Push(l, DelegateFactory.CreateDelegate(typeof(EventCallback), ToLua.CheckLuaFunction(l, 1)));
            return 1;
        });
        L.EndModule();
        L.BeginModule("com");
        L.BeginModule("game");
        L.BeginModule("uiBase");
        com_game_uiBase_ViewLayersWrap.Register(L);
        L.EndModule();
        L.EndModule();
        L.EndModule();
        L.EndModule();
    }

    [Fact]
    public void LuaReadsTheServerDayAndFormatsTimesThroughTimeUtil()
    {
        int now = TimeUtil.ConvertDateTimeInt(new DateTime(2024, 3, 6, 13, 0, 0));
        using (LuaState L = NewState())
        {
            object[] r = L.DoString("now = " + now + @"
                Global.Instance.ServerNowTime = now
                return TimeUtil.GetNowWeekday(), TimeUtil.GetDayOfWeek(TimeUtil.GetNowDate()),
                    TimeUtil.IsNowInWeekday({1, 3}), TimeUtil.IsNowInWeekday({0, 6}),
                    TimeUtil.IsNowInTimeByStrArr({'12:00', '14:00'}), TimeUtil.IsNowInTimeByStrArr({'14:00', '18:00'}),
                    TimeUtil.IsSameDay(now, now + 10 * 3600), TimeUtil.IsSameDay(now, now + 12 * 3600),
                    TimeUtil.GetNowInTimeByStrArr(now, {'12:00', '18:00'})[2],
                    TimeUtil.GetFormatTimeStr(3725, 'mm:ss'), TimeUtil.GetFormatTimeStr(3725, 'hh:mm'),
                    TimeUtil.GetLeftTimeStr1(90061), TimeUtil.TimeStampToDate(now, 'yyyy-MM-dd HH:mm')");

            Assert.Equal(new object[] { 3.0, 3.0, true, false, true, false, true, false, 18000.0, "62:05", "01:03", "1天1时1分1秒", "2024-03-06 13:00" }, r);
        }
    }

    [Fact]
    public void LuaDrivesTheUpdatePanel()
    {
        GameDefine.UpdateWorkNoticeDownloadUrl = "file:///no/notice";
        using (LuaState L = NewState())
        {
            L.DoString(@"
                UpdateWorkPanel2.Open(true)
                panel = UpdateWorkPanel2.Instance
                panel:SetTip('from lua')
                panel:SetProgress(0.25)
                panel.OnFinishSplash = function() splash = panel.gameObject.name end
                panel:FinishAnalyzeLocalRes()");
            Engine.RunFrame();

            Assert.Equal("from lua", Engine.Find("UpdateWorkPanel2(Clone)/LoadingBox/TxtSlider").GetComponent<Text>().text);
            Assert.Equal(0.25f, Engine.Find("UpdateWorkPanel2(Clone)/LoadingBox/Slider").GetComponent<Slider>().value);
            Assert.Equal("UpdateWorkPanel2(Clone)", L.DoString("return splash")[0]);
            Assert.Equal(true, L.DoString("return panel == UpdateWorkPanel2.Instance")[0]);

            L.DoString("UpdateWorkPanel2.Close()");
            Engine.RunFrame();
            Assert.Null(Engine.Find("UpdateWorkPanel2(Clone)"));
        }
    }

    [Fact]
    public void CSharpEventsReachLuaListenersUntilTheyAreRemoved()
    {
        using (LuaState L = NewState())
        {
            L.DoString(@"
                function onTouch(a, b, c) got = {a, b, c, n = (got and got.n or 0) + 1} end
                GameEvent.CSharpDispatcher.AddEventListener(CSharpEvent.C2L_TOUCH_EVENT, GameEvent.EventCallback(onTouch))");

            CSharpDispatcher.DispatchToLua(CSharpEvent.C2L_TOUCH_EVENT, 7, "x");
            CSharpDispatcher.DispatchToLua(CSharpEvent.C2L_SHARE_CB, 1);
            Assert.Equal(new object[] { 7.0, "x", null, 1.0 }, L.DoString("return got[1], got[2], got[3], got.n"));

            L.DoString("GameEvent.CSharpDispatcher.RemoveEventListener(CSharpEvent.C2L_TOUCH_EVENT, GameEvent.EventCallback(onTouch))");
            CSharpDispatcher.DispatchToLua(CSharpEvent.C2L_TOUCH_EVENT, 8);
            Assert.Equal(1.0, L.DoString("return got.n")[0]);
        }
    }

    [Fact]
    public void WrongArgumentsRaiseLuaErrorsWithTheMessage()
    {
        using (LuaState L = NewState())
        {
            object[] r = L.DoString(@"
                local _, count = pcall(TimeUtil.GetLeftTimeStr)
                local _, kind = pcall(TimeUtil.GetLeftTimeStr, 'x')
                local _, self = pcall(UpdateWorkPanel2.SetTip, 5, 'tip')
                return count, kind, self");
            Assert.Contains("no overload for method takes '0' arguments", (string)r[0]);
            Assert.Contains("bad argument #1 (System.Double expected, got string)", (string)r[1]);
            Assert.Contains("bad argument #1 (UpdateWorkPanel2 expected, got number)", (string)r[2]);

            LuaException e = Assert.Throws<LuaException>(() => L.DoString("\nTimeUtil.GetLeftTimeStr('x')", "caller"));
            Assert.StartsWith("caller:2: bad argument #1", e.Message);
            Assert.Equal("ok", L.DoString("return 'ok'")[0]);
        }
    }

    [Fact]
    public void OverloadsAreChosenByArgumentCountAndTypes()
    {
        using (LuaState L = NewState())
        {
            object[] r = L.DoString("return UnityEngine.GameObject('named').name, UnityEngine.GameObject.New().name, pcall(UnityEngine.GameObject.New, 5)");
            UnityEngine.Object.Destroy(Engine.Find("named"));
            UnityEngine.Object.Destroy(Engine.Find("New Game Object"));
            Engine.RunFrame();

            Assert.Equal(new object[] { "named", "New Game Object", false }, r[..3]);
            Assert.Contains("invalid arguments to method: UnityEngine.GameObject.New", (string)r[3]);
        }
    }

    [Fact]
    public void TheSameLuaFunctionIsTheSameLuaFunctionObject()
    {
        using (LuaState L = NewState())
        {
            L.DoString("function f() return 1 end g = f function h() end");
            LuaFunction f = L.GetFunction("f"), g = L.GetFunction("g");

            Assert.Same(f, g);
            Assert.NotSame(f, L.GetFunction("h"));
            Assert.Null(L.GetFunction("missing", false));
            f.Dispose();
            Assert.Equal(new object[] { 1.0 }, g.Call());
        }
    }

    [Fact]
    public void ObjectsReachTheirBaseTypesMembersAndEnumsCompareByValue()
    {
        GameObject go = new GameObject("chain");
        UIHexagramWidget widget = go.AddComponent<UIHexagramWidget>();
        using (LuaState L = NewState())
        {
            L.DoString(@"function check(w, same)
                w:SetPropList({1, 1, 1, 1, 1, 1}, false)
                return w.gameObject.name, w.raycastTarget, rawequal(w, same),
                    com.game.uiBase.ViewLayers.IntToEnum(110) == com.game.uiBase.ViewLayers.AlertBaseLayer,
                    UnityEngine.RenderingPath.Forward == UnityEngine.RenderingPath.VertexLit, pcall(function() return w.noSuchField end)
            end");
            object[] r = L.GetFunction("check").Call(widget, widget);

            Assert.Equal(new object[] { "chain", true, true, true, false, false }, r[..6]);
            Assert.Contains("field or property 'noSuchField' does not exist", (string)r[6]);
        }
        UnityEngine.Object.Destroy(go);
        Engine.RunFrame();
    }

    [Fact]
    public void DispatchToLuaWithNoListenerDoesNothing()
    {
        CSharpDispatcher.DispatchToLua("NO_LISTENER", 1, 2, 3);
        CSharpDispatcher.RemoveEventListener("NO_LISTENER", (EventCallback)((a, b, c) => { }));
        CSharpDispatcher.DispatchToLua("NO_LISTENER");
    }
}
