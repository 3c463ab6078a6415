/*
 * Each test gets its own NetTests and Tools object, because xUnit creates a new instance per test.
 * The constructor prepares the callback host and the main Lua state, and Dispose undoes the
 * per-test state: the Tools object, the quit flag, the login flag and the network setup. A test
 * sends a native-style message or runs Lua, steps frames through NetTests until a log line or
 * condition appears, and then checks the log and the game's statics.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using GameLoad;
using LuaInterface;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>
/// The SDK's callbacks, the GM console, the debug patch, tracking and LuaExtendLib through the game's own classes, in
/// the network tests' setting: the app built, the update and game server stand-ins, LuaScrManager's main state. Native
/// callbacks arrive on the PluginToolCallBack host, to which DriveWithLua adds the SDKCallBack.
/// </summary>
public class ToolTests : IDisposable
{
    readonly NetTests _net = new NetTests();
    readonly GameObject _tools = new GameObject("Tools");

    public ToolTests()
    {
        GameObject host = PluginToolCallBack.Instance.gameObject;
        // The component is added only when missing, so repeated setups never stack a second one on
        // the host.
        if (host.GetComponent<SDKCallBack>() == null) host.AddComponent<SDKCallBack>();
        LuaState L = LuaScrManager.Instance.GetMainState();
        // The chunks below reach both types by the names LuaExtendLib and SDKHandler.
        L.BeginModule(null);
        L.RegType(typeof(LuaExtendLib));
        L.RegType(typeof(SDKHandler));
        L.EndModule();
        Engine.RunFrame();
    }

    public void Dispose()
    {
        UnityEngine.Object.Destroy(_tools);
        SetQuit(false);
        SDK.isLogin = false;
        _net.Dispose();
    }

    static object[] Lua(string chunk) { return NetTests.Lua(chunk); }

    string Log { get { return _net.Log; } }

    static void Send(string method, string text) { Assert.True(Engine.SendMessage("PluginToolCallBack", method, text)); }

    static void SetQuit(bool value)
    {
        // Clears Application's private s_quitRequested through reflection, so a test that then
        // expects Engine.QuitRequested starts from a cleared flag.
        typeof(Application).GetField("s_quitRequested", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
    }

    [Fact]
    public void WithThePlatformLoginTheServerListWaitsForTheSignInWhoseAccountAndTokenTheLoginSends()
    {
        GameDefine.IsLoginPlatform = true;
        // The stored account has spaces around it, which the login is expected to trim to player1.
        PlayerPrefs.SetString(Application.dataPath, " player1 ");
        try
        {
            Lua("SDKHandler.Instance:LoginSDK() ServerListManager.Instance:StartDownloadServerlist()");
            // With the platform login on, ten frames pass without the server list finishing while
            // no sign-in has arrived.
            for (int i = 0; i < 10; i++) Engine.RunFrame();
            Assert.DoesNotContain("SERVER_LIST_DOWNLOAD_FINISH", Log);

            // Result code 4 with a session id signs in; the uid comes from the stored account and
            // the token from session_id.
            Send("loginCallback", "{\"resultCode\":4,\"data\":{\"session_id\":\"s1\"}}");
            Assert.Contains("[lua] C2L_SDK_LOGIN_SUCCESS", Log);
            Assert.Equal(new object[] { true, "player1", "s1" }, new object[] { SDK.isLogin, SDK.Instance.uid, SDK.Instance.accessToken });
            Lua("ServerListManager.Instance:StartDownloadServerlist()");
            _net.RunUntil("[lua] SERVER_LIST_DOWNLOAD_FINISH");
            _net.Connect(_net._game.Port);
            Lua("LoginManager.Instance:LoginServer('typed', 1)");
            _net.RunUntil("[game] login player1 on server 1");
        }
        finally
        {
            GameDefine.IsLoginPlatform = false;
            PlayerPrefs.DeleteKey(Application.dataPath);
        }
    }

    [Fact]
    public void LoginCallbackCode3SignsOutQuietlyAndAFailureAlsoResetsTheLogin()
    {
        SDK.isLogin = true;
        SDK.Instance.uid = "u";
        // Code 3 clears the login and the uid without a LOGIN_RESET_LOGIN event; code 1 clears the
        // login, raises that event and shows window 10001.
        Send("loginCallback", "{\"resultCode\":3}");
        Assert.Equal(new object[] { false, null }, new object[] { SDK.isLogin, SDK.Instance.uid });
        Assert.DoesNotContain("LOGIN_RESET_LOGIN", Log);

        SDK.isLogin = true;
        Send("loginCallback", "{\"resultCode\":1}");
        Assert.False(SDK.isLogin);
        Assert.Contains("[lua] LOGIN_RESET_LOGIN", Log);
        Assert.Contains("[lua] C2L_WINDOW_EVENT_SHOW_WINDOW 10001", Log);
        Assert.DoesNotContain("C2L_SDK_LOGIN_SUCCESS", Log);
    }

    [Fact]
    public void APayRequestIsAnsweredUnpaidAndOnlyATestsOwnAnswerIsPaid()
    {
        SDK.isLogin = true;
        Assert.Throws<LuaException>(() => Lua("SDKHandler.Instance:Pay('{}')"));
        Lua("SDKHandler.Instance:Pay('" + PlatformTests.Order + "')");
        // Code 8 is expected to log only a failure, and code 7 then logs success.
        Send("payCallback", "{\"resultCode\":8}");
        Assert.Contains("SDK_Unity pay fail", Log);
        Assert.DoesNotContain("pay success", Log);

        Send("payCallback", "{\"resultCode\":7}");
        Assert.Contains("SDK_Unity pay success", Log);
    }

    [Fact]
    public void TheExitCallbackQuitsAndTheBICallbackIsLogged()
    {
        // The BI callback's text is logged as it arrives; the exit callback with code 0 requests a
        // quit.
        Send("sendBIDataCallback", "metric ok");
        Assert.Contains("SDK_Unity sendBIDataCallback message=metric ok", Log);
        SetQuit(false);
        Send("exitCallback", "{\"resultCode\":0}");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void TheGmConsoleRunsClientCommandsAndSendsTheOthersToTheServer()
    {
        _net.Connect(_net._game.Port);
        TestClientExeCmd gm = _tools.AddComponent<TestClientExeCmd>();
        Engine.RunFrame();
        // Replaces LuaGC and DataCenter with minimal tables; ReqDeleteMail stores its id in the
        // global deleted for the check below, and that read clears all three globals again.
        Lua("LuaGC = function() end DataCenter = { MailData = { ReqDeleteMail = function(self, id) deleted = id end } }");
        // Cmd is set as a quoted string with escaped newlines, which gives four commands, one per
        // line.
        Engine.SetField(gm, "Cmd", "\"showwd,12\\ndeletemail,3\\nlxlogopen,127.0.0.1,1\\nitem,100001,100000\"");
        Engine.SetField(gm, "RunNow", "true");
        Engine.RunFrame();
        Assert.Equal(3.0, Lua("local id = deleted LuaGC, DataCenter, deleted = nil return id")[0]);
        Assert.Contains("[lua] C2L_WINDOW_EVENT_SHOW_WINDOW 12", Log);
        Assert.Contains("[lua] C2L_LX_LOG 127.0.0.1,1", Log);
        // showwd, deletemail and lxlogopen are handled in the client, while item goes to the game
        // server as m_client_exe_cmd_tos, and RunNow falls back to false after the run.
        _net.RunUntil("[game] m_client_exe_cmd_tos {\"cmd\":\"item,100001,100000\"}");
        Assert.False(gm.RunNow);
    }

    [Fact]
    public void AOneLineCommandIsSplitIntoItsParamsForTheRunAndRevertedAfterIt()
    {
        TestClientExeCmd gm = _tools.AddComponent<TestClientExeCmd>();
        MethodInfo convert = typeof(TestClientExeCmd).GetMethod("AutoConverParam", BindingFlags.NonPublic | BindingFlags.Instance);
        MethodInfo revert = typeof(TestClientExeCmd).GetMethod("RevertConvertedParam", BindingFlags.NonPublic | BindingFlags.Instance);
        gm.Cmd = "cc,1,2,3";
        // The private methods are called with the int 1: convert splits a single comma-separated
        // command into Cmd and three params, and revert joins them back and empties the params.
        // With 2, a two-line command is left as it is.
        convert.Invoke(gm, new object[] { 1 });
        Assert.Equal(new[] { "cc", "1", "2", "3" }, new[] { gm.Cmd, gm.Param1, gm.Param2, gm.Param3 });
        revert.Invoke(gm, new object[] { 1 });
        Assert.Equal(new[] { "cc,1,2,3", "", "", "" }, new[] { gm.Cmd, gm.Param1, gm.Param2, gm.Param3 });

        gm.Cmd = "a,1\nb,2";
        convert.Invoke(gm, new object[] { 2 });
        Assert.Equal(new[] { "a,1\nb,2", "" }, new[] { gm.Cmd, gm.Param1 });
    }

    [Fact]
    public void TheDebugPatchsListAndDllAreDownloadedIntoTheUpgradeFolderAndABadListOrAFailedDownloadIsAnError()
    {
        string remote = Path.Combine(TestSetup.Root, "remote", "debug"), list = Path.Combine(remote, "filelist.txt");
        Directory.CreateDirectory(remote);
        File.WriteAllText(Path.Combine(remote, "debugVersion.txt"), "1.0.2");
        // The list entry's file name climbs out of its folder with ../ and is expected to be
        // refused by name.
        File.WriteAllText(list, "Assembly-CSharp.unity3d\t../Assembly-CSharp_0.unity3d\t3\n");
        File.WriteAllBytes(Path.Combine(remote, "Assembly-CSharp_0.unity3d"), new byte[] { 1, 2, 3 });
        GameDefine.DebugPatchUrl = NetTests.Web.Urls.First() + "/debug/";
        try
        {
            DebugPatchTool tool = _tools.AddComponent<DebugPatchTool>();
            // The test waits for IsDebugEnviroment before forcing an update.
            _net.RunUntil(() => tool.IsDebugEnviroment, "the debug version");
            tool.ForceUpdateDebugPatch();
            _net.RunUntil("invalid main dll name:../Assembly-CSharp_0.unity3d");

            FieldInfo state = typeof(DebugPatchTool).GetField("_curState", BindingFlags.NonPublic | BindingFlags.Instance);
            string version = ResURL.upgradeResUrl + "debugVersion.txt";
            // The list now names a dll the server lacks, and after that the list itself is
            // removed; both runs end in the Error state, and the version file is never written.
            File.WriteAllText(list, "Assembly-CSharp.unity3d\tAssembly-CSharp_1.unity3d\t3\n");
            tool.ForceUpdateDebugPatch();
            _net.RunUntil(() => state.GetValue(tool).ToString() == "Error", "the missing dll's error");
            Assert.False(File.Exists(version));
            File.Delete(list);
            tool.ForceUpdateDebugPatch();
            _net.RunUntil(() => state.GetValue(tool).ToString() == "Error", "the missing list's error");

            File.WriteAllText(list, "Assembly-CSharp.unity3d\tAssembly-CSharp_0.unity3d\t3\n");
            tool.ForceUpdateDebugPatch();
            // The version file appears only after a run with a valid list, so its arrival marks a
            // finished update.
            _net.RunUntil(() => File.Exists(version), "the debug version file");
            Assert.Equal("1.0.2", File.ReadAllText(version));
            Assert.Equal(File.ReadAllText(list), File.ReadAllText(ResURL.upgradeMD5FileUrl));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(ResURL.upgradeBundleUrl + "Assembly-CSharp_0.unity3d"));
            // The dll lands in the bundle folder under its listed name, not in the upgrade root,
            // and the list is copied as the upgrade md5 file.
            Assert.False(File.Exists(ResURL.upgradeResUrl + "Assembly-CSharp_0.unity3d"));
        }
        finally
        {
            GameDefine.DebugPatchUrl = null;
            Directory.Delete(ResURL.upgradeResUrl, true);
        }
    }

    [Fact]
    public void TrackingRecordsReachTheTrackingServerInOrderAndAFailedPostLetsTheNextOneGo()
    {
        TrackingServer tracking = TrackingServer.Instance;
        tracking.Send_Equipment_Open_App();
        tracking.Send_Equipment_Server_Choice(3);
        _net.RunUntil("kingdom=server_choice");
        Assert.Matches(@"\[tracking\] snid=999 timekey=1 udid=\S+ clientid=0 .* equipment=early kingdom=open_app phylum=10 classfield= value= extra=ram:\d+GB,CPU:", Log);
        // The open_app record carries client id 0, and the server choice carries the chosen 3.
        Assert.Matches(@"clientid=3 .* kingdom=server_choice phylum=50 classfield=start", Log);

        Exception thrown = null;
        EventHandler<UnobservedTaskExceptionEventArgs> record = (sender, e) => thrown = e.Exception.ToString().Contains("TrackingServer") ? e.Exception : thrown;
        // Keeps any unobserved task exception that mentions TrackingServer, to show that the
        // failed post leaves none behind.
        TaskScheduler.UnobservedTaskException += record;
        string url = GameDefine.TrackingServerUrl;
        TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        // Starting and stopping a listener on port 0 yields a loopback port with nothing
        // listening, so the post is refused.
        closed.Stop();
        GameDefine.TrackingServerUrl = "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port + "/tracking";
        tracking.Send_Equipment_Login();
        FieldInfo queue = typeof(TrackingServer).GetField("_dataList", BindingFlags.NonPublic | BindingFlags.Instance);
        // Waits until the queue is empty, at which point the failed login record has been dropped
        // rather than kept for a retry.
        _net.RunUntil(() => ((List<string>)queue.GetValue(tracking)).Count == 0, "the post to a closed port");
        GameDefine.TrackingServerUrl = url;
        tracking.Send_Equipment_Actor_Choice();
        _net.RunUntil("kingdom=actor_choice");
        GC.Collect();
        // Collecting and waiting for finalizers makes any unobserved task exception surface before
        // the handler is removed.
        GC.WaitForPendingFinalizers();
        TaskScheduler.UnobservedTaskException -= record;
        Assert.Null(thrown);
        // The failure shows up as a logged stack from EndGetResponse; the login record never
        // arrives, yet the next record is still sent.
        Assert.Contains("[error]    at System.Net.HttpWebRequest.EndGetResponse", Log);
        Assert.DoesNotContain("kingdom=login", Log);
        Assert.DoesNotContain("TrackingServer Response Error", Log);
        UnityEngine.Object.Destroy(tracking.gameObject);
    }

    [Fact]
    public void LuaLoadsAPanelAndAPrefabGetsTheLoadedOneAndUnloadsThem()
    {
        string key = "prefab/ui/modulepanel/testpanel.unity3d", stored = ResURL.upgradeBundleUrl + "prefab/ui/modulepanel/testpanel_0.unity3d";
        Directory.CreateDirectory(Path.GetDirectoryName(stored));
        // The bundle is written as a zip whose comment holds the bundle key and whose single entry
        // holds the prefab as JSON.
        using (ZipArchive zip = ZipFile.Open(stored, ZipArchiveMode.Create))
        {
            zip.Comment = key;
            using (StreamWriter prefab = new StreamWriter(zip.CreateEntry("TestPanel.prefab.json").Open())) prefab.Write("{\"name\": \"TestPanel\"}");
        }
        // The upgrade table entry points the lower-case bundle path of
        // Prefab/UI/ModulePanel/TestPanel at the stored file.
        ResURL.upgradeMd5Dic[key] = new[] { key, "prefab/ui/modulepanel/testpanel_0.unity3d", "1" };
        try
        {
            Lua(@"LuaExtendLib.DownLoadPanel('TestPanel', function(o) panel = o end)
                LuaExtendLib.DownLoadResourcesForLua('Prefab/UI/Popup/Dialog', function(o) dialog = o end)");
            _net.RunUntil(() => true.Equals(Lua("return panel ~= nil and dialog ~= nil")[0]), "the panel and the dialog");
            object[] loaded = Lua("return panel.name, dialog.name, dialog, LuaExtendLib.DownLoadUnitForLua('Prefab/UI/Popup/Dialog')");
            Assert.Equal(new object[] { "TestPanel", "Dialog" }, loaded.Take(2));
            // DownLoadUnitForLua returns the same object already loaded for the dialog, and after
            // UnloadAsset it returns nil.
            Assert.Same(loaded[2], loaded[3]);

            Lua("LuaExtendLib.UnloadAsset('Prefab/UI/Popup/Dialog') LuaExtendLib.UnloadAsset('Prefab/UI/ModulePanel/TestPanel')");
            Assert.Equal(LoadState.Unload, ResourceManager.Instance.GetAssetLoadState(AssetType.UIPrefab, "Prefab/UI/ModulePanel/TestPanel"));
            Assert.Null(Lua("return LuaExtendLib.DownLoadUnitForLua('Prefab/UI/Popup/Dialog')")[0]);
        }
        finally
        {
            Lua("panel = nil dialog = nil");
            ResURL.upgradeMd5Dic.Remove(key);
            File.Delete(stored);
        }
    }

    [Fact]
    public void LuaFormatsWithATableAndTheKickQuitsWithoutAsking()
    {
        // Table entries fill the placeholders in order, and a nil table leaves the format
        // unchanged.
        Assert.Equal(new object[] { "Lv.3 hero", "{0}" }, Lua("return LuaExtendLib.StringFormat('Lv.{0} {1}', {3, 'hero'}), LuaExtendLib.StringFormat('{0}', nil)"));
        SetQuit(false);
        Lua("LuaExtendLib.ExitAppByKick()");
        Engine.RunFrame();
        Assert.True(Engine.QuitRequested);
        // ExitAppByKick requests the quit within one frame and opens no Dialog.
        Assert.DoesNotContain("Dialog(Clone)", Log);
    }
}
