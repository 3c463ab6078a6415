using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine.StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One app folder and one persistent folder for the test run, set before any test touches ResURL, whose
/// static fields read Application.dataPath once.
/// </summary>
internal static class TestSetup
{
    public static readonly string Root = Path.Combine(Path.GetTempPath(), "GameClientTests-" + Environment.ProcessId);
    public static readonly string App = Path.Combine(Root, "app");

    [ModuleInitializer]
    internal static void SetPaths()
    {
        Directory.CreateDirectory(Path.Combine(App, "assets"));
        Engine.SetPaths(App, Path.Combine(Root, "persistent"));
        AppDomain.CurrentDomain.ProcessExit += (sender, e) => Directory.Delete(Root, true);
    }

    /// <summary>
    /// Builds the app from the game's own source assets (servers on the given ports) and reads its checksum list as the
    /// launcher does.
    /// </summary>
    internal static void BuildGame(int port = 0, int gamePort = 0)
    {
        AppBuilder.Build(Root, "1.0.0", "1.0.0", port, gamePort, Path.Combine(AppContext.BaseDirectory, "ResourcesAb", "assetbundles"), null);
        ClearLists();
        foreach (string line in File.ReadAllLines(Path.Combine(App, "assets", "assetbundles", "filelist.txt")))
        {
            string[] parts = line.Split('\t');
            ResURL.localMd5Dic[parts[0]] = parts;
            ResURL.initLocalMd5List.Add(parts[1]);
        }
    }

    internal static void ClearLists()
    {
        ResURL.localMd5Dic.Clear();
        ResURL.upgradeMd5Dic.Clear();
        ResURL.initLocalMd5List.Clear();
    }

    /// <summary>Runs frames until done, for at most ten seconds; log is shown when it fails.</summary>
    internal static void RunUntil(Func<bool> done, string what, StringWriter log)
    {
        for (DateTime end = DateTime.Now.AddSeconds(10); !done(); Thread.Sleep(1))
        {
            Assert.True(DateTime.Now < end, "never reached: " + what + "\n" + Read(log));
            Engine.RunFrame();
        }
    }

    /// <summary>The text of the log that Console.Out writes to, read while no other thread (a server's) writes.</summary>
    internal static string Read(StringWriter log)
    {
        lock (Console.Out)
        {
            return log.ToString();
        }
    }
}

/// <summary>
/// Base of the test classes that read what the game writes: Console.Out goes to _log from the constructor until Dispose,
/// and Log is its text.
/// </summary>
public abstract class ConsoleLogTests : IDisposable
{
    protected readonly StringWriter _log = new StringWriter();
    readonly TextWriter _stdout = Console.Out;

    protected ConsoleLogTests()
    {
        Console.SetOut(_log);
    }

    public virtual void Dispose()
    {
        Console.SetOut(_stdout);
    }

    internal string Log { get { return TestSetup.Read(_log); } }

    internal void RunUntil(Func<bool> done, string what) { TestSetup.RunUntil(done, what, _log); }

    internal void RunUntil(string shown) { RunUntil(() => Log.Contains(shown), shown); }
}
