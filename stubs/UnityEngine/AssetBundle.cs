// Stand-in of the engine's asset bundles: a bundle is a zip of placeholder assets (written by stubs/AppBuilder), its manifest a JSON entry.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.Json;
using UnityEngine.StandIn;

namespace UnityEngine
{
    /// <summary>
    /// A bundle file is a zip; its comment is the bundle's name (its key, e.g. "font/sysfont/mainfont.unity3d").
    /// LoadFromFile takes a path or a file:// or jar:file:// URL (read as WWW reads it). LoadAllAssets makes the
    /// assets of the entries once, by the entry's name (see ReadAssets). A prefab names an asset of another
    /// bundle as { "bundle": name, "asset": name }: it is found among the bundles loaded at that time.
    /// Unload(true) destroys the assets made.
    /// </summary>
    public sealed class AssetBundle : Object
    {
        static readonly List<AssetBundle> s_loaded = new List<AssetBundle>();
        readonly List<KeyValuePair<string, byte[]>> m_entries = new List<KeyValuePair<string, byte[]>>();
        Object[] m_assets;

        public static AssetBundle LoadFromFile(string path)
        {
            return Open(() => path.Contains("://") ? WWW.ReadLocal(path) : File.ReadAllBytes(path), path);
        }

        public static AssetBundle LoadFromMemory(byte[] binary) { return Open(() => binary, "memory"); }

        /// <summary>Null, with the error logged, when the data is missing or no zip.</summary>
        static AssetBundle Open(Func<byte[]> read, string from)
        {
            AssetBundle bundle = new AssetBundle();
            try
            {
                using (ZipArchive zip = new ZipArchive(new MemoryStream(read())))
                {
                    bundle.name = zip.Comment;
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        MemoryStream data = new MemoryStream();
                        using (Stream stream = entry.Open()) stream.CopyTo(data);
                        bundle.m_entries.Add(new KeyValuePair<string, byte[]>(entry.Name, data.ToArray()));
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogError("Unable to open archive file: " + from + " (" + e.Message + ")");
                return null;
            }
            s_loaded.Add(bundle);
            return bundle;
        }

        public Object[] LoadAllAssets()
        {
            if (m_assets == null) m_assets = m_entries.SelectMany(e => ReadAssets(e.Key, e.Value)).ToArray();
            return (Object[])m_assets.Clone();
        }

        public T[] LoadAllAssets<T>() where T : Object { return LoadAllAssets().OfType<T>().ToArray(); }

        public void Unload(bool unloadAllLoadedObjects)
        {
            s_loaded.Remove(this);
            if (unloadAllLoadedObjects && m_assets != null)
            {
                foreach (Object asset in m_assets) asset.m_destroyed = true;
            }
            m_destroyed = true;
        }

        /// <summary>The asset of that name and type in the loaded bundle of that name; null when either is missing.</summary>
        internal static Object FindLoaded(string bundle, string asset, Type type)
        {
            AssetBundle found = s_loaded.FirstOrDefault(b => b.name == bundle);
            return found == null ? null : found.LoadAllAssets().FirstOrDefault(a => a.name == asset && type.IsInstanceOfType(a));
        }

        /// <summary>
        /// The assets of one file, named after the file name up to its first dot: "X.prefab.json" a GameObject
        /// (UnityEngine.StandIn.PrefabJson); "X.txt" and "X.bytes" a TextAsset; "X.texture.json" a blank Texture2D,
        /// {"width": w, "height": h, "sprites": {"name": [x, y, w, h], ...}}, then a Sprite for each rect; "X.font.json"
        /// a placeholder Font; "AssetBundleManifest.json" the AssetBundleManifest, {"stored name": ["dependency", ...]}.
        /// </summary>
        internal static Object[] ReadAssets(string fileName, byte[] data)
        {
            string name = fileName.Split('.')[0];
            Object asset;
            if (fileName.EndsWith(".prefab.json")) asset = PrefabJson.Read(data);
            else if (fileName.EndsWith(".txt") || fileName.EndsWith(".bytes")) asset = new TextAsset { m_bytes = data };
            else if (fileName.EndsWith(".font.json")) asset = new Font();
            else if (fileName == "AssetBundleManifest.json") asset = new AssetBundleManifest { m_dependencies = JsonSerializer.Deserialize<Dictionary<string, string[]>>(data) };
            else if (fileName.EndsWith(".texture.json")) return ReadTexture(name, data);
            else throw new InvalidDataException("No asset kind for " + fileName);
            asset.name = name;
            return new[] { asset };
        }

        static Object[] ReadTexture(string name, byte[] data)
        {
            List<Object> assets = new List<Object>();
            using (JsonDocument doc = JsonDocument.Parse(data))
            {
                JsonElement root = doc.RootElement, sprites;
                assets.Add(new Texture2D(root.GetProperty("width").GetInt32(), root.GetProperty("height").GetInt32(), TextureFormat.ARGB32, false) { name = name });
                if (root.TryGetProperty("sprites", out sprites))
                {
                    foreach (JsonProperty sprite in sprites.EnumerateObject())
                    {
                        float[] r = sprite.Value.EnumerateArray().Select(v => v.GetSingle()).ToArray();
                        assets.Add(new Sprite { name = sprite.Name, rect = new Rect(r[0], r[1], r[2], r[3]) });
                    }
                }
            }
            return assets.ToArray();
        }
    }

    /// <summary>The bundles' dependencies by stored name, as the build step lists them.</summary>
    public sealed class AssetBundleManifest : Object
    {
        internal Dictionary<string, string[]> m_dependencies;

        /// <summary>The stored names the bundle depends on; none for a bundle the manifest doesn't list.</summary>
        public string[] GetAllDependencies(string assetBundleName)
        {
            string[] found;
            return m_dependencies.TryGetValue(assetBundleName, out found) ? (string[])found.Clone() : new string[0];
        }
    }

    public class TextAsset : Object
    {
        internal byte[] m_bytes;

        public byte[] bytes { get { return m_bytes; } }
        public string text { get { return Decode(m_bytes); } }

        /// <summary>UTF-8 text, its byte order mark (UTF-8 or another) read and left out.</summary>
        internal static string Decode(byte[] bytes) { return new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true).ReadToEnd(); }
    }
}
