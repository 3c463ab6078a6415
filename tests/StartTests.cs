using System;
using System.IO;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class StartTests
{
    [Fact]
    public void LauncherStartOpensTheUpdatePanelInItsLoadingState()
    {
        string assets = Path.Combine(TestSetup.App, "assets");
        File.WriteAllText(Path.Combine(assets, "version.txt"), "1.2.3\n");
        File.WriteAllText(Path.Combine(assets, "game.txt"), "IsOpenUpdate = 1\nUpdateWorkNoticeDownloadUrl = file:///no/notice\n");
        const string tip = "[screen] UpdateWorkPanel2(Clone)/LoadingBox/TxtSlider: 正在初始化游戏";
        StringWriter screen = new StringWriter();
        TextWriter stdout = Console.Out;
        Console.SetOut(screen);
        GameObject start = new GameObject("GameStart");
        try
        {
            start.AddComponent<GameStart>();
            for (int i = 0; i < 20 && !screen.ToString().Contains(tip); i++) Engine.RunFrame();
        }
        finally
        {
            Console.SetOut(stdout);
        }

        Assert.Contains(tip, screen.ToString());
        Assert.Equal("1.2.3", VersionManager.localVersion.ToString());
        Assert.Same(VersionManager.localVersion, VersionManager.curVersion);
        Assert.Equal(1, GameDefine.IsOpenUpdate);
        Assert.True(Engine.Find("UpdateWorkPanel2(Clone)/LoadingBox/Slider").activeInHierarchy);
        Assert.False(Engine.Find("UpdateWorkPanel2(Clone)/MsgBox").activeInHierarchy);

        UpdateWorkPanel2.Close();
        UnityEngine.Object.Destroy(start);
        Engine.RunFrame();
    }
}
