// The host's part (stand-in of the engine's player): starts the launcher on the engine stand-in and feeds it typed input.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.StandIn;

/// <summary>
/// Player APP_FOLDER PERSISTENT_FOLDER [FRAME_LIMIT]: APP_FOLDER is Application.dataPath (the unpacked app,
/// or an app zip), PERSISTENT_FOLDER is Application.persistentDataPath. It puts GameStart on a new
/// GameObject and runs Application.targetFrameRate frames a second (30 while it is unset) until
/// Application.Quit, the frame limit or the end of stdin.
/// Commands on stdin, one a line, run before the next frame:
///   click PATH                       a pointer click on the object at PATH ("Root/Child")
///   key KEYCODE | touch              a key press / a touch during the next frame
///   net off|wifi|mobile              the network reachability
///   send PATH METHOD [TEXT]          SendMessage, the way native callbacks arrive
///   add PATH COMPONENT               adds a component, as the editor's inspector would
///   set PATH COMPONENT FIELD VALUE   sets a field or property (VALUE read as JSON, else as text)
///   lua CHUNK                        runs the chunk in LuaScrManager's main state
///   quit
/// </summary>
public static class Program
{
    const int DefaultFrameRate = 30;

    public static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: Player APP_FOLDER PERSISTENT_FOLDER [FRAME_LIMIT]");
            return 2;
        }
        // Dlls loaded from bytes ask for each other by name: they get the loaded one.
        AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == new AssemblyName(e.Name).Name);
        Engine.SetPaths(Path.GetFullPath(args[0]), Path.GetFullPath(args[1]));
        long frameLimit = args.Length > 2 ? long.Parse(args[2]) : long.MaxValue;

        BlockingCollection<string> commands = new BlockingCollection<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) commands.Add(line);
            commands.CompleteAdding();
        });
        reader.IsBackground = true;
        reader.Start();

        new GameObject("GameStart").AddComponent<GameStart>();
        Stopwatch clock = Stopwatch.StartNew();
        double next = 0;
        bool quit = false;
        for (long frame = 0; frame < frameLimit && !quit && !Engine.QuitRequested; frame++)
        {
            string command;
            while (commands.TryTake(out command)) quit |= Run(command.Trim());
            quit |= commands.IsCompleted;
            Engine.RunFrame();
            next += 1000.0 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : DefaultFrameRate);
            int wait = (int)(next - clock.ElapsedMilliseconds);
            if (wait > 0) Thread.Sleep(wait);
        }
        Engine.Shutdown();
        return 0;
    }

    /// <summary>True for quit.</summary>
    static bool Run(string line)
    {
        string[] words = line.Split(new[] { ' ' }, 5, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return false;
        try
        {
            switch (words[0])
            {
                case "quit":
                    return true;
                case "click":
                    if (!Engine.Click(Rest(line, 1))) Say("no active object at " + Rest(line, 1));
                    break;
                case "key":
                    Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                    break;
                case "touch":
                    Engine.Touch();
                    break;
                case "net":
                    Engine.SetNetwork(words[1] == "off" ? NetworkReachability.NotReachable
                        : words[1] == "wifi" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.ReachableViaCarrierDataNetwork);
                    break;
                case "send":
                    if (!Engine.SendMessage(words[1], words[2], words.Length > 3 ? Rest(line, 3) : null)) Say("no object at " + words[1]);
                    break;
                case "add":
                    Target(words[1]).AddComponent(Engine.FindType(words[2]) ?? throw new ArgumentException("no component type " + words[2]));
                    break;
                case "set":
                    Component component = Target(words[1]).GetComponent(Engine.FindType(words[2]) ?? throw new ArgumentException("no component type " + words[2]));
                    Engine.SetField(component ?? throw new ArgumentException("no " + words[2] + " on " + words[1]), words[3], Rest(line, 4));
                    break;
                case "lua":
                    RunLua(Rest(line, 1));
                    break;
                default:
                    Say("unknown command " + words[0]);
                    break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException || e is MissingMemberException || e is NotSupportedException || e is InvalidDataException || e is LuaInterface.LuaException)
        {
            Say(e.Message);
        }
        return false;
    }

    /// <summary>The line after its first n words.</summary>
    static string Rest(string line, int n)
    {
        string[] words = line.Split(new[] { ' ' }, n + 1, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length <= n) throw new ArgumentException("missing argument in: " + line);
        return words[n];
    }

    static GameObject Target(string path)
    {
        return Engine.Find(path) ?? throw new ArgumentException("no object at " + path);
    }

    /// <summary>Through LuaScrManager.GetInstance().GetMainState().DoString(chunk, name), found by name once the game has loaded it.</summary>
    static void RunLua(string chunk)
    {
        Type manager = Engine.FindType("LuaScrManager");
        if (manager == null)
        {
            Say("lua: LuaScrManager is not loaded");
            return;
        }
        object state = manager.GetMethod("GetMainState").Invoke(manager.GetMethod("GetInstance").Invoke(null, null), null);
        MethodInfo doString = state.GetType().GetMethods().First(m => m.Name == "DoString" && !m.IsGenericMethod && m.GetParameters().Length == 2);
        object result = doString.Invoke(state, BindingFlags.DoNotWrapExceptions, null, new object[] { chunk, "player" }, null);
        if (result is object[] values && values.Length > 0) Say("lua: " + string.Join(", ", values));
    }

    static void Say(string message) { Console.WriteLine("[player] " + message); }
}
