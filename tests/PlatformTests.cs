/*
 * Checks the client's platform-facing helpers outside the device: chat input diffing, sorting by
 * named keys, the log file, safe formatting, screenshots, voice files and callbacks, and SDK pay
 * and login parsing. Native callbacks are simulated with Engine.SendMessage to the
 * PluginToolCallBack object, and Lua callbacks run in fresh states from LuaTests.NewState. The
 * file tests write their output under Application.persistentDataPath and delete it afterwards;
 * shared statics such as GameDefine.IsLoginPlatform are reset at the end of a test.
 */
#define CSHARP_LOG // as the game's dll is built, so that GameLogManager's conditional calls are made here too
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Chat;
using GameBase.SingletonExt;
using GameBase.StringExt;
using LuaInterface;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class PlatformTests
{
    /// <summary>
    /// A sort target with int, string and bool keys; star is a property rather than a field, so
    /// sorting must handle both.
    /// </summary>
    public class Hero
    {
        public int level;
        public string name;
        public bool star { get; set; }

        public Hero(int level, string name, bool star = false)
        {
            this.level = level;
            this.name = name;
            this.star = star;
        }

        /// <summary>
        /// A compact form such as "3c" or "1d*", so sort results can be checked as one joined
        /// string.
        /// </summary>
        public override string ToString() { return level + name + (star ? "*" : ""); }
    }

    /// <summary>
    /// Runs FindChange on the edit from oldText to newText and returns the text it settles on, the
    /// head and both tail values, the deleted and added text, and the flag, in that order.
    /// </summary>
    static object[] Change(string oldText, string newText)
    {
        ChatInputText cit = new ChatInputText(oldText, newText);
        cit.FindChange();
        return new object[] { cit.newText, cit.head, cit.tail1, cit.tail2, cit.delStr, cit.addStr, cit.containSysChar };
    }

    [Fact]
    public void ChatEditWithAnEmojiAndAReservedCharacterIsFoundAndFlagged()
    {
        // Both UTF-16 halves of the emoji turn into □, so the added text is "□□[" and the flag is
        // set.
        Assert.Equal(new object[] { "hel□□[lo", 3, 2, 5, "", "□□[", true }, Change("hello", "hel😀[lo"));
    }

    [Fact]
    public void ChatInputTextFindsHeadAndTailsOnInsertsAndDeletes()
    {
        Assert.Equal(new object[] { "abXc", 2, 1, 2, "", "X", false }, Change("abc", "abXc"));
        Assert.Equal(new object[] { "ad", 1, 2, 0, "bc", "", false }, Change("abcd", "ad"));
        Assert.Equal(new object[] { "aaa", 2, 1, 2, "", "a", false }, Change("aa", "aaa"));
        Assert.Equal(new object[] { "aXc", 1, 1, 1, "b", "X", false }, Change("abc", "aXc"));
        // The newline is dropped, so the edited text is again "ab" and nothing counts as deleted
        // or added.
        Assert.Equal(new object[] { "ab", 2, 1, 1, "", "", false }, Change("ab", "a\nb"));
    }

    [Fact]
    public void SortOnTwoKeysWithDescendingFirst()
    {
        List<Hero> heroes = new List<Hero> { new Hero(2, "b"), new Hero(3, "c"), new Hero(2, "a"), new Hero(1, "d") };

        // "!" sorts that key descending; a List is sorted in place and the same instance comes
        // back.
        Assert.Same(heroes, SortUtil.Sort(heroes, new[] { "!level", "name" }));
        Assert.Equal("3c 2a 2b 1d", string.Join(" ", heroes));
    }

    [Fact]
    public void SortUtilDescendsOnBoolsBreaksTiesOnLaterKeysAndKeepsTheArray()
    {
        Hero[] heroes = { new Hero(1, "a"), new Hero(3, "b", true), new Hero(2, "c"), new Hero(1, "d", true) };

        Hero[] sorted = SortUtil.Sort(heroes, new[] { "!star", "level" });

        // true sorts before false under "!star", and level breaks the tie within each group.
        Assert.Equal("1d* 3b* 1a 2c", string.Join(" ", (object[])sorted));
        // An array is not changed; Sort returns a new sorted array.
        Assert.Equal("1a 3b* 2c 1d*", string.Join(" ", (object[])heroes));
        // Without "!", the bool key is ascending, but both heroes are starred, so level decides: 1
        // before 3.
        Assert.Equal("1d* 3b*", string.Join(" ", (object[])SortUtil.Sort(new[] { heroes[3], heroes[1] }, new[] { "star", "level" })));
        List<Hero> unsorted = new List<Hero>(heroes);
        // With no keys, the order is unchanged.
        Assert.Equal(heroes, SortUtil.Sort(unsorted, new string[0]));
    }

    [Fact]
    public void LogRecordsReachTheLogFileWhileRecordingIsOn()
    {
        string file = Path.Combine(Application.persistentDataPath, "GameLog.txt");
        File.Delete(file);
        GameLogManager log = GameLogManager.Instance;

        // Only calls made while IsRecordLogs is true are written, so the second error must not
        // appear in the file.
        log.IsRecordLogs = true;
        log.LogError("Custom_Log_Default", "disk full");
        log.IsRecordLogs = false;
        log.LogError("Custom_Log_Default", "not recorded");

        string[] lines = File.ReadAllLines(file);
        Assert.Single(lines);
        // Only the end of the line is checked; what comes before the first bracket is not.
        Assert.EndsWith("][LogError][Custom_Log_Default]：disk full", lines[0]);
        File.Delete(file);
    }

    [Fact]
    public void OnlyFailedAssertionsAreLogged()
    {
        string file = Path.Combine(Application.persistentDataPath, "GameLog.txt");
        File.Delete(file);
        GameLogManager log = GameLogManager.Instance;
        bool enabled = log.IsEnableLog;

        // IsEnableLog is saved and restored, since the singleton outlives this test.
        log.IsEnableLog = log.IsRecordLogs = true;
        log.Assert("Custom_Log_Default", true, "holds");
        log.Assert("Custom_Log_Default", false, "fails");
        log.AssertFormat("Custom_Log_Default", true, "holds {0}", 1);
        log.AssertFormat("Custom_Log_Default", false, "fails {0}", 2);
        log.IsRecordLogs = false;
        log.IsEnableLog = enabled;

        string[] lines = File.ReadAllLines(file);
        Assert.Equal(2, lines.Length);
        // Only the assertions whose condition is false are written, and AssertFormat fills in its
        // argument.
        Assert.EndsWith("][Asset][Custom_Log_Default]：fails", lines[0]);
        Assert.EndsWith("][Asset][Custom_Log_Default]：fails 2", lines[1]);
        File.Delete(file);
    }

    [Fact]
    public void SafeFormatGivesABadFormatBack()
    {
        Assert.Equal("a-b", StringUtils.SafeFormat("{0}-{1}", "a", "b"));
        // With too few arguments or a broken format string, the format itself comes back instead
        // of an exception.
        Assert.Equal("{0}-{1}", StringUtils.SafeFormat("{0}-{1}", "a"));
        Assert.Equal("{0", StringUtils.SafeFormat("{0", "a"));
    }

    [Fact]
    public void SharedScreenshotAndShareCallbackReachLuaAndPngsAreSaved()
    {
        NativeFunctionTool tool = SingletonMonoBehaviour<NativeFunctionTool>.Instance;
        PluginToolCallBack.GetInstance();
        using (LuaState L = LuaTests.NewState())
        {
            L.DoString(@"function onShot(texture) shot = texture end
                function onShare(result) shared = result end
                GameEvent.CSharpDispatcher.AddEventListener(CSharpEvent.C2L_SHARE_CB, GameEvent.EventCallback(onShare))");
            tool.LoadSharePic(L.GetFunction("onShot"), "share.png");
            // The shot arrives through a coroutine, so up to five frames are pumped until onShot
            // has set it.
            for (int i = 0; i < 5 && L.DoString("return shot")[0] == null; i++) Engine.RunFrame();
            // Stands in for the native share callback; "0" must reach Lua through the C2L_SHARE_CB
            // event.
            Engine.SendMessage("PluginToolCallBack", "shareCallBack", "0");
            L.DoString("GameEvent.CSharpDispatcher.RemoveEventListener(CSharpEvent.C2L_SHARE_CB, GameEvent.EventCallback(onShare))");

            Assert.Equal("0", L.DoString("return shared")[0]);
            Texture2D shot = Assert.IsType<Texture2D>(L.DoString("return shot")[0]);
            Assert.Equal(new[] { Screen.width, Screen.height }, new[] { shot.width, shot.height });
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "share.png")));

            string folder = Path.Combine(Application.persistentDataPath, "photos");
            Assert.True(tool.SaveRenderTextureToPNG(shot, 64, 32, folder, "saved"));
            byte[] png = File.ReadAllBytes(Path.Combine(folder, "saved.png"));
            // PNG stores width and height as big-endian ints at bytes 16 and 20 of the IHDR chunk,
            // which shows the save rescaled to 64×32.
            Assert.Equal(new[] { 64, 32 }, new[] { BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)) });
        }
    }

    [Fact]
    public void AScreenshotStillBeingWrittenIsLoadedOnceItIsWhole()
    {
        NativeFunctionTool tool = SingletonMonoBehaviour<NativeFunctionTool>.Instance;
        string path = Path.Combine(Application.persistentDataPath, "slow.png");
        byte[] png = new Texture2D(64, 32, TextureFormat.ARGB32, false).EncodeToPNG();
        // Only the first 16 bytes are written, so the file is not yet a whole PNG when LoadPic
        // first looks.
        File.WriteAllBytes(path, png.AsSpan(0, 16).ToArray());
        using (LuaState L = LuaTests.NewState())
        {
            L.DoString("function onShot(texture) shot = texture end");
            MethodInfo load = typeof(NativeFunctionTool).GetMethod("LoadPic", BindingFlags.NonPublic | BindingFlags.Instance);
            // LoadPic is private, so it is fetched by reflection and started as a coroutine, like
            // the public loaders would.
            tool.StartCoroutine((IEnumerator)load.Invoke(tool, new object[] { L.GetFunction("onShot"), "slow.png" }));
            Engine.RunFrame();
            // The whole file lands after the coroutine has already seen the partial one; the
            // assertions below show it keeps trying until the image loads at 64×32.
            File.WriteAllBytes(path, png);
            for (int i = 0; i < 5 && L.DoString("return shot")[0] == null; i++) Engine.RunFrame();

            Texture2D shot = Assert.IsType<Texture2D>(L.DoString("return shot")[0]);
            Assert.Equal(new[] { 64, 32 }, new[] { shot.width, shot.height });
        }
        File.Delete(path);
    }

    [Fact]
    public void DeviceQueriesGiveThisHostsDefaultsWithoutTheActivity()
    {
        NativeFunctionTool tool = SingletonMonoBehaviour<NativeFunctionTool>.Instance;

        // With no native activity these come back as fixed defaults, and the device id falls back
        // to SystemInfo.
        Assert.Equal(new object[] { "无", 0, 0f, "", SystemInfo.deviceUniqueIdentifier },
            new object[] { tool.GetCarrierName(), tool.GetNetworkType(), tool.GetBatteryLevel(), tool.GetRomTotalSize(), tool.GetUdid() });
    }

    [Fact]
    public void VoiceIsWrittenToTheTalkFolderAndRecognizedTextReachesLua()
    {
        string folder = Path.Combine(Application.persistentDataPath, "voice");
        PluginToolCallBack.GetInstance();
        Engine.RunFrame();
        // The talk folder comes from the native side through this message, and it must arrive
        // before any voice is written.
        Engine.SendMessage("PluginToolCallBack", "GetTalkDir", folder);
        XFVoiceCallback.Instance.WriteVoiceToFile(new byte[] { 1, 2, 3 }, 12);
        // The file takes the number passed to WriteVoiceToFile as its name, with an .amr
        // extension.
        string voice = Path.Combine(folder, "12.amr");
        Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(voice));

        using (LuaState L = LuaTests.NewState())
        {
            L.DoString("function onTalk(text, bytes) talk = {text, #bytes} end");
            XFVoiceCallback.Instance.AddLuaFuncToTalkEndCallback(L.GetFunction("onTalk"));
            // Recognized pieces are joined in arrival order, and TalkWordEnd passes the file whose
            // bytes go to Lua with the text.
            Engine.SendMessage("PluginToolCallBack", "TalkWordMessage", "你");
            Engine.SendMessage("PluginToolCallBack", "TalkWordMessage", "好");
            Engine.SendMessage("PluginToolCallBack", "TalkWordEnd", voice);
            // Clearing the callback keeps later tests from calling into this state after it is
            // disposed.
            XFVoiceCallback.Instance.AddLuaFuncToTalkEndCallback(null);

            // #bytes is a Lua number, so it comes back as the double 3.0.
            Assert.Equal(new object[] { "你好", 3.0 }, L.DoString("return talk[1], talk[2]"));
        }
    }

    /// <summary>A pay request with every field that PlatformSDK.Pay reads.</summary>
    internal static readonly string Order = ("{'orderId':'o1','productId':'p1','productName':'gems','productCount':'1','payMoney':'6','serverId':'1',"
        + "'serverName':'s1','roleId':'r1','roleName':'hero','rate':'10','paymentDesc':'d','notifyUrl':'','appleProductId':'','currencyCode':'CNY'}").Replace('\'', '"');

    [Fact]
    public void PayRequestsReadTheOrderLoginCallbacksKeepTheTokenAndThePlatformLoginFollowsItsSetting()
    {
        PlatformSDK sdk = new PlatformSDK();

        sdk.Pay(Order);
        // Pay reads its fields without checking, so a request missing them throws
        // KeyNotFoundException.
        Assert.Throws<KeyNotFoundException>(() => sdk.Pay("{\"orderId\":\"o1\"}"));

        PlatformSDKCB cb = new PlatformSDKCB();
        // session_id may be a number or a string; either way accessToken is stored as its text.
        cb.loginCallback("{\"resultCode\":4,\"data\":{\"session_id\":12345}}");
        Assert.Equal("12345", SDK.Instance.accessToken);
        cb.loginCallback("{\"resultCode\":4,\"data\":{\"session_id\":\"abc\"}}");
        Assert.Equal("abc", SDK.Instance.accessToken);

        Assert.False(SDK.loginPlatform);
        TxtConfig config = new TxtConfig();
        config.Load("IsLoginPlatform = 1");
        config.Analyze();
        CheckDefineInitializer.SetDefines(config);
        // The flag follows the IsLoginPlatform setting from the config, and
        // GameDefine.IsLoginPlatform is reset to false after the check because it is static.
        Assert.True(SDK.loginPlatform);
        GameDefine.IsLoginPlatform = false;
    }
}
