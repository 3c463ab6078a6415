/*
 * Starts the launcher and DriveWithLua inside the test engine, and the player as a separate
 * process, each over the app that TestSetup builds, and follows them through the log lines that
 * ConsoleLogTests collects. The in-process tests run frames until a line appears, check the
 * objects and statics left behind, and remove them in finally so later tests start without them.
 * The player test writes commands to the process's input and checks the order of its output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using com.game.uiBase;
using GameBase.UtilsExt;
using GameData;
using GameLoad;
using Lui;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>The launcher's start, the launcher's hand-over in the player, and DriveWithLua's chain on the app the build step packs.</summary>
public class StartTests : ConsoleLogTests
{
    [Fact]
    public void LauncherStartOpensTheUpdatePanelInItsLoadingState()
    {
        string assets = Path.Combine(TestSetup.App, "assets");
        // The version file ends in a newline, which the parsed version is expected to leave out.
        File.WriteAllText(Path.Combine(assets, "version.txt"), "1.2.3\n");
        File.WriteAllText(Path.Combine(assets, "game.txt"), "IsOpenUpdate = 1\nUpdateWorkNoticeDownloadUrl = file:///no/notice\n");
        const string tip = "[screen] UpdateWorkPanel2(Clone)/LoadingBox/TxtSlider: 正在初始化游戏";
        GameObject start = new GameObject("GameStart");
        start.AddComponent<GameStart>();
        for (int i = 0; i < 20 && !Log.Contains(tip); i++) Engine.RunFrame();

        Assert.Contains(tip, Log);
        Assert.Equal("1.2.3", VersionManager.localVersion.ToString());
        Assert.Same(VersionManager.localVersion, VersionManager.curVersion);
        Assert.Equal(1, GameDefine.IsOpenUpdate);
        Assert.True(Engine.Find("UpdateWorkPanel2(Clone)/LoadingBox/Slider").activeInHierarchy);
        Assert.False(Engine.Find("UpdateWorkPanel2(Clone)/MsgBox").activeInHierarchy);

        UpdateWorkPanel2.Close();
        UnityEngine.Object.Destroy(start);
        Engine.RunFrame();
    }

    [Fact]
    public void DriveWithLuaJoinsEveryPartUpToTheLoginPanelAndPassesTheBackKeyTouchesAndQuitOn()
    {
        TestSetup.BuildGame();
        // Logging is switched on before DriveWithLua starts, and the start is expected to carry it
        // into Debugger.useLog and GameLogManager, as checked below.
        GameDefine.IsOpenLog = true;
        GameObject game = new GameObject("DriveWithLua");
        try
        {
            game.AddComponent<DriveWithLua>();
            RunUntil("[lua] C2L_WINDOW_EVENT_SHOW_WINDOW 10001");
            Assert.Null(Engine.Find("UpdateWorkPanel2(Clone)"));
            Assert.Equal("MainFont", LRichText.DefaultFont.name);
            Assert.NotNull(LRichText.SetSpriteAction);
            Assert.Equal("UGUIRootCanvas", ViewTree.UGUIRootCanvas.name);
            Assert.Same(game.transform, NetAppLayer.Instance.transform.parent);
            Assert.Same(NetAppLayer.Instance.gameObject, CrossServerManager.Instance.gameObject);
            Assert.All(new[] { typeof(NativeFunctionTool), typeof(GlobalTimer), typeof(CTimerManager), typeof(PhoneInfo), typeof(LoginControl), typeof(ServerListLoader), typeof(ConfigImporter) },
                part => Assert.NotNull(game.GetComponent(part)));
            Assert.NotNull(PluginToolCallBack.GetInstance().GetComponent<SDKCallBack>());
            Assert.True(Util.EnableProto && Debugger.useLog && GameLogManager.Instance.IsEnableLog);

            Engine.PressKey(KeyCode.Escape);
            // Escape is expected to raise an alert; pressing its cancel button lets the game go on
            // to the touch and quit checks.
            Engine.Click(AlertTests.WaitForAlert("是否退出游戏？", _log) + "/BtnCancel");
            Engine.Touch();
            RunUntil("[lua] C2L_TOUCH_EVENT");
            game.SendMessage("OnApplicationQuit");
            Assert.Contains("[lua] C2L_APPLICATION_QUIT", Log);
        }
        finally
        {
            // The parts go; DriveWithLua stays, still, with LuaScrManager's main state that other tests use.
            foreach (Component part in game.GetComponentsInChildren<Component>(true))
            {
                // A Transform cannot be destroyed on its own, so it is kept along with
                // DriveWithLua.
                if (!(part is Transform || part is DriveWithLua)) UnityEngine.Object.Destroy(part);
            }
            game.GetComponent<DriveWithLua>().enabled = false;
            ResourceManager.Instance.UnloadAsset(AssetType.FontSystem, ResourceManager.Instance.GetAssetName(AssetType.FontSystem, "MainFont"));
            // Destroy takes effect only at the end of a frame, so one frame runs before the lists
            // are cleared.
            Engine.RunFrame();
            TestSetup.ClearLists();
        }
    }

    [Fact]
    public void ThePlayerLoadsTheGamesDllsFromTheirBundlesAndHandsOverToDriveWithLua()
    {
        // The app's version is the server's, so check.txt turns the resource check off.
        TestSetup.BuildGame(new Uri(NetTests.Web.Urls.First()).Port);
        string tests = AppContext.BaseDirectory, repo = Path.GetFullPath(Path.Combine(tests, "../../../.."));
        // The player's build folder mirrors the tests' own output path under stubs/Player, so both
        // use the same configuration and framework folders.
        string player = Path.Combine(repo, "stubs", "Player", Path.GetRelativePath(Path.Combine(repo, "tests"), tests));
        // None of the game's DLLs may sit beside the player, so the run shows they are loaded from
        // the app's bundles.
        Assert.DoesNotContain(ResURL.DllList.Append(ResURL.MAIN_DLL_NAME), dll => File.Exists(Path.Combine(player, dll + ".dll")));

        ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
        foreach (string arg in new[] { Path.Combine(player, "Player.dll"), TestSetup.App, Path.Combine(TestSetup.Root, "player"), "900" }) start.ArgumentList.Add(arg);
        StringBuilder output = new StringBuilder();
        // OutputDataReceived fires on another thread, so every append to and read of the output
        // holds its lock.
        Func<string> text = () => { lock (output) return output.ToString(); };
        using (Process process = Process.Start(start))
        {
            process.OutputDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            for (DateTime end = DateTime.Now.AddSeconds(30); !text().Contains("[lua] C2L_WINDOW_EVENT_SHOW_WINDOW 10001") && DateTime.Now < end; ) Thread.Sleep(50);
            process.StandardInput.WriteLine("lua error('oops')");
            process.StandardInput.WriteLine("lua return type(EnableLuaLog)");
            // A Lua error, a Lua query and quit are written to the player's input; the error is
            // expected to be reported and the player to keep running until quit.
            process.StandardInput.WriteLine("quit");
            Assert.True(process.WaitForExit(30000), text());
        }
        // Each step must appear, and their first positions must rise in this order; the newline
        // before DriveWithLua anchors that step to the start of a line.
        string[] steps = { "Dec:GameData", "Dec:GameEvent", "Dec:GameCore", "Assembly-CSharp_", "Dec:Assembly-CSharp", "\nDriveWithLua",
            "[lua] C2L_WINDOW_EVENT_SHOW_WINDOW 10001", "[player] player:1: oops", "[player] lua: function", "[lua] C2L_APPLICATION_QUIT" };
        int[] at = steps.Select(step => text().IndexOf(step)).ToArray();
        Assert.True(!at.Contains(-1) && at.SequenceEqual(at.Order()), text());
    }
}
