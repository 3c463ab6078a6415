/*
 * Exercises the Lua bindings. NewState makes a LuaState with everything LuaBinder.Bind registers,
 * and each test runs Lua source through DoString or a fetched LuaFunction. Unity objects are
 * passed in, and the values that come back to C# are checked. The tests cover whether every wrap
 * and delegate constructor is reachable, and how numbers, times, events, overloads, errors and
 * base-type members cross between the two languages. One test drives a panel from Lua. A using
 * block disposes each state, and GameObjects made along the way are destroyed with a frame run so
 * they do not linger into later tests.
 */
using System;
using System.Linq;
using System.Reflection;
using GameEvent;
using LuaInterface;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

public class LuaTests
{
    /// <summary>A Lua state with the game's types registered by LuaBinder.Bind.</summary>
    internal static LuaState NewState()
    {
        LuaState L = new LuaState();
        LuaBinder.Bind(L);
        return L;
    }

    [Fact]
    public void LuaBinderMakesEveryWrapAndDelegateConstructorReachableAndEachKindUsable()
    {
        // Wrap types are those with a Register(LuaState) method, and cutting the last four
        // characters turns TextureManagerWrap into TextureManager.
        string[] wraps = typeof(LuaBinder).Assembly.GetTypes().Where(t => t.GetMethod("Register", new[] { typeof(LuaState) }) != null).Select(t => t.Name[..^4]).ToArray();
        // Delegate constructors are the binder's non-public static methods that take a single
        // IntPtr, and each is looked up in Lua by its method name.
        string[] constructors = typeof(LuaBinder).GetMethods(BindingFlags.NonPublic | BindingFlags.Static)
            .Where(m => m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new[] { typeof(IntPtr) })).Select(m => m.Name).ToArray();
        // The exact counts pin the binder, so adding or removing a wrap or a constructor means
        // updating 135 or 26 here.
        Assert.Equal(new[] { 135, 26 }, new[] { wraps.Length, constructors.Length });
        GameObject go = new GameObject("bound");
        using (LuaState L = NewState())
        {
            // A wrap's name is its Lua path with '_' between the tables (UnityEngine_UI_Dropdown_OptionData).
            L.DoString(@"function find(t, name)
                local v = rawget(t, name)
                for i in name:gmatch('()_') do
                    local sub = v == nil and rawget(t, name:sub(1, i - 1))
                    v = type(sub) == 'table' and find(sub, name:sub(i + 1)) or v
                end
                return v
            end");
            // find tries each underscore as a table boundary, so
            // UnityEngine_UI_Dropdown_OptionData looks up UnityEngine and recurses on
            // UI_Dropdown_OptionData; any wrap that does not resolve to a table is listed, and the
            // expected empty array names the failures.
            Assert.Equal(new string[0], wraps.Where(w => (string)L.DoString("return type(find(_G, '" + w + "'))")[0] != "table").ToArray());
            // Each constructor is called with a Lua function and must return a userdata.
            Assert.Equal(new string[0], constructors.Where(c => (string)L.DoString("return type(find(_G, '" + c + "')(function() end))")[0] != "userdata").ToArray());

            // check touches one of each binding kind: a component added by name, a generic list,
            // an enum value, a static class table, a name field and a delegate built from a Lua
            // function.
            L.DoString(@"function check(go)
                local rich = UtilsForUI.AddComponent(go, 'LRichText')
                rich.maxLineWidth = 120
                local points = System.Collections.Generic.List_UnityEngine_Vector3.New()
                points:Add(go.transform.localPosition)
                local named = System.Action_UnityEngine_GameObject_int(function(o, n) named = o.name .. n end)
                return rich.maxLineWidth, points.Count, tostring(DG.Tweening.Ease.OutQuad), DG.Tweening.Ease.OutQuad == DG.Tweening.Ease.InQuad,
                    next(AudioManager), TrackingAgent.__name, named
            end");
            object[] r = L.GetFunction("check").Call(go);
            ((Action<GameObject, int>)r[6])(go, 7);

            // r[..6] drops the delegate itself and appends the value named was given when C#
            // called the delegate with go and 7, which is bound7; numbers come back as doubles,
            // and distinct enum values compare unequal.
            Assert.Equal(new object[] { 120.0, 1.0, "OutQuad", false, null, "TrackingServer", "bound7" }, r[..6].Append(L.DoString("return named")[0]));
            // A field set from Lua is seen on the C# component.
            Assert.Equal(120, go.GetComponent<Lui.LRichText>().maxLineWidth);
        }
        UnityEngine.Object.Destroy(go);
        Engine.RunFrame();
    }

    [Fact]
    public void WholeNumbersReachLuaAsIntegersAndFractionsAsFloats()
    {
        GameObject go = new GameObject("numbers");
        go.transform.localPosition = new Vector3(2, 0.5f, 0);
        using (LuaState L = NewState())
        {
            // tostring shows whether a value arrived as a Lua integer or a float: 2 prints without
            // a decimal point, while 0.5 and 7 / 2 print as fractions.
            L.DoString("function f(go) local p = go.transform.localPosition return tostring(TimeUtil.GetTimeStamp()), tostring(p.x), tostring(p.y), tostring(7 / 2) end");
            object[] r = L.GetFunction("f").Call(go);

            // Digits only, so the time stamp reaches Lua as an integer.
            Assert.Matches("^[0-9]+$", (string)r[0]);
            Assert.Equal(new object[] { "2", "0.5", "3.5" }, r[1..]);
        }
        UnityEngine.Object.Destroy(go);
        Engine.RunFrame();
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

            // At 13:00, ten more hours stays on the same day but twelve reaches the next one, and
            // the 12:00 to 18:00 window gives 18000, the five hours from 13:00 to 18:00; 3725
            // seconds is 62 minutes 5 seconds, hence 62:05, and 90061 seconds is 1 day, 1 hour, 1
            // minute and 1 second.
            Assert.Equal(new object[] { 3.0, 3.0, true, false, true, false, true, false, 18000.0, "62:05", "01:03", "1天1时1分1秒", "2024-03-06 13:00" }, r);
        }
    }

