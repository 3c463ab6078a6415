// Stand-in of the engine editor's build step: packs the source assets into the unpacked app and the update server's files.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.RegularExpressions;
using GameBase;

/// <summary>
/// AppBuilder OUT LOCAL_VERSION REMOTE_VERSION [--port N] [--game-port M] [--source DIR] [--changed DIR]
/// builds the app of LOCAL_VERSION into OUT/app (the player's APP_FOLDER, Application.dataPath) and the update
/// server's files for REMOTE_VERSION into OUT/remote. N (default 8080) is the update server's port on 127.0.0.1,
/// M (default 8081) the game server's.
/// The sources are DIR (default 002_Client/ResourcesAb/assetbundles); --changed lays the files of another folder
/// over them, at the same relative paths, for the remote version only. A version may carry GameVersion's force
/// mark ("1.0.1|1").
///
/// OUT/app/assets/: version.txt; game.txt (GameDefine settings: IsOpenUpdate = 1, IsOpenLog = 1, UpdateResUrl,
///   UpdateWorkNoticeDownloadUrl, ServerListUrl and TrackingServerUrl (the update server's tracking endpoint) on http://127.0.0.1:N/); assetbundles/filelist.txt and initfilelist.txt, one line
///   "key\tstored-name\tsize" per stored file, sorted by key; the stored files.
/// OUT/remote/: version.txt; check.txt ("version = REMOTE" and IsOpenUpdate = 0: an app that is already at the
///   server's version starts without a resource check); notice.txt, the notice list (a JSON array of {name,
///   content, apk_vsn}, one notice for each of the two versions); REMOTE/assetbundles/ with the remote filelist.txt
///   and every stored file it names; GameClient.apk (GameConfig.GAME_NAME), the remote version's app folder
///   as a zip; serverlist.txt, the server list: {"zone_list": [{"id", "name", "ip", "port"}]}, one zone, the game
///   server at 127.0.0.1:M.
///
/// Every source file is one bundle; its key is its relative path, lower-cased, with the file name's extensions
/// replaced by ".unity3d" (Prefab/UI/A.prefab.json gives prefab/ui/a.unity3d). A folder whose name ends in
/// ".unity3d" is one bundle instead, keyed the same way, of all the files under it (config/Android.unity3d/ gives
/// config/android.unity3d). A bundle is a zip that holds its files under their own names, with the key as the
/// zip's comment (the bundle's name; see the engine stand-in's AssetBundle for the asset kinds). A Lua script
/// "X.lua" is stored as "X.lua.bytes", a TextAsset named X, as the engine imports no ".lua" file. A key is stored
/// as "base_md5ext", md5 being the hex MD5 of the stored bytes and ext the key's extension, so ResURL.RemoveMd5
/// gives the key back (prefab/ui/a_0f1e....unity3d). More keys: "ajmdata", the launcher's encrypted data file,
/// a blank placeholder; and "assetbundles", the manifest: a zip with one entry, AssetBundleManifest.json, a JSON
/// object that maps the stored name of every .unity3d bundle to the array of stored names it depends on: the
/// bundles that its prefabs name in their { "bundle": key, "asset": name } references. The dll bundles, keyed by
/// the dll's name as ResURL names it (GameData.unity3d, GameEvent.unity3d, GameCore.unity3d, Assembly-CSharp.unity3d,
/// case kept), are the plain dlls of the built projects (EncDec.Dec2 hands them on unchanged) and have no entry in
/// the manifest. Zip entries carry a fixed
/// date, so the same sources give the same stored names.
/// </summary>
public static class AppBuilder
{
    public const string NOTICE_FILE_NAME = "notice.txt", SERVER_LIST_FILE_NAME = "serverlist.txt";
    /// <summary>The keys of the dll bundles: the game's dlls, in the order DllLoader loads them.</summary>
    static readonly string[] Dlls = ResURL.DllList.Append(ResURL.MAIN_DLL_NAME).Select(name => name + ResURL.AB_EXTENSION).ToArray();
    const string USAGE = "usage: AppBuilder OUT LOCAL_VERSION REMOTE_VERSION [--port N] [--game-port M] [--source DIR] [--changed DIR]";

