/*
 * Exercises the asset loader on the packed app. The constructor builds the game and, once per run,
 * loads the config tables through a ConfigImporter, waiting on a static flag so later test
 * instances skip the import. Tests load assets by type and path through ResourceManager.Instance
 * and pump frames with RunUntil until the callbacks fire. They then check reference counts and
 * load states as loads and unloads pair up, including bundle dependencies, missing or undownloaded
 * bundles, and name rules. SpriteManager, TextureManager, WordFilter, Lang and ConfigHelper are
 * tested on the same loaded bundles and tables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GameData;
using GameLoad;
using LuaInterface;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The loader, sprites, textures and configs on the app that the build step packs from the game's own source assets
/// into the test run's app folder, with the checksum lists read as the launcher reads them.
/// </summary>
public class AssetTests : ConsoleLogTests
{
    /// <summary>
    /// These three assets are shared across tests; loading Dialog also loads and references the
    /// font, so the font's count and state move with the dialog's.
    /// </summary>
    const string Dialog = "Prefab/UI/Popup/Dialog", Font = "Font/SysFont/MainFont", Texture = "UI/RenderTexture";
    /// <summary>
    /// The field is static because xUnit constructs the class anew for every test, and the import
    /// must happen only once per run.
    /// </summary>
    static bool s_configsLoaded;

    static ResourceManager Loader { get { return ResourceManager.Instance; } }

    public AssetTests()
    {
        TestSetup.BuildGame();
        if (s_configsLoaded) return;
        ConfigImporter.platform = "Android";
        ConfigImporter importer = new GameObject("Configs").AddComponent<ConfigImporter>();
        // The importer resolves bundle paths through the same ResURL.GetABFullPath that the loader
        // uses.
        importer.GetAbFullPath = ResURL.GetABFullPath;
        // The handler only flips the static flag, and RunUntil pumps frames until the import
        // reports completion.
        importer.SetCompleteHandler(() => s_configsLoaded = true);
        RunUntil(() => s_configsLoaded, "configs");
    }

    public override void Dispose()
    {
        base.Dispose();
        TestSetup.ClearLists();
    }

    /// <summary>
    /// Keeps bundle names in start order with the directory and the part ResURL.RemoveMd5 removes
    /// dropped, so the list compares against plain names such as dialog.unity3d.
    /// </summary>
    sealed class Recorder : IDownloadNotify
    {
        public readonly List<string> started = new List<string>();
        public void OnStartLoading(string path) { started.Add(ResURL.RemoveMd5(Path.GetFileName(path))); }
        public void OnEndLoading(string path, bool success, string info) { }
    }

    [Fact]
    public void PrefabLoadsAfterItsDependenciesInstantiatesWithTheirAssetsAndUnloadsWithThem()
    {
        Recorder recorder = new Recorder();
        AssetManager manager = Loader.GetAssetManager();
        // The previous handler is kept and put back after the load, so later tests get the
        // loader's usual notifications.
        IDownloadNotify notify = manager._downLoadHandler;
        manager._downLoadHandler = recorder;
        GameObject dialog = null;
        Loader.LoadAsset<GameObject>(AssetType.UIPrefab, Dialog, prefab => dialog = UnityEngine.Object.Instantiate(prefab));
        // Right after the call nothing is loaded yet, so the state is Standby until frames run.
        Assert.Equal(LoadState.Standby, Loader.GetAssetLoadState(AssetType.UIPrefab, Dialog));
        RunUntil(() => dialog != null, "the dialog");
        manager._downLoadHandler = notify;

        // Dependencies start first: common and the font bundle come before the dialog's own
        // bundle.
        Assert.Equal(new[] { "common.unity3d", "mainfont.unity3d", "dialog.unity3d" }, recorder.started);
        // Once the load has finished, progress reads exactly 1.
        Assert.Equal(1f, Loader.GetLoadingAssetProgress(AssetType.UIPrefab, Dialog));
        Text message = dialog.transform.Find("TxtMsg").GetComponent<Text>();
        Assert.Equal("MainFont", message.font.name);
        Assert.Equal(new Vector2(128, 96), dialog.transform.Find("Bg").GetComponent<Image>().sprite.rect.size);
        Assert.Equal(1, Loader.GetAssetReferencedCount(AssetType.FontSystem, Font));
        Assert.Same(message.font, Loader.GetLoadedAsset<UnityEngine.Font>(AssetType.FontSystem, Font));

        // One unload of the prefab also releases the font, whose only reference came from the
        // dialog; the font object then compares equal to null, as destroyed Unity objects do.
        Loader.UnloadAsset(AssetType.UIPrefab, Dialog);
        Assert.Equal(LoadState.Unload, Loader.GetAssetLoadState(AssetType.UIPrefab, Dialog));
        Assert.Equal(LoadState.Unload, Loader.GetAssetLoadState(AssetType.FontSystem, Font));
        Assert.True(message.font == null);
        UnityEngine.Object.Destroy(dialog);

        // An unload of an asset that holds no reference releases none of its dependencies.
        UnityEngine.Font font = null;
        Loader.LoadAsset<UnityEngine.Font>(AssetType.FontSystem, Font, f => font = f);
        RunUntil(() => font != null, "the font");
        Loader.UnloadAsset(AssetType.UIPrefab, Dialog);
        Assert.Equal(LoadState.Loaded, Loader.GetAssetLoadState(AssetType.FontSystem, Font));
        // This releases the test's own direct load of the font, so no reference carries over into
        // other tests.
        Loader.UnloadAsset(AssetType.FontSystem, Font);
    }

    [Fact]
    public void ABundleStaysUntilItsLastLoadIsUnloadedAndOneUnloadedWhileWaitingNeverLoads()
    {
        int called = 0;
        // Two loads of one texture share one bundle and count two references, and both callbacks
        // fire.
        Loader.LoadAsset<UnityEngine.Texture>(AssetType.UITexture, Texture, t => called++);
        Loader.LoadAsset<UnityEngine.Texture>(AssetType.UITexture, Texture, t => called++);
        RunUntil(() => called == 2, "two callbacks");
        UnityEngine.Texture texture = Loader.GetLoadedAsset<UnityEngine.Texture>(AssetType.UITexture, Texture);
        Assert.Equal(2, Loader.GetAssetReferencedCount(AssetType.UITexture, Texture));
        // The first unload only drops the count from 2 to 1, so the state stays Loaded.
        Loader.UnloadAsset(AssetType.UITexture, Texture);
        Assert.Equal(LoadState.Loaded, Loader.GetAssetLoadState(AssetType.UITexture, Texture));
        Loader.UnloadAsset(AssetType.UITexture, Texture);
        Assert.Equal(LoadState.Unload, Loader.GetAssetLoadState(AssetType.UITexture, Texture));
        // Unity's overloaded equality reports the unloaded texture as null even though the C#
        // reference still exists.
        Assert.True(texture == null);

        // loaded starts as the destroyed texture rather than null, so the xUnit reference check
        // below passes only if the callback itself passes null.
        UnityEngine.Object loaded = texture;
        Loader.LoadAsset<UnityEngine.Texture>(AssetType.UITexture, Texture, t => { loaded = t; called++; });
        // Unloading before any frame runs cancels the waiting load: the callback still fires, but
        // with null, and the asset never becomes Loaded.
        Loader.UnloadAsset(AssetType.UITexture, Texture);
        RunUntil(() => called == 3, "the callback");
        Assert.Null(loaded);
        Assert.Equal(LoadState.Unload, Loader.GetAssetLoadState(AssetType.UITexture, Texture));
    }

    [Fact]
    public void AnUnknownAssetIsLoggedAndOneListedButNotDownloadedCallsBackWithNothing()
    {
        // A path absent from the checksum lists throws at the call and logs the lowercased bundle
        // name with the .unity3d suffix.
        Assert.Throws<ArgumentOutOfRangeException>(() => Loader.LoadAsset<GameObject>(AssetType.UIPrefab, "Prefab/UI/Nope", null));
        Assert.Contains("[error] Asset Missing：prefab/ui/nope.unity3d", Log);

        // Listing the bundle in upgradeMd5Dic makes it known, and the loader then looks for the
        // entry's second name under ResURL.upgradeBundleUrl; no file is there, so the load fails.
        ResURL.upgradeMd5Dic["prefab/ui/later.unity3d"] = new[] { "prefab/ui/later.unity3d", "prefab/ui/later_0.unity3d", "1" };
        bool called = false;
        UnityEngine.Object loaded = null;
        Loader.LoadAsset<GameObject>(AssetType.UIPrefab, "Prefab/UI/Later", o => { loaded = o; called = true; });
        RunUntil(() => called, "the callback");
        // A failed load still calls back, with null, and leaves the state at Unload.
        Assert.Null(loaded);
        Assert.Contains("[error] Asset load failed: " + ResURL.upgradeBundleUrl + "prefab/ui/later_0.unity3d", Log);
        Assert.Equal(LoadState.Unload, Loader.GetAssetLoadState(AssetType.UIPrefab, "Prefab/UI/Later"));
    }

    [Fact]
    public void AssetNamesFollowTheRulesOfTheirType()
    {
        // Sprites and system fonts take a bare name and gain their folder prefix.
        Assert.Equal("UI/Sprites/Common", Loader.GetAssetName(AssetType.UISprite, "Common"));
        Assert.Equal("Font/SysFont/MainFont", Loader.GetAssetName(AssetType.FontSystem, "MainFont"));
        // ModelSkin and ModelMat prefix s_ or m_ to an id given as int or string, while a UIPrefab
        // path is kept whole.
        Assert.Equal("Prefab/Model/Skin/s_12", Loader.GetAssetName(AssetType.ModelSkin, 12));
        Assert.Equal("Prefab/Model/Material/m_12", Loader.GetAssetName(AssetType.ModelMat, "12"));
        Assert.Equal(Dialog, Loader.GetAssetName(AssetType.UIPrefab, Dialog));
        // The method is non-public, so reflection reaches it; for both the manifest and the prefab
        // it returns the second element of the bundle's localMd5Dic entry.
        MethodInfo withExtension = typeof(ResourceManager).GetMethod("GetAssetNameWithExtension", BindingFlags.NonPublic | BindingFlags.Instance);
        Assert.Equal(ResURL.localMd5Dic["assetbundles"][1], withExtension.Invoke(Loader, new object[] { AssetType.Manifest, "assetbundles" }));
        Assert.Equal(ResURL.localMd5Dic["prefab/ui/popup/dialog.unity3d"][1], withExtension.Invoke(Loader, new object[] { AssetType.UIPrefab, Dialog }));
    }

    [Fact]
    public void TheLoaderFindsFilesInTheAppByItsListAndInTheUpgradeFolder()
    {
        AssetManager manager = Loader.GetAssetManager();
        // The in-app name comes from the local checksum list, while ui/new_0.unity3d is neither in
        // the app nor, until it is written below, in the upgrade folder.
        string inApp = ResURL.localMd5Dic["ui/rendertexture.unity3d"][1], upgraded = ResURL.upgradeBundleUrl + "ui/new_0.unity3d";
        Assert.True(manager.IsFileExist(ResURL.GetABFullPath(inApp), inApp));
        Assert.False(manager.IsFileExist(ResURL.GetABFullPath("ui/new_0.unity3d"), "ui/new_0.unity3d"));
        Assert.False(manager.IsFileExist(upgraded, "ui/new_0.unity3d"));
        Directory.CreateDirectory(Path.GetDirectoryName(upgraded));
        // Even an empty file counts as present, and it is deleted afterwards so later runs start
        // without it.
        File.WriteAllText(upgraded, "");
        Assert.True(manager.IsFileExist(upgraded, "ui/new_0.unity3d"));
        File.Delete(upgraded);
    }

    [Fact]
    public void ASpriteSetByIconNameLandsOnAnImageAndGraysWithItsText()
    {
        GameObject item = new GameObject("Item");
        Image image = item.AddComponent<Image>();
        Text label = new GameObject("Label").AddComponent<Text>();
        label.transform.SetParent(item.transform);
        // The sprite arrives only after frames run, looked up by its icon name, and the image's
        // sizeDelta then equals the sprite's 32 by 32.
        SpriteManager.Instance.SetImage(image, "icon_gold", true);
        RunUntil(() => image.sprite != null, "the sprite");
        Assert.Equal("icon_gold", image.sprite.name);
        Assert.Equal(new Vector2(32, 32), image.rectTransform.sizeDelta);
        // Another icon's size becomes non-zero only after frames run, so RunUntil waits for it.
        RunUntil(() => SpriteManager.Instance.GetSpriteSize("icon_diamond") != Vector2.zero, "the size");

        // Graying gives the image and its child text one shared material with a gray shader and
        // halves the text's alpha; ungraying clears the image material and restores alpha 1.
        SpriteManager.Instance.SetItemGray(item, true);
        Assert.Equal("Unlit/Transparent Colored (Gray)", image.material.shader.name);
        Assert.Same(image.material, label.material);
        Assert.Equal(0.5f, label.color.a);
        SpriteManager.Instance.SetItemGray(item, false);
        Assert.Null(image.material);
        Assert.Equal(1f, label.color.a);

        // The count is taken before the destroy so the check is relative: the destroy, a frame and
        // Clear together release exactly the one reference the image held.
        int count = Loader.GetAssetReferencedCount(AssetType.UISprite, "UI/Sprites/Common");
        UnityEngine.Object.Destroy(item);
        Engine.RunFrame();
        SpriteManager.Instance.Clear();
        Assert.Equal(count - 1, Loader.GetAssetReferencedCount(AssetType.UISprite, "UI/Sprites/Common"));
    }

    [Fact]
    public void TextureManagerFromLuaSetsTexturesGivesTheMaskAndMakesRenderTextures()
    {
        RawImage raw = new GameObject("Raw").AddComponent<RawImage>();
        using (LuaState L = new LuaState())
        {
            // Only TextureManagerWrap is registered in a bare LuaState, so TextureManager is the
            // only game type the script can reach.
            L.BeginModule(null);
            TextureManagerWrap.Register(L);
            L.EndModule();
            // A width of 64.9 comes back as 64, so the fractional Lua number is cut to an int on
            // the way in.
            L.DoString("function f(raw) local m = TextureManager.Instance m:SetRenderTexture(raw) return m:GetDieBurnTex(), m:CreateRenderTexture(64.9, 32) end");
            object[] r = L.GetFunction("f").Call(raw);
            Assert.Equal("xiaorong_mask", ((Texture2D)r[0]).name);
            Assert.Equal(new[] { 64, 32 }, new[] { ((RenderTexture)r[1]).width, ((RenderTexture)r[1]).height });
        }
        // SetRenderTexture fills the RawImage only after frames run.
        RunUntil(() => raw.texture != null, "the texture");
        Assert.Equal("RenderTexture", raw.texture.name);
        TextureManager.Instance.SetTexture(raw, Texture);
        Assert.Equal(1, Loader.GetAssetReferencedCount(AssetType.UITexture, Texture));
        raw.gameObject.SetActive(false);
        // Clear releases the texture reference, from 1 to 0, even with the RawImage's object
        // inactive.
        TextureManager.Instance.Clear();
        Assert.Equal(0, Loader.GetAssetReferencedCount(AssetType.UITexture, Texture));
        UnityEngine.Object.Destroy(raw.gameObject);
    }

    [Fact]
    public void WordFilterFindsAndMasksTheWordsOfItsList()
    {
        Assert.True(WordFilter.HasFilterWord("谁开了外挂"));
        Assert.False(WordFilter.HasFilterWord("谁开了GM"));
        // A second argument of 2 selects another word list: GM is found with it but not with the
        // default list.
        Assert.True(WordFilter.HasFilterWord("我是GM", 2));
        // Matched words are replaced in place by asterisks, and the rest of the string is kept.
        Assert.Equal("用**找**了", WordFilter.GetStringAfterFilt("用外挂找代练了"));
        Assert.Equal("**说", WordFilter.GetStringAfterFilt("客服说", 2));
    }

    [Fact]
    public void LangGivesTheMessageOfAnIdAndNothingForAnUnknownOne()
    {
        // Messages come by id from the Lang table, and an unknown id gives an empty string rather
        // than null.
        Assert.Equal("取消", Lang.Instance.GetMessage(2));
        Assert.Equal(string.Empty, Lang.Instance.GetMessage(99));
    }

    [Fact]
    public void ConfigHelperKeepsTheDefaultTableUntilReleasedOrTurnedIntoADictionary()
    {
        ConfigSerCsv<ConfigSerDataLangTxt> table = ConfigHelper<ConfigSerDataLangTxt>.Default;
        // Default is cached, so repeated reads return the same table object.
        Assert.Same(table, ConfigHelper<ConfigSerDataLangTxt>.Default);
        Assert.Equal("确定", table[1].Name);
        // ToDict with false keeps Default; the call without it below replaces Default, and after
        // Release a fresh Default still reads the same rows.
        IDictionary<string, ConfigSerDataLangTxt> byName = ConfigHelper<ConfigSerDataLangTxt>.ToDict(row => row.Name, false);
        Assert.Equal(new[] { 1, 2, 3 }, byName.Values.Select(row => row.id));
        Assert.Same(table, ConfigHelper<ConfigSerDataLangTxt>.Default);
        ConfigHelper<ConfigSerDataLangTxt>.ToDict(row => row.id);
        Assert.NotSame(table, ConfigHelper<ConfigSerDataLangTxt>.Default);
        ConfigHelper<ConfigSerDataLangTxt>.Release();
        Assert.Equal("取消", ConfigHelper<ConfigSerDataLangTxt>.Default[2].Name);
    }

    [Fact]
    public void TablesAreKeyedByTheirFirstColumnAsIntOrStringAndFilledByHeader()
    {
        ConfigSerCsv<ConfigSerDataIcon> icons = new ConfigSerCsv<ConfigSerDataIcon>("Icon", true);
        // Icon rows are found by a string name, and a missing key returns null rather than
        // throwing.
        Assert.Equal("Common", icons["icon_diamond"].Atlas);
        Assert.Null(icons["icon_none"]);
        ConfigSerCsv<ConfigSerDataWordFilter> words = new ConfigSerCsv<ConfigSerDataWordFilter>("WordFilter", false);
        // The words column is split into a string array.
        Assert.Equal(new[] { "GM", "客服", "管理员" }, words[2].words);
        // WordFilter is keyed by int id, and it also answers the same id given as the string "2".
        Assert.Equal(2, words["2"].id);
        Assert.Null(words[3]);
        Assert.False(words.ContainsKey(3));
        // A missing table logs an error and yields an empty table instead of throwing.
        Assert.Empty(new ConfigSerCsv<ConfigSerDataIcon>("NoTable", true));
        Assert.Contains("[error] Config table missing: NoTable", Log);
    }
}