    [Fact]
    public void TimeUtilDatesAMessageByItsCalendarDayAndPrintsAfternoonHoursAsSuch()
    {
        // yesterday is today's midnight minus twelve hours, which is noon of the previous calendar
        // day, so its expected label holds at any time of day the test runs.
        DateTime lastYear = DateTime.Now.AddYears(-1), yesterday = DateTime.Now.Date.AddHours(-12);

        // A date a year back falls outside the relative forms and prints as a full date and time
        // in that pattern.
        Assert.Equal(lastYear.ToString("yyyy年MM月dd日 HH:mm"), TimeUtil.GetFormatWechatDateTimeStr(TimeUtil.ConvertDateTimeInt(lastYear)));
        Assert.Equal("昨天 12:00", TimeUtil.GetFormatWechatDateTimeStr(TimeUtil.ConvertDateTimeInt(yesterday)));
        // Without a format, TimeStampToDate separates the date with dots and includes seconds.
        Assert.Equal("2024.03.06 13:00:00", TimeUtil.TimeStampToDate(TimeUtil.ConvertDateTimeInt(new DateTime(2024, 3, 6, 13, 0, 0))));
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
            // One frame lets the panel's UI update before the text and the slider are read.
            Engine.RunFrame();

            Assert.Equal("from lua", Engine.Find("UpdateWorkPanel2(Clone)/LoadingBox/TxtSlider").GetComponent<Text>().text);
            Assert.Equal(0.25f, Engine.Find("UpdateWorkPanel2(Clone)/LoadingBox/Slider").GetComponent<Slider>().value);
            // By the time the frame has run, the Lua function assigned to OnFinishSplash has been
            // called and has set splash to the panel object's name.
            Assert.Equal("UpdateWorkPanel2(Clone)", L.DoString("return splash")[0]);
            // Reading Instance again yields the same Lua object as the stored panel.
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
            // onTouch counts its calls in got.n and keeps the three arguments of the latest call.
            L.DoString(@"
                function onTouch(a, b, c) got = {a, b, c, n = (got and got.n or 0) + 1} end
                GameEvent.CSharpDispatcher.AddEventListener(CSharpEvent.C2L_TOUCH_EVENT, GameEvent.EventCallback(onTouch))");

            // Dispatching 7 and x fills a and b while c stays nil; the other event does not reach
            // onTouch, so n stays 1.
            CSharpDispatcher.DispatchToLua(CSharpEvent.C2L_TOUCH_EVENT, 7, "x");
            CSharpDispatcher.DispatchToLua(CSharpEvent.C2L_SHARE_CB, 1);
            Assert.Equal(new object[] { 7.0, "x", null, 1.0 }, L.DoString("return got[1], got[2], got[3], got.n"));

            // A new EventCallback wrapped around the same Lua function removes the listener, so
            // listeners are matched by the function rather than by the wrapper.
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
            // pcall turns binding errors into messages: no arguments, a string where a number is
            // expected, and a number passed as self.
            object[] r = L.DoString(@"
                local _, count = pcall(TimeUtil.GetLeftTimeStr)
                local _, kind = pcall(TimeUtil.GetLeftTimeStr, 'x')
                local _, self = pcall(UpdateWorkPanel2.SetTip, 5, 'tip')
                return count, kind, self");
            Assert.Contains("no overload for method takes '0' arguments", (string)r[0]);
            Assert.Contains("bad argument #1 (System.Double expected, got string)", (string)r[1]);
            Assert.Contains("bad argument #1 (UpdateWorkPanel2 expected, got number)", (string)r[2]);

            // Without pcall, the error escapes as a LuaException whose message starts with the
            // chunk name and line, caller:2 because the call follows a newline, and the state
            // still runs code afterwards.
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
            // GameObject called directly and GameObject.New both pick an overload by their
            // arguments; a lone number matches none, so pcall returns false followed by the
            // message.
            object[] r = L.DoString("return UnityEngine.GameObject('named').name, UnityEngine.GameObject.New().name, pcall(UnityEngine.GameObject.New, 5)");
            // The script created both objects in the scene, so they are found and destroyed by
            // name.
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
            // g is the same object as f, and it can still be called after f.Dispose.
            LuaFunction f = L.GetFunction("f"), g = L.GetFunction("g");

            Assert.Same(f, g);
            Assert.NotSame(f, L.GetFunction("h"));
            // With false, a missing global gives null.
            Assert.Null(L.GetFunction("missing", false));
            f.Dispose();
            Assert.Equal(new object[] { 1.0 }, g.Call());
        }
    }

    [Fact]
    public void ObjectsReachTheirBaseTypesMembersAndEnumsCompareByValue()
    {
        GameObject go = new GameObject("chain");
        // raycastTarget and gameObject come from types above UIHexagramWidget, which is why this
        // widget is used.
        UIHexagramWidget widget = go.AddComponent<UIHexagramWidget>();
        using (LuaState L = NewState())
        {
            // rawequal shows that one C# object passed twice maps to a single userdata, IntToEnum
            // returns a value equal to the named member, and an unknown field raises an error that
            // pcall catches.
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
        // With no listener registered, dispatching with or without arguments and removing an
        // unknown listener must all complete without throwing.
        CSharpDispatcher.DispatchToLua("NO_LISTENER", 1, 2, 3);
        CSharpDispatcher.RemoveEventListener("NO_LISTENER", (EventCallback)((a, b, c) => { }));
        CSharpDispatcher.DispatchToLua("NO_LISTENER");
    }
}
