// Stand-ins of the game's servers, bound to 127.0.0.1 only: the update server (HTTP files) and the game server (GameServer.cs).
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

/// <summary>
/// Servers update ROOT PORT: serves the files under ROOT (the app build step's OUT/remote: the update files, notices,
/// check file and server list) over HTTP on 127.0.0.1:PORT until it is stopped; query strings are ignored and a
/// missing file answers 404. A form POSTed to /tracking (the game's onboarding records) is logged as "[tracking] key=value ..."
/// and answered "0", the tracking server's success. Servers game PORT: the game server (GameServer) on 127.0.0.1:PORT until it is stopped.
/// </summary>
public static class Servers
{
    public static int Main(string[] args)
    {
        if (args.Length == 2 && args[0] == "game")
        {
            using (GameServer game = new GameServer(int.Parse(args[1])))
            {
                Console.WriteLine("[server] game server at 127.0.0.1:" + game.Port);
                Thread.Sleep(Timeout.Infinite);
            }
        }
        if (args.Length != 3 || args[0] != "update")
        {
            Console.Error.WriteLine("usage: Servers update ROOT PORT | Servers game PORT");
            return 2;
        }
        WebApplication server = StartUpdateServer(args[1], int.Parse(args[2]));
        Console.WriteLine("[server] update files from " + args[1] + " at " + server.Urls.First() + "/");
        server.WaitForShutdown();
        return 0;
    }

    /// <summary>Started in the background; PORT 0 takes a free port, which server.Urls names.</summary>
    public static WebApplication StartUpdateServer(string root, int port)
    {
        WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls("http://127.0.0.1:" + port);
        WebApplication server = builder.Build();
        Directory.CreateDirectory(root);
        server.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(Path.GetFullPath(root)), ServeUnknownFileTypes = true });
        server.MapPost("/tracking", async (HttpRequest request) =>
        {
            IFormCollection form = await request.ReadFormAsync();
            Console.WriteLine("[tracking] " + string.Join(" ", form.Select(field => field.Key + "=" + field.Value)));
            return "0";
        });
        server.Start();
        return server;
    }
}
