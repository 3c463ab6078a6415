/*
 * Checks how ResURL turns a bundle key or md5 name into a full path using its static local and
 * upgrade md5 tables, and how RemoveMd5 strips the md5 part from a name. The tables are statics
 * that every test shares, so the first test always clears them in finally.
 */
using System;
using Xunit;

public class ResURLTests
{
    [Fact]
    public void FullPathGoesToTheUpgradeFolderOnlyForAChangedOrNewBundle()
    {
        // ui has a different md5 name in each table, cfg has the same one in both, and new is only
        // in the upgrade table; only ui and new are expected to resolve into the upgrade folder.
        ResURL.localMd5Dic["ui.unity3d"] = new[] { "ui.unity3d", "ui_aaa.unity3d", "10" };
        ResURL.upgradeMd5Dic["ui.unity3d"] = new[] { "ui.unity3d", "ui_bbb.unity3d", "10" };
        ResURL.localMd5Dic["cfg.unity3d"] = new[] { "cfg.unity3d", "cfg_ccc.unity3d", "5" };
        ResURL.upgradeMd5Dic["cfg.unity3d"] = new[] { "cfg.unity3d", "cfg_ccc.unity3d", "5" };
        ResURL.upgradeMd5Dic["new.unity3d"] = new[] { "new.unity3d", "new_ddd.unity3d", "1" };
        try
        {
            Assert.Equal("file:///" + ResURL.upgradeBundleUrl + "ui_bbb.unity3d", ResURL.GetABFullPath("ui.unity3d", true, true));
            Assert.Equal(ResURL.upgradeBundleUrl + "new_ddd.unity3d", ResURL.GetABFullPath("new_ddd.unity3d"));
            Assert.Equal(ResURL.localBundleWwwUrl + "cfg_ccc.unity3d", ResURL.GetABFullPath("cfg.unity3d", true, true));
            Assert.Equal(ResURL.localBundleUrl + "cfg_ccc.unity3d", ResURL.GetABFullPath("cfg_ccc.unity3d"));
            Assert.StartsWith("jar:file://" + TestSetup.App + "!/assets/", ResURL.localBundleWwwUrl);
            Assert.Equal("", ResURL.GetMd5Path("missing.unity3d"));
            Assert.Equal("cfg_ccc.unity3d", ResURL.GetMd5Path("cfg.unity3d", ResURL.localMd5Dic));
        }
        finally
        {
            TestSetup.ClearLists();
        }
    }

    [Fact]
    public void RemoveMd5DropsTheLastUnderscorePart()
    {
        Assert.Equal("ui/panel.unity3d", ResURL.RemoveMd5("ui/panel_0a1b.unity3d"));
        // Only the part after the last underscore is dropped, so my_font keeps its own underscore;
        // a name with no underscore makes the call throw.
        Assert.Equal("my_font.unity3d", ResURL.RemoveMd5("my_font_0a1b.unity3d"));
        Assert.Throws<ArgumentOutOfRangeException>(() => ResURL.RemoveMd5("plain.unity3d"));
    }
}
