// Stand-in of the engine's loaders: WWW (http, file and jar:file URLs, for real) and Resources (placeholder assets beside the player).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// http:// and https:// load through HttpClient in the background and are done over frames;
    /// file://PATH reads the file; jar:file://A!/B reads file B inside A, where A is a folder (the
    /// unpacked app) or a zip file. Any other URL ends with an error.
    /// </summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_http = new HttpClient();

        volatile bool m_isDone;
        volatile float m_progress;
        byte[] m_bytes;
        string m_error;

        public WWW(string url)
        {
            this.url = url;
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                Task.Run(Download);
                return;
            }
            try
            {
                m_bytes = ReadLocal(url);
            }
            catch (Exception e)
            {
                m_error = e.Message;
            }
            Finish();
        }

        public string url { get; private set; }
        public bool isDone { get { return m_isDone; } }
        public float progress { get { return m_progress; } }
        /// <summary>Null while loading and after a success.</summary>
        public string error { get { return m_isDone ? m_error : null; } }
        public byte[] bytes { get { return m_isDone && m_bytes != null ? m_bytes : new byte[0]; } }

        public string text { get { return TextAsset.Decode(bytes); } }

        public Texture2D texture { get { return Texture2D.FromPng(bytes); } }

        public override bool keepWaiting { get { return !m_isDone; } }

        public void Dispose() { }

        void Finish()
        {
            m_progress = 1f;
            m_isDone = true;
        }

        async Task Download()
        {
            try
            {
                using (HttpResponseMessage response = await s_http.GetAsync(url, HttpCompletionOption.ResponseHeadersRead))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        m_error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                    else
                    {
                        long total = response.Content.Headers.ContentLength ?? 0;
                        MemoryStream data = new MemoryStream();
                        using (Stream stream = await response.Content.ReadAsStreamAsync())
                        {
                            byte[] buffer = new byte[81920];
                            int read;
                            while ((read = await stream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                            {
                                data.Write(buffer, 0, read);
                                if (total > 0) m_progress = Math.Min(0.99f, (float)data.Length / total);
                            }
                        }
                        m_bytes = data.ToArray();
                    }
                }
            }
            catch (Exception e)
            {
                m_error = e.Message;
            }
            Finish();
        }

        internal static byte[] ReadLocal(string url)
        {
            if (url.StartsWith("jar:file://"))
            {
                string inner = url.Substring("jar:file://".Length);
                int bang = inner.IndexOf("!/");
                if (bang < 0) throw new ArgumentException("jar URL without !/: " + url);
                string container = LocalPath(inner.Substring(0, bang)), entry = inner.Substring(bang + 2);
                if (Directory.Exists(container)) return File.ReadAllBytes(Path.Combine(container, entry));
                using (ZipArchive zip = ZipFile.OpenRead(container))
                {
                    ZipArchiveEntry found = zip.GetEntry(entry);
                    if (found == null) throw new FileNotFoundException("No entry " + entry + " in " + container);
                    using (Stream stream = found.Open())
                    {
                        MemoryStream data = new MemoryStream();
                        stream.CopyTo(data);
                        return data.ToArray();
                    }
                }
            }
            if (url.StartsWith("file://")) return File.ReadAllBytes(LocalPath(url.Substring("file://".Length)));
            throw new ArgumentException("Unsupported URL: " + url);
        }

        /// <summary>"//a/b" and "/C:/a" (from file:/// URLs) become "/a/b" and "C:/a".</summary>
        static string LocalPath(string path)
        {
            while (path.StartsWith("//")) path = path.Substring(1);
            if (path.Length > 2 && path[0] == '/' && path[2] == ':') path = path.Substring(1);
            return path;
        }
    }

    /// <summary>
    /// Load(path) reads the asset file Resources/&lt;path&gt;.* beside the player, a prefab (&lt;path&gt;.prefab.json, see
    /// UnityEngine.StandIn.PrefabJson) or another placeholder asset that AssetBundle reads; the same asset comes back
    /// for the same path, null when missing. Memory is the runtime's, so UnloadUnusedAssets has nothing to do.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            Object asset;
            if (!s_loaded.TryGetValue(path, out asset))
            {
                string dir = Path.GetDirectoryName(Path.Combine(AppContext.BaseDirectory, "Resources", path));
                string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*") : new string[0];
                if (files.Length == 0) return null;
                asset = AssetBundle.ReadAssets(Path.GetFileName(files[0]), File.ReadAllBytes(files[0]))[0];
                s_loaded[path] = asset;
            }
            return asset;
        }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }

        public static void UnloadUnusedAssets() { }
    }
}
