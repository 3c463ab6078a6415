/*
 * Runs the GameStart launcher end to end against a local HTTP server, after AppBuilder has written
 * an app at one version and the server content at another. Each test waits on RunUntil for log
 * lines of the form "panel path: text" showing what the update panel displays. The constructor
 * writes the source and changed files and clears the upgrade folder. Dispose restores the network,
 * closes the panel, destroys the launcher and clears the GameDefine URLs and lists, so no global
 * state carries over between tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using GameUpdate;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>
/// The launcher from GameStart on the app that the build step writes into the test run's app folder, against the
/// update server stand-in on a free port. Sources: Config/a.txt and b.txt; the remote changes Config/a.txt and adds c.txt.
/// </summary>
public class UpdateTests : ConsoleLogTests
{
    /// <summary>
    /// Each path is prefixed by the cloned panel's name and ends with ": text", matching how a
    /// shown label appears in the log.
    /// </summary>
    const string Panel = "UpdateWorkPanel2(Clone)/", Confirm = Panel + "MsgBox/BtnConfirm", EnterShown = Panel + "NoticeView/BtnSure/TxtSure: 进入游戏";
    /// <summary>
    /// The prompt reports 0.0MB because the changed files are only a few bytes.
    /// </summary>
    const string ResReady = Panel + "MsgBox/TxtContent: <color=#2C2217>游戏需加载<color=red>0.0MB</color>的资源档";
    static readonly string Remote = Path.Combine(TestSetup.Root, "remote");
    static readonly WebApplication Server = NetTests.Web;

    GameObject _start;

    public UpdateTests()
    {
        Write("source/Config/a.txt", "a");
        Write("source/b.txt", "b");
        Write("changed/Config/a.txt", "a2");
        Write("changed/c.txt", "c");
        // Every test starts with nothing downloaded.
        if (Directory.Exists(ResURL.upgradeResUrl)) Directory.Delete(ResURL.upgradeResUrl, true);
    }

    public override void Dispose()
    {
        base.Dispose();
        Engine.SetNetwork(NetworkReachability.ReachableViaLocalAreaNetwork);
        UpdateWorkPanel2.Close();
        UnityEngine.Object.Destroy(_start);
        Engine.RunFrame();
        GameDefine.UpdateResUrl = GameDefine.UpdateWorkNoticeDownloadUrl = null;
        TestSetup.ClearLists();
    }

    static void Write(string path, string text)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(TestSetup.Root, path)));
        File.WriteAllText(Path.Combine(TestSetup.Root, path), text);
    }

    static void Build(string local, string remote)
    {
        // The port comes from the running server's first URL, so the built app and its check and
        // notice URLs reach this server.
        int port = new Uri(Server.Urls.First()).Port;
        AppBuilder.Build(TestSetup.Root, local, remote, port, 0, Path.Combine(TestSetup.Root, "source"), Path.Combine(TestSetup.Root, "changed"));
    }

    /// <summary>A fresh start of the app, as a new process would begin it.</summary>
    void Launch()
    {
        // Tearing down the previous start and clearing the lists and log before creating GameStart
        // makes later log assertions see only this run.
        UpdateWorkPanel2.Close();
        UnityEngine.Object.Destroy(_start);
        Engine.RunFrame();
        TestSetup.ClearLists();
        _log.GetStringBuilder().Clear();
        _start = new GameObject("GameStart");
        _start.AddComponent<GameStart>();
    }

    void UpdateToEnter()
    {
        Launch();
        RunUntil(ResReady);
        Assert.True(Engine.Click(Confirm));
        RunUntil(EnterShown);
    }

    static string[] Keys(string folder)
    {
        // Only files with '_' in their names (the MD5-suffixed bundles) are kept; the hash is
        // stripped and keys are sorted ordinally for stable comparison.
        return Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Select(f => Path.GetRelativePath(folder, f))
            .Where(f => f.Contains('_')).Select(ResURL.RemoveMd5).OrderBy(k => k, StringComparer.Ordinal).ToArray();
    }

    [Fact]
    public void BuildStepWritesTheAppAndEveryFileOfTheRemoteVersionForTheServer()
    {
        Build("1.0.0", "1.0.1");
        string bundles = Path.Combine(TestSetup.App, "assets", "assetbundles");
        // Each filelist line is tab-separated into name, hashed file name and byte size, as
        // checked below.
        string[][] lines = File.ReadAllLines(Path.Combine(bundles, "filelist.txt")).Select(l => l.Split('\t')).ToArray();
        Assert.Equal(new[] { "Assembly-CSharp.unity3d", "GameCore.unity3d", "GameData.unity3d", "GameEvent.unity3d", "ajmdata", "assetbundles", "b.unity3d", "config/a.unity3d" },
            lines.Select(l => ResURL.RemoveMd5(l[1])));
        Assert.Equal(File.ReadAllBytes(typeof(LuaBinder).Assembly.Location), File.ReadAllBytes(Path.Combine(bundles, lines[0][1])));
        foreach (string[] line in lines)
        {
            byte[] data = File.ReadAllBytes(Path.Combine(bundles, line[1]));
            Assert.Equal(new[] { line[0], data.Length.ToString() }, new[] { ResURL.RemoveMd5(line[1]), line[2] });
            // Each hashed name carries the lowercase hex MD5 of its bytes after an underscore.
            Assert.Contains("_" + Convert.ToHexStringLower(MD5.HashData(data)), line[1]);
        }
        Assert.Equal(File.ReadAllText(Path.Combine(bundles, "filelist.txt")), File.ReadAllText(Path.Combine(bundles, "initfilelist.txt")));
        // In the sorted order asserted above, lines[5] is the assetbundles manifest and lines[7]
        // is config/a, whose hashed name the manifest must list.
        Assert.Contains(lines[7][1], new WWW("jar:file://" + Path.Combine(bundles, lines[5][1]) + "!/AssetBundleManifest.json").text);
        Assert.Equal("a", new WWW("jar:file://" + Path.Combine(bundles, lines[7][1]) + "!/a.txt").text);

        string served = Path.Combine(Remote, "1.0.1", "assetbundles");
        // The server folder holds exactly the files named by its filelist, plus the filelist
        // itself.
        Assert.Equal(File.ReadAllLines(Path.Combine(served, "filelist.txt")).Select(l => l.Split('\t')[1]).Append("filelist.txt").Order(StringComparer.Ordinal),
            Directory.GetFiles(served, "*", SearchOption.AllDirectories).Select(f => Path.GetRelativePath(served, f)).Order(StringComparer.Ordinal));
        Assert.Equal("1.0.1", new WWW("jar:file://" + Path.Combine(Remote, "GameClient.apk") + "!/assets/version.txt").text);
    }

    [Fact]
    public void CheckFileOverridesTheSettingsOnlyForTheVersionItNames()
    {
        Build("1.0.0", "1.0.1");
        GameDefine.UpdateResUrl = "http://127.0.0.1:" + new Uri(Server.Urls.First()).Port + "/";
        foreach (string version in new[] { "1.0.0", "1.0.1" })
        {
            GameDefine.IsOpenUpdate = 1;
            VersionManager.localVersion = GameVersion.Create(version);
            bool finished = false;
            _start = new GameObject("Check");
            _start.AddComponent<CheckDefineInitializer>().OnFinish = () => finished = true;
            RunUntil(() => finished, "check.txt");
            UnityEngine.Object.Destroy(_start);
            // The check file turns updating off only when the local version is 1.0.1.
            Assert.Equal(version == "1.0.1" ? 0 : 1, GameDefine.IsOpenUpdate);
        }
    }

    [Fact]
    public void ResourceUpdateDownloadsTheChangedBundlesThenEnters()
    {
        Build("1.0.0", "1.0.1");
        UpdateToEnter();
        Assert.Equal("1.0.1|0", File.ReadAllText(ResURL.upgradeVersionFileUrl));
        Assert.Equal(File.ReadAllText(Path.Combine(Remote, "1.0.1", "assetbundles", "filelist.txt")), File.ReadAllText(ResURL.upgradeMD5FileUrl));
        // Only the new and changed bundles and the manifest are downloaded; the unchanged b bundle
        // is not.
        Assert.Equal(new[] { "assetbundles", "c.unity3d", "config/a.unity3d" }, Keys(ResURL.upgradeBundleUrl));
        Assert.True(File.Exists(ResURL.upgradeBundleUrl + "ajmdata"));
    }

    [Fact]
    public void SecondRunFindsNothingToUpdateResolvesChangedBundlesToUpgradeAndEntersTheDllLoader()
    {
        Build("1.0.0", "1.0.1");
        UpdateToEnter();
        Launch();
        RunUntil(EnterShown);
        // On the second run nothing is downloaded, so the resource prompt never appears.
        Assert.DoesNotContain("游戏需加载", Log);

        // A changed bundle resolves to its downloaded file, while an unchanged one resolves to the
        // app's local copy.
        string changed = ResURL.GetABFullPath("config/a.unity3d", true, true), same = ResURL.GetABFullPath("b.unity3d", true, true);
        Assert.Equal("file:///" + ResURL.upgradeBundleUrl + ResURL.upgradeMd5Dic["config/a.unity3d"][1], changed);
        Assert.Equal(ResURL.localBundleWwwUrl + ResURL.localMd5Dic["b.unity3d"][1], same);
        Assert.Null(new WWW(changed).error);
        Assert.Null(new WWW(same).error);

        Assert.True(Engine.Click(Panel + "NoticeView/BtnSure"));
        Assert.NotNull(_start.GetComponent<DllLoader>());
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void MissingOrAlteredBundleOnTheServerShowsTheExceptionStateWithItsTip(bool altered)
    {
        Build("1.0.0", "1.0.1");
        string bundle = Directory.GetFiles(Path.Combine(Remote, "1.0.1", "assetbundles"), "c_*")[0];
        if (altered) File.WriteAllText(bundle, "altered");
        else File.Delete(bundle);
        Launch();
        RunUntil(ResReady);
        Engine.Click(Confirm);
        RunUntil(Panel + "LoadingBox/TxtSlider: <color=#ff0000>无法下载资源，请检查网络设置</color>");
        RunUntil(Panel + "NoticeView/BtnSure/TxtSure: 退出");
        // A failed download writes no version file and leaves no partial c bundle behind.
        Assert.False(File.Exists(ResURL.upgradeVersionFileUrl));
        Assert.Empty(Directory.GetFiles(ResURL.upgradeBundleUrl, "c_*"));
    }

    [Fact]
    public void AMissingDllBundleShowsTheExceptionStateInsteadOfLoadingIt()
    {
        Build("1.0.0", "1.0.1");
        UpdateToEnter();
        // The GameData bundle is deleted after the update but before entering, so the loader fails
        // and the GameEvent log line must never appear.
        File.Delete(Directory.GetFiles(Path.Combine(TestSetup.App, "assets", "assetbundles"), "GameData_*")[0]);
        Assert.True(Engine.Click(Panel + "NoticeView/BtnSure"));
        RunUntil(Panel + "LoadingBox/TxtSlider: <color=#ff0000>加载文件失败</color>");
        RunUntil(Panel + "NoticeView/BtnSure/TxtSure: 退出");
        Assert.DoesNotContain("Dec:GameEvent", Log);
    }

    [Fact]
    public void ApkUpdateOpensTheDownloadWhereItWasSavedAndTheNextStartDeletesIt()
    {
        // A remote 1.1.0 against a local 1.0.0 leads to the apk prompt rather than the resource
        // prompt.
        Build("1.0.0", "1.1.0");
        Launch();
        RunUntil(Panel + "MsgBox/TxtContent: <color=#2C2217>升级apk，是否下载？</color>");
        Engine.Click(Confirm);
        string apk = ResURL.upgradeBundleUrl + "GameClient.apk";
        RunUntil("[app] OpenURL " + apk);
        Assert.Equal(File.ReadAllBytes(Path.Combine(Remote, "GameClient.apk")), File.ReadAllBytes(apk));
        // The saved path under DEL_DOWNED_APK_KEY is what lets the next start find and delete the
        // apk.
        Assert.Equal(apk, PlayerPrefs.GetString("DEL_DOWNED_APK_KEY"));

        Launch();
        RunUntil(Panel + "MsgBox/TxtContent: <color=#2C2217>升级apk");
        Assert.False(File.Exists(apk));
    }

    [Fact]
    public void NoticesNewerThanTheCurrentVersionAreListedFirstSelectedAndSelectedByClick()
    {
        Build("1.0.0", "1.0.1");
        // Only N1 and N2 are newer than the local 1.0.0, so "Old" is left out.
        File.WriteAllText(Path.Combine(Remote, "notice.txt"), "[{\"name\":\"N1\",\"content\":\"one\",\"apk_vsn\":\"1.0.1\"},"
            + "{\"name\":\"Old\",\"content\":\"old\",\"apk_vsn\":\"1.0.0\"},{\"name\":\"N2\",\"content\":\"two\",\"apk_vsn\":\"2.0.0\"}]");
        Launch();
        RunUntil(ResReady);
        Assert.Contains("/notice.txt?channel=", Log);
        List<NoticeInfoItem> items = (List<NoticeInfoItem>)typeof(UpdateWorkPanel2).GetField("list", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(UpdateWorkPanel2.Instance);
        Assert.Equal(new[] { "N1", "N2" }, items.Select(i => i.txtTitle.text));
        Assert.Contains(Panel + "NoticeView/Content/NoticeItem(Clone)/ImgContent/TxtContent: one", Log);
        // The first item starts selected at height 188 while the others stay at 50; clicking the
        // second one swaps them.
        Assert.Equal(new[] { 188f, 50f }, items.Select(i => i.layoutElement.preferredHeight));

        // Both items share the name NoticeItem(Clone), so renaming one gives it a unique click
        // path.
        items[1].itemGo.name = "Second";
        Assert.True(Engine.Click(Panel + "NoticeView/Content/Second/BtnBg"));
        Assert.Equal(new[] { 50f, 188f }, items.Select(i => i.layoutElement.preferredHeight));
    }

    [Fact]
    public void WithoutNetworkTheWifiBoxShowsAndTheUpdateStartsOnceItIsBack()
    {
        Build("1.0.0", "1.0.1");
        Engine.SetNetwork(NetworkReachability.NotReachable);
        Launch();
        RunUntil(Panel + "MsgBox/TxtContent: <color=red>当前网络不可用，请检查是否连接了可用的WIFI或移动网络</color>");
        for (int i = 0; i < 10; i++) Engine.RunFrame();
        // Ten frames without a network must not fetch the remote version.
        Assert.DoesNotContain("remoteVersion", Log);
        Engine.SetNetwork(NetworkReachability.ReachableViaCarrierDataNetwork);
        // Once the network returns, the update starts without a relaunch.
        RunUntil(ResReady);
    }
}
