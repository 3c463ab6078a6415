/*
 * Exercises a set of Unity UI widgets end to end: a six-pointed stat shape, a polygon-shaped click
 * target, a button-driven scroll list, custom row and column layouts, a recycling scroll list,
 * text that is cut to fit, an agent that hides out-of-bounds graphics, and a two-level menu. Each
 * test builds its own object hierarchy in code, often with the root inactive until every field is
 * set, and then steps the engine with Engine.RunFrame before checking meshes, positions, names or
 * active flags. The shared Rect helper creates each sized RectTransform, and Rows reads back which
 * list cells are shown.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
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
        // The 200 by 200 size gives a radius of 100, so a value of 1 puts a point 100 from the
        // centre and 0.5 puts it 50 away.
        UIHexagramWidget hex = new GameObject("Hexagram").AddComponent<UIHexagramWidget>();
        hex.rectTransform.sizeDelta = new Vector2(200, 200);
        hex.SetPropList(new[] { 1f, 0.5f, 1f, 1f, 1f, 1f });
        Engine.RunFrame();

        // The mesh is one centre vertex plus one per value. The points run clockwise from the top
        // in 60° steps, so point 2 at 30° with value 0.5 lands at (50·cos30°, 50·sin30°) = (25√3,
        // 25), and point 4 is straight down.
        IList<UIVertex> mesh = Engine.Vertices(hex);
        Assert.Equal(7, mesh.Count);
        Assert.Equal(new Vector3(0, 0), mesh[0].position);
        Assert.Equal(new Vector3(0, 100), mesh[1].position);
        Assert.Equal(new Vector3(Mathf.Sqrt(3) * 25, 25), mesh[2].position);
        Assert.Equal(new Vector3(0, -100), mesh[4].position);
        // Point 1 was already at full length, yet after one frame it is below 99, so an animated
        // update restarts the growth from a shorter radius instead of moving from the old shape.
        hex.SetPropList(new[] { 1f, 1f, 1f, 1f, 1f, 1f }, true);
        Engine.RunFrame();
        Assert.InRange(Engine.Vertices(hex)[1].position.y, 0, 99);
        Stopwatch clock = Stopwatch.StartNew();
        // This polls for up to 3 seconds. The next assert requires the growth to last at least
        // half a second.
        while (Engine.Vertices(hex)[1].position.y < 100 && clock.Elapsed.TotalSeconds < 3)
        {
            Thread.Sleep(20);
            Engine.RunFrame();
        }
        Assert.InRange(clock.Elapsed.TotalSeconds, 0.5, 3);
        // At full length, point 2 doubles to (50√3, 50).
        Assert.Equal(new Vector3(Mathf.Sqrt(3) * 50, 50), Engine.Vertices(hex)[2].position);
    }

    [Fact]
    public void APolygonImageTakesClicksInsideItsPolygonOnly()
    {
        // The camera at (640, 360) with an orthographic size of 360 also becomes the default
        // camera for PositionTrans.
        Camera camera = new GameObject("UICamera").AddComponent<Camera>();
        camera.transform.localPosition = new Vector3(640, 360, 0);
        camera.orthographicSize = 360;
        PositionTrans.defaultCamera = camera;
        GameObject go = new GameObject("Map");
        go.AddComponent<PolygonImage>();
        int clicks = 0;
        go.AddComponent<Button>().onClick.AddListener(() => clicks++);
        // The test relies on PolygonImage bringing a PolygonCollider2D with it, since none is
        // added here.
        PolygonCollider2D polygon = go.GetComponent<PolygonCollider2D>();

        // The square around the local origin contains the clicked point and counts. The triangle
        // from (20, 20) to (40, 40) does not, so only one click registers.
        polygon.points = new[] { new Vector2(-10, -10), new Vector2(10, -10), new Vector2(10, 10), new Vector2(-10, 10) };
        Engine.Click("Map");
        polygon.points = new[] { new Vector2(20, 20), new Vector2(40, 20), new Vector2(40, 40) };
        Engine.Click("Map");
        Assert.Equal(1, clicks);
    }

    static RectTransform Rect(string name, Transform parent, float width, float height)
    {
        RectTransform rect = new GameObject(name).AddComponent<RectTransform>();
        // Passing false keeps the local size and position instead of the world ones, and a null
        // parent leaves the object at the root.
        rect.SetParent(parent, false);
        rect.sizeDelta = new Vector2(width, height);
        return rect;
    }

    /// <summary>A row of five 100-wide cells, 10 apart, behind a 250-wide mask; the left button scrolls the content left.</summary>
    [Fact]
    public void FixScrollRectShowsOnlyTheButtonsThatCanStillMoveItsContent()
    {
        GameObject root = new GameObject("FixList");
        // An inactive root keeps the components from enabling before their fields are assigned.
        root.SetActive(false);
        RectTransform mask = Rect("Mask", root.transform, 250, 100), content = Rect("Content", mask, 0, 100);
        mask.pivot = content.pivot = content.anchorMin = content.anchorMax = new Vector2(0, 1);
        content.anchoredPosition = Vector2.zero;
        // Content width is 5·100 + 4·10 = 540 against a 250 mask, so the content can travel 290 to
        // the left.
        for (int i = 0; i < 5; i++) Rect("Cell" + i, content, 100, 100);
        CustomHorizontalLayoutGroup grid = content.gameObject.AddComponent<CustomHorizontalLayoutGroup>();
        grid.cellSize = new Vector2(100, 100);
        grid.space = 10;
        mask.gameObject.AddComponent<ScrollRect>().content = content;
        FixScrollRect fix = root.AddComponent<FixScrollRect>();
        // The huge speed lets each scroll finish within the three frames that follow a click.
        fix.moveSpeed = 100000;
        fix.btnLeft = Rect("Left", root.transform, 10, 10).gameObject.AddComponent<Button>();
        fix.btnRight = Rect("Right", root.transform, 10, 10).gameObject.AddComponent<Button>();
        // The left button starts hidden, so its being active after the first frame shows that
        // FixScrollRect turned it on.
        fix.btnLeft.gameObject.SetActive(false);
        root.SetActive(true);
        Engine.RunFrame();
        Assert.True(fix.btnLeft.gameObject.activeSelf);
        Assert.False(fix.btnRight.gameObject.activeSelf);

        // Three clicks ask for more travel than the 290 available, and the position must stop
        // exactly at -290.
        for (int i = 0; i < 3; i++)
        {
            Engine.Click("FixList/Left");
            for (int frame = 0; frame < 3; frame++)
            {
                Thread.Sleep(10);
                Engine.RunFrame();
            }
        }
        Assert.Equal(-290, content.localPosition.x, 2);
        Assert.False(fix.btnLeft.gameObject.activeSelf);
        Assert.True(fix.btnRight.gameObject.activeSelf);
        // Add updates the buttons immediately, with no frame run, so hiding the right button first
        // proves the refresh.
        fix.btnRight.gameObject.SetActive(false);
        fix.Add(Rect("Cell5", root.transform, 100, 100).gameObject);
        Assert.True(fix.btnRight.gameObject.activeSelf);
    }

    [Fact]
    public void CustomLayoutGroupsLineUpTheirCellsAndFitTheirSizeToTheCellsShown()
    {
        GameObject root = new GameObject("Layouts");
        root.SetActive(false);
        RectTransform row = Rect("Row", root.transform, 0, 50), column = Rect("Column", root.transform, 80, 0);
        // Sizes of 0 show that the layout groups impose cellSize on their children.
        Rect("A", row, 0, 0);
        Rect("B", row, 0, 0);
        Rect("C", column, 0, 0);
        // An inactive child is not counted, so the column's height covers only C: 50.
        Rect("Hidden", column, 0, 0).gameObject.SetActive(false);
        CustomHorizontalLayoutGroup horizontal = row.gameObject.AddComponent<CustomHorizontalLayoutGroup>();
        horizontal.cellSize = new Vector2(100, 50);
        horizontal.space = 10;
        // Cells beyond the existing children are made from this template. It has no parent, and
        // both groups share it.
        horizontal.orgGo = Rect("Template", null, 0, 0).gameObject;
        CustomVerticalLayoutGroup vertical = column.gameObject.AddComponent<CustomVerticalLayoutGroup>();
        vertical.cellSize = new Vector2(80, 50);
        vertical.space = 10;
        vertical.orgGo = horizontal.orgGo;
        // The layout is applied on enable, because the asserts run without a frame.
        root.SetActive(true);
        // The row is 2·100 + 10 = 210 wide, and the second cell starts at 100 + 10 = 110.
        Assert.Equal(new Vector2(210, 50), row.sizeDelta);
        Assert.Equal(new Vector2(110, 0), ((RectTransform)horizontal.GetCell(1).transform).anchoredPosition);
        Assert.Equal(50, vertical.GetHeight());

        // Showing three cells adds one from the template to the row. The column gets three cells,
        // though one of its two children was the inactive one.
        horizontal.ShowCell(3);
        vertical.ShowCell(3);
        // The third cell sits at 2·110 = 220, and the row grows to 3·100 + 2·10 = 320.
        Assert.Equal(new Vector2(220, 0), ((RectTransform)horizontal.GetCell(2).transform).anchoredPosition);
        Assert.Equal(new Vector2(320, 50), row.sizeDelta);
        // Vertical cells step down by 50 + 10, so cell 2 sits at -120, and the column is 3·50 +
        // 2·10 = 170 high.
        Assert.Equal(new Vector2(0, -120), ((RectTransform)vertical.GetCell(2).transform).anchoredPosition);
        Assert.Equal(170, column.sizeDelta.y);
        Assert.Equal(2, vertical.GetIndex(vertical.GetCell(2)));
        // Shrinking back to one cell deactivates the extra cells rather than removing them, so
        // GetCell(1) still returns an object.
        vertical.ShowCell(1);
        Assert.Equal(50, column.sizeDelta.y);
        Assert.False(vertical.GetCell(1).activeSelf);
    }

    /// <summary>Rows 50 high and 10 apart in a 300-high view: six rows show; scrolling 130 up trades the first two for the next two.</summary>
    [Fact]
    public void LoopScrollRectHoldsCellsForTheRowsItsViewShows()
    {
        RectTransform view = Rect("LoopList", null, 200, 300), content = Rect("Content", view, 200, 0);
        content.anchorMin = content.anchorMax = content.pivot = new Vector2(0, 1);
        content.anchoredPosition = Vector2.zero;
        // The row stride is 50 + 10 = 60, so row k starts 60·k below the content's top. Row 1 is
        // at -60.
        content.gameObject.AddComponent<VerticalLayoutGroup>().spacing = 10;
        LoopVerticalScrollRect loop = view.gameObject.AddComponent<LoopVerticalScrollRect>();
        loop.content = content;
        loop.totalCount = 20;
        // Cells are made without a parent. The Find path below shows the list places them under
        // Content.
        loop.getCell = () => Rect("Cell", null, 200, 50).gameObject;
        // Naming each cell by its index lets Rows report which rows are currently filled.
        loop.fillCell = (cell, index) => cell.name = "Row" + index;
        loop.RefillCells();
        Engine.RunFrame();
        Assert.Equal(new[] { "Row0", "Row1", "Row2", "Row3", "Row4", "Row5" }, Rows(content));
        Assert.Equal(new Vector2(0, -60), ((RectTransform)Engine.Find("LoopList/Content/Row1").transform).anchoredPosition);

        // After scrolling 130, rows 0 and 1 (0–110) leave the view and are reused as rows 6 and 7.
        content.anchoredPosition += new Vector2(0, 130);
        Engine.RunFrame();
        Assert.Equal(new[] { "Row2", "Row3", "Row4", "Row5", "Row6", "Row7" }, Rows(content));
        // The view's pivot is centred, so its top is 150 above its origin. Dropping two rows pulls
        // the content back by 120, leaving its top 130 − 120 = 10 above the view's top.
        Assert.Equal(10, content.TransformPoint(Vector3.zero).y - view.TransformPoint(Vector3.zero).y - 150, 3);
    }

    static string[] Rows(Transform content)
    {
        List<string> rows = new List<string>();
        for (int i = 0; i < content.childCount; i++)
        {
            // Inactive children are skipped, because recycled cells may remain under the content
            // while hidden.
            if (content.GetChild(i).gameObject.activeSelf) rows.Add(content.GetChild(i).name);
        }
        return rows.ToArray();
    }

    [Fact]
    public void ReplaceOverlengthWithTextCutsATextThatIsTooWideAndEndsItWithTheReplacement()
    {
        ReplaceOverlengthWithText fit = Rect("Name", null, 200, 20).gameObject.AddComponent<ReplaceOverlengthWithText>();
        fit.textCom.font = new Font();
        fit.textCom.fontSize = 10;
        fit.SetText("short name");
        Assert.Equal("short name", fit.textCom.text);
        // Assigning the text directly, not through SetText, is still cut once a frame runs.
        fit.textCom.text = "abcdefghijklmnopqrstuvwxyz";
        Engine.RunFrame();
        Assert.Equal("abcdefghijklmno...", fit.textCom.text);
        ((RectTransform)fit.transform).sizeDelta = new Vector2(40, 20);
        fit.SetText("abcdefg");
        Assert.Equal("...", fit.textCom.text);
    }

    [Fact]
    public void RenderingAgentTakesAGraphicOutOfRenderingWhileItIsOutsideItsBoundary()
    {
        Camera camera = new GameObject("AgentCamera").AddComponent<Camera>();
        camera.transform.localPosition = new Vector3(640, 360, 0);
        camera.orthographicSize = 360;
        // Both rects sit at the origin, so the 50-wide item lies fully inside the 200-wide
        // boundary, and the image draws its four-vertex quad.
        RectTransform boundary = Rect("Boundary", null, 200, 200), item = Rect("Item", null, 50, 50);
        Image image = item.gameObject.AddComponent<Image>();
        RenderingAgent agent = item.gameObject.AddComponent<RenderingAgent>();
        agent.UICamera = camera;
        agent.SetBoundary(boundary);
        Engine.RunFrame();
        Assert.Equal(4, Engine.Vertices(image).Count);

        // At x = 300 the item spans 275–325, wholly past the boundary's edge at 100, so the image
        // emits no vertices. Moving it back restores them.
        item.localPosition = new Vector3(300, 0, 0);
        Engine.RunFrame();
        Assert.Empty(Engine.Vertices(image));
        item.localPosition = Vector3.zero;
        Engine.RunFrame();
        Assert.Equal(4, Engine.Vertices(image).Count);
    }

    /// <summary>Menus and sub menus added, removed and added again: the ones shown are the ones in the menu, under their titles.</summary>
    [Fact]
    public void SmartMenuShowsTheMenusAndSubMenusThatItHoldsUnderTheirTitles()
    {
        // The menu needs this hierarchy: a Viewport/Content/SubView chain, a Menu template with
        // Icon, Sign, BG and Text children, and a SubMenu template whose Text sits under a Pivot.
        RectTransform smart = Rect("Smart", Rect("MenuView", null, 300, 300), 300, 300);
        RectTransform sub = Rect("SubView", Rect("Content", Rect("Viewport", smart, 300, 300), 300, 0), 300, 0);
        RectTransform menu = Rect("Menu", sub, 300, 70), item = Rect("SubMenu", sub, 300, 60);
        foreach (RectTransform entry in new[] { menu, item })
        {
            entry.gameObject.AddComponent<LayoutElement>();
            entry.gameObject.AddComponent<Button>();
        }
        foreach (string name in new[] { "Icon", "Sign", "BG" }) Rect(name, menu, 10, 10).gameObject.AddComponent<Image>();
        Rect("Text", menu, 100, 20).gameObject.AddComponent<Text>();
        Rect("Text", Rect("Pivot", item, 100, 20), 100, 20).gameObject.AddComponent<Text>();
        smart.gameObject.AddComponent<ScrollRect>();
        SmartMenu menus = smart.gameObject.AddComponent<SmartMenu>();
        menus.Init();
        string Text(GameObject go) { return go.transform.Find("Text").GetComponent<Text>().text; }
        // A menu counts as shown when the parent of the object returned by GetMenu is active.
        string Menus() { return string.Join(",", Enumerable.Range(0, 3).Select(menus.GetMenu).Where(m => m.transform.parent.gameObject.activeSelf).Select(Text)); }
        string SubMenus() { return string.Join(",", Enumerable.Range(0, 3).Select(i => menus.GetSubMenuPivot(0, i)).Where(p => p != null && p.activeInHierarchy).Select(Text)); }

        foreach (string title in new[] { "A", "B", "C" }) menus.AddMenu(title);
        // Removing slot 1 frees it, and "D" fills that slot instead of being appended.
        menus.RemoveMenu(1);
        menus.AddMenu("D");
        Assert.Equal("A,D,C", Menus());
        menus.RemoveMenu(0);
        // The second removal of slot 0 hits an emptied slot and changes nothing, since two menus,
        // D and C, stay in view. Indices name slots, not positions.
        menus.RemoveMenu(0);
        Assert.Equal(2, menus.GetMenuInView());
        menus.AddMenu("E");
        Assert.Equal("E,D,C", Menus());

        foreach (string title in new[] { "x", "y", "z" }) menus.AddSubMenu(0, title);
        // Sub menus stay hidden until their menu is clicked open.
        Assert.Equal("", SubMenus());
        menus.OnClickMenu(0);
        Assert.Equal("x,y,z", SubMenus());
        menus.RemoveSubMenu(0, 1);
        // Clicking the menu twice ends with its sub menus shown again, without the removed "y".
        menus.OnClickMenu(0);
        menus.OnClickMenu(0);
        Assert.Equal("x,z", SubMenus());
        Assert.Equal(2, menus.GetSubMenusCount(0));
        menus.RemoveSubMenus(0);
        // After all sub menus are cleared, a new one shows at once, because the menu stays open.
        menus.AddSubMenu(0, "w");
        Assert.Equal("w", SubMenus());
    }
}
