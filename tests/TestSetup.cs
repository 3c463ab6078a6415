using System;
using System.IO;
using System.Runtime.CompilerServices;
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
}