    public static int Main(string[] args)
    {
        List<string> plain = new List<string>();
        Dictionary<string, string> options = new Dictionary<string, string> { { "--port", "8080" }, { "--game-port", "8081" }, { "--source", "002_Client/ResourcesAb/assetbundles" }, { "--changed", null } };
        for (int i = 0; i < args.Length; i++)
        {
            if (!args[i].StartsWith("--")) plain.Add(args[i]);
            else if (options.ContainsKey(args[i]) && i + 1 < args.Length) options[args[i]] = args[++i];
            else plain.Clear();
        }
        if (plain.Count != 3)
        {
            Console.Error.WriteLine(USAGE);
            return 2;
        }
        Build(plain[0], plain[1], plain[2], int.Parse(options["--port"]), int.Parse(options["--game-port"]), options["--source"], options["--changed"]);
        Console.WriteLine("[build] app " + plain[1] + " in " + Path.Combine(plain[0], "app") + ", update server files for " + plain[2] + " in " + Path.Combine(plain[0], "remote"));
        return 0;
    }

    public static void Build(string outDir, string localVersion, string remoteVersion, int port, int gamePort, string sourceDir, string changedDir)
    {
        string remote = Path.Combine(outDir, "remote"), apk = Path.Combine(outDir, "apk");
        string server = "http://127.0.0.1:" + port + "/";
        string game = "IsOpenUpdate = 1\nIsOpenLog = 1\nUpdateResUrl = " + server + "\nUpdateWorkNoticeDownloadUrl = " + server + NOTICE_FILE_NAME
            + "\nServerListUrl = " + server + SERVER_LIST_FILE_NAME + "\nTrackingServerUrl = " + server + "tracking\n";
        WriteApp(Path.Combine(outDir, "app"), localVersion, game, Bundles(sourceDir, null));
        Dictionary<string, string[]> latest = WriteApp(apk, remoteVersion, game, Bundles(sourceDir, changedDir));

        string remoteName = GameVersion.Create(remoteVersion).ToString();
        string from = Path.Combine(apk, "assets", ResURL.DIR_BUNDLE), to = Path.Combine(remote, remoteName, ResURL.DIR_BUNDLE);
        Clear(remote);
        foreach (string name in latest.Values.Select(line => line[1]).Append(ResURL.MD5_FILE_NAME))
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(to, name)));
            File.Copy(Path.Combine(from, name), Path.Combine(to, name));
        }
        ZipFile.CreateFromDirectory(apk, Path.Combine(remote, GameConfig.GAME_NAME + ".apk"));
        Directory.Delete(apk, true);

        File.WriteAllText(Path.Combine(remote, ResURL.VERSION_FILE_NAME), remoteVersion);
        File.WriteAllText(Path.Combine(remote, ResURL.CHECK_FILE_NAME), "version = " + remoteName + "\nIsOpenUpdate = 0\n");
        string[] versions = { remoteName, GameVersion.Create(localVersion).ToString() };
        File.WriteAllText(Path.Combine(remote, NOTICE_FILE_NAME), JsonSerializer.Serialize(versions.Select(v => new Dictionary<string, string>
        {
            { "name", "Version " + v }, { "content", "What is new in app version " + v + "." }, { "apk_vsn", v },
        })));
        File.WriteAllText(Path.Combine(remote, SERVER_LIST_FILE_NAME), JsonSerializer.Serialize(new
        {
            zone_list = new[] { new { id = 1, name = "Server 1", ip = "127.0.0.1", port = gamePort } },
        }));
    }

    /// <summary>Writes an app folder; gives its file list, key to { key, stored name, size }.</summary>
    static Dictionary<string, string[]> WriteApp(string appDir, string version, string game, SortedDictionary<string, byte[]> files)
    {
        Clear(appDir);
        string assets = Path.Combine(appDir, "assets"), bundles = Path.Combine(assets, ResURL.DIR_BUNDLE);
        Dictionary<string, string[]> list = new Dictionary<string, string[]>();
        foreach (KeyValuePair<string, byte[]> file in files) Store(bundles, list, file.Key, file.Value);
        Dictionary<string, string[]> manifest = list.Values.Where(line => line[0].EndsWith(ResURL.AB_EXTENSION) && !Dlls.Contains(line[0]))
            .ToDictionary(line => line[1], line => Dependencies(files[line[0]]).Select(key => list[key][1]).ToArray());
        Store(bundles, list, ResURL.MANIFEST_FILE_NAME, Zip(ResURL.MANIFEST_FILE_NAME, new Dictionary<string, byte[]> { { "AssetBundleManifest.json", JsonSerializer.SerializeToUtf8Bytes(manifest) } }));

        string text = string.Concat(list.Values.OrderBy(line => line[0], StringComparer.Ordinal).Select(line => string.Join("\t", line) + "\n"));
        File.WriteAllText(Path.Combine(bundles, ResURL.MD5_FILE_NAME), text);
        File.WriteAllText(Path.Combine(bundles, ResURL.MD5_INIT_FILE_NAME), text);
        File.WriteAllText(Path.Combine(assets, ResURL.VERSION_FILE_NAME), version);
        File.WriteAllText(Path.Combine(assets, ResURL.GAME_DEFINE_FILE_NAME), game);
        return list;
    }

    static void Store(string bundles, Dictionary<string, string[]> list, string key, byte[] data)
    {
        string extension = Path.GetExtension(key);
        string name = key.Substring(0, key.Length - extension.Length) + "_" + Convert.ToHexStringLower(MD5.HashData(data)) + extension;
        string path = Path.Combine(bundles, name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, data);
        list[key] = new[] { key, name, data.Length.ToString() };
    }

    /// <summary>The bundles of the source files, the second folder laid over the first, and the ajmdata placeholder.</summary>
    static SortedDictionary<string, byte[]> Bundles(string sourceDir, string changedDir)
    {
        SortedDictionary<string, SortedDictionary<string, byte[]>> entries = new SortedDictionary<string, SortedDictionary<string, byte[]>>(StringComparer.Ordinal);
        foreach (string dir in new[] { sourceDir, changedDir }.Where(Directory.Exists))
        {
            foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
            {
                string relative = Path.GetRelativePath(dir, file).Replace('\\', '/');
                int folder = relative.IndexOf(ResURL.AB_EXTENSION + "/");
                string source = folder < 0 ? relative : relative.Substring(0, folder), name = Path.GetFileName(source);
                string key = (source.Substring(0, source.Length - name.Length) + name.Split('.')[0]).ToLowerInvariant() + ResURL.AB_EXTENSION;
                if (!entries.ContainsKey(key)) entries[key] = new SortedDictionary<string, byte[]>(StringComparer.Ordinal);
                entries[key][Path.GetFileName(file) + (file.EndsWith(".lua") ? ".bytes" : "")] = File.ReadAllBytes(file);
            }
        }
        SortedDictionary<string, byte[]> bundles = new SortedDictionary<string, byte[]>(StringComparer.Ordinal);
        foreach (KeyValuePair<string, SortedDictionary<string, byte[]>> bundle in entries) bundles[bundle.Key] = Zip(bundle.Key, bundle.Value);
        bundles[ResURL.ENCRYPT_FILE_NAME] = new byte[0];
        foreach (string dll in Dlls) bundles[dll] = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, Path.ChangeExtension(dll, ".dll")));
        return bundles;
    }

    /// <summary>The keys that the bundle's prefabs name in their references to other bundles.</summary>
    static string[] Dependencies(byte[] bundle)
    {
        using (ZipArchive zip = new ZipArchive(new MemoryStream(bundle)))
        {
            return zip.Entries.Where(entry => entry.Name.EndsWith(".prefab.json"))
                .SelectMany(entry => Regex.Matches(new StreamReader(entry.Open()).ReadToEnd(), "\"bundle\"\\s*:\\s*\"([^\"]+)\"").Select(m => m.Groups[1].Value))
                .Distinct().ToArray();
        }
    }

    static byte[] Zip(string key, IDictionary<string, byte[]> files)
    {
        MemoryStream zip = new MemoryStream();
        using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
        {
            archive.Comment = key;
            foreach (KeyValuePair<string, byte[]> file in files)
            {
                ZipArchiveEntry entry = archive.CreateEntry(file.Key);
                entry.LastWriteTime = new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero);
                using (Stream stream = entry.Open()) stream.Write(file.Value, 0, file.Value.Length);
            }
        }
        return zip.ToArray();
    }

    static void Clear(string dir)
    {
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
        Directory.CreateDirectory(dir);
    }
}
