/*
 * Checks that a failed SimpleLoader load calls the error callback with the www and the load's
 * param, and that a load started from inside that callback still completes.
 */
using System.IO;
using GameBase.LoaderExt;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class SimpleLoaderTests
{
    [Fact]
    public void ErrorCallGetsTheParamAndMayStartTheNextLoad()
    {
        string file = Path.Combine(TestSetup.Root, "loaded.txt");
        File.WriteAllText(file, "content");
        GameObject host = new GameObject("Loader");
        SimpleLoader loader = host.AddComponent<SimpleLoader>();
        object errorParam = null;
        string error = null, loaded = null;
        loader.Load("file://" + Path.Combine(TestSetup.Root, "missing.txt"), www => loaded = "wrong call", (www, param) =>
        {
            errorParam = param;
            error = www.error;
            loader.Load("file://" + file, next => loaded = next.text, null);
        }, "tip");
        // Five frames give both loads time to finish; the host is then destroyed, and one more
        // frame lets the destruction take effect.
        for (int i = 0; i < 5; i++) Engine.RunFrame();
        Object.Destroy(host);
        Engine.RunFrame();

        Assert.Equal("tip", errorParam);
        Assert.False(string.IsNullOrEmpty(error));
        Assert.Equal("content", loaded);
    }
}
