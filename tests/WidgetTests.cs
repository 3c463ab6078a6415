using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

public class WidgetTests
{
    [Fact]
    public void HexagramBuildsItsSixPointMeshAndGrowsIntoItWhenAnimated()
    {
        UIHexagramWidget hex = new GameObject("Hexagram").AddComponent<UIHexagramWidget>();
        hex.rectTransform.sizeDelta = new Vector2(200, 200);
        hex.SetPropList(new[] { 1f, 0.5f, 1f, 1f, 1f, 1f });
        Engine.RunFrame();

        IList<UIVertex> mesh = Engine.Vertices(hex);
        Assert.Equal(7, mesh.Count);
        Assert.Equal(new Vector3(0, 0), mesh[0].position);
        Assert.Equal(new Vector3(0, 100), mesh[1].position);
        Assert.Equal(new Vector3(Mathf.Sqrt(3) * 25, 25), mesh[2].position);
        Assert.Equal(new Vector3(0, -100), mesh[4].position);
        hex.SetPropList(new[] { 1f, 1f, 1f, 1f, 1f, 1f }, true);
        Engine.RunFrame();
        Assert.InRange(Engine.Vertices(hex)[1].position.y, 0, 99);
        Stopwatch clock = Stopwatch.StartNew();
        while (Engine.Vertices(hex)[1].position.y < 100 && clock.Elapsed.TotalSeconds < 3)
        {
            Thread.Sleep(20);
            Engine.RunFrame();
        }
        Assert.InRange(clock.Elapsed.TotalSeconds, 0.5, 3);
        Assert.Equal(new Vector3(Mathf.Sqrt(3) * 50, 50), Engine.Vertices(hex)[2].position);
    }

    [Fact]
    public void APolygonImageTakesClicksInsideItsPolygonOnly()
    {
        Camera camera = new GameObject("UICamera").AddComponent<Camera>();
        camera.transform.localPosition = new Vector3(640, 360, 0);
        camera.orthographicSize = 360;
        PositionTrans.defaultCamera = camera;
        GameObject go = new GameObject("Map");
        go.AddComponent<PolygonImage>();
        int clicks = 0;
        go.AddComponent<Button>().onClick.AddListener(() => clicks++);
        PolygonCollider2D polygon = go.GetComponent<PolygonCollider2D>();

        polygon.points = new[] { new Vector2(-10, -10), new Vector2(10, -10), new Vector2(10, 10), new Vector2(-10, 10) };
        Engine.Click("Map");
        polygon.points = new[] { new Vector2(20, 20), new Vector2(40, 20), new Vector2(40, 40) };
        Engine.Click("Map");
        Assert.Equal(1, clicks);
    }
}
