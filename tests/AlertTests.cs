/*
 * Drives the game's alert dialog end to end. Each test builds the game and makes sure a UI root
 * exists, then opens an alert through LuaExtendLib or Alert and waits for the alert's message to
 * appear as a [screen] line in the shared console log. It then clicks buttons and checks the
 * callbacks, the labels, and the prefab's reference count and load state. The constructor and
 * Dispose bracket every test with TestSetup.BuildGame and TestSetup.ClearLists. InitUIRoot is
 * static and returns early once a root it named is in place, so one root serves every test in the
 * run.
 */
using System;
using System.IO;
using com.game.uiBase;
using GameLoad;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>Alerts loaded from the Dialog bundle of the app that the build step packs, on the UI root as the game makes it.</summary>
public class AlertTests : ConsoleLogTests
{
    public AlertTests()
    {
        // Building comes first because InitUIRoot loads the root prefab through ResourceManager
        // from the built app.
        TestSetup.BuildGame();
        InitUIRoot(_log);
    }

    public override void Dispose()
    {
        base.Dispose();
        TestSetup.ClearLists();
    }

    /// <summary>The UI root from its bundle, as DriveWithLua loads it, once for the test run.</summary>
    internal static void InitUIRoot(StringWriter log)
    {
        // Only a root that InitUIRoot itself renamed passes this check, because the name is set
        // after instantiation.
        if (ViewTree.UGUIRootCanvas != null && ViewTree.UGUIRootCanvas.name == "UGUIRootCanvas") return;
        GameObject root = null;
        // The load may call back only after frames run, so root stays null until RunUntil has
        // pumped enough of them; the callback instantiates a copy rather than keeping the prefab.
        ResourceManager.Instance.LoadAsset<GameObject>(AssetType.UIPrefab, "Prefab/UI/Panel/UGUIRootCanvas", o => root = UnityEngine.Object.Instantiate(o));
        TestSetup.RunUntil(() => root != null, "the UI root", log);
        // Instantiate names the copy with a (Clone) suffix, and renaming it back is what lets the
        // early return above recognise it on the next call.
        root.name = "UGUIRootCanvas";
        ViewTree.Init(root);
    }

    /// <summary>The path of the alert shown under the system alert canvas, once its [screen] lines are out.</summary>
    internal static string WaitForAlert(string message, StringWriter log)
    {
        // Every alert is expected as a direct child named Dialog(Clone) of the system alert
        // canvas, so tests reuse one returned path for later alerts.
        string dialog = Engine.PathOf(ViewTree.SysAlertCanvas) + "/Dialog(Clone)";
        // Matching the whole TxtMsg line, not just the message text, ties the wait to this
        // dialog's message label.
        TestSetup.RunUntil(() => TestSetup.Read(log).Contains("[screen] " + dialog + "/TxtMsg: " + message), message, log);
        return dialog;
    }

    static AssetType Prefab { get { return AssetType.UIPrefab; } }

    [Fact]
    public void ExitAppShowsTheDefaultLabelsAndOkQuitsDestroysTheAlertAndUnloadsItsBundle()
    {
        LuaExtendLib.ExitApp();
        string dialog = WaitForAlert("是否退出游戏？", _log);
        Assert.Contains("[screen] " + dialog + "/BtnOk/TxtOk: 确定", Log);
        Assert.Contains("[screen] " + dialog + "/BtnCancel/TxtCancel: 取消", Log);
        // The shown alert holds exactly one reference, so the click below must bring the prefab
        // back to Unload.
        Assert.Equal(1, ResourceManager.Instance.GetAssetReferencedCount(Prefab, Alert.PrefabPath));

        Assert.True(Engine.Click(dialog + "/BtnOk"));
        // The frame lets the destroy take effect before Find and the load state are checked.
        Engine.RunFrame();
        Assert.True(Engine.QuitRequested);
        Assert.Null(Engine.Find(dialog));
        Assert.Equal(LoadState.Unload, ResourceManager.Instance.GetAssetLoadState(Prefab, Alert.PrefabPath));
    }

    [Fact]
    public void EachButtonRunsOnlyItsOwnCallbackWithItsParamAndLabelsCanBeGiven()
    {
        object ok = null, cancel = null;
        Alert.Show("two", p => ok = p, p => cancel = p, "okParam", "cancelParam", "Yes", "No");
        string dialog = WaitForAlert("two", _log);
        Assert.Contains("[screen] " + dialog + "/BtnCancel/TxtCancel: No", Log);
        Engine.Click(dialog + "/BtnCancel");
        Engine.RunFrame();
        // Only the cancel callback ran, and it received cancelParam while ok stayed null.
        Assert.Equal(new object[] { null, "cancelParam" }, new[] { ok, cancel });
        Assert.Null(Engine.Find(dialog));
        Assert.Equal(LoadState.Unload, ResourceManager.Instance.GetAssetLoadState(Prefab, Alert.PrefabPath));

        // No OK param is given, so the OK callback receives null, and "ok " + null gives "ok ".
        Alert.Show("three", p => ok = "ok " + p, null);
        WaitForAlert("three", _log);
        // No frame is run before the check, because the OK callback runs on the click itself.
        Engine.Click(dialog + "/BtnOk");
        Assert.Equal("ok ", ok);
    }

    [Fact]
    public void SingleButtonAlertsHideCancelAndKeepTheirParentOrTheSystemAlertCanvas()
    {
        object ok = null;
        // The OK callback receives 7, which comes back boxed as an int in the check below.
        Alert.ShowSingleBtn("single", p => ok = p, null, 7);
        string dialog = WaitForAlert("single", _log);
        Assert.Contains("[screen] " + dialog + "/BtnOk/TxtOk: 确定", Log);
        // A single-button alert keeps BtnCancel in its hierarchy but deactivates it.
        Assert.False(Engine.Find(dialog + "/BtnCancel").activeSelf);
        Assert.Same(ViewTree.SysAlertCanvas, Engine.Find(dialog).transform.parent.gameObject);
        Engine.Click(dialog + "/BtnOk");
        Engine.RunFrame();
        Assert.Equal(7, ok);

        Alert.ShowSysAlertSingle("system", p => ok = "sys", "Retry");
        WaitForAlert("system", _log);
        Assert.Contains("[screen] " + dialog + "/BtnOk/TxtOk: Retry", Log);
        // Neither single-button alert shows its cancel button, so no TxtCancel line appears
        // anywhere in the log.
        Assert.DoesNotContain(dialog + "/BtnCancel/TxtCancel", Log);
        Engine.Click(dialog + "/BtnOk");
        Assert.Equal("sys", ok);
    }
}
