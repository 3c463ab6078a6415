/*
 * Builds LRichText, LuiHelper and RichText content under named roots and reads the built children
 * back by path; it also checks the string helpers and ChatUtils.ParseContent directly. xUnit
 * creates a new instance for every test, so the constructor resets the static font and sprite
 * hooks each time, and the sprites list starts empty even after a test has swapped a hook. The
 * layout numbers below treat each character as wide as its font size and each sprite as 30 by 30.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lui;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

public class RichTextTests
{
    /// <summary>
    /// Sprite names, in the order they are requested.
    /// </summary>
    readonly List<string> sprites = new List<string>();

    public RichTextTests()
    {
        LRichText.DefaultFont = new Font();
        LRichText.SetSpriteAction = (image, name, nativeSize) => sprites.Add(name);
        LRichText.GetSpriteSizeFunc = name => new Vector2(30, 30);
    }

    static GameObject Root(string name)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<RectTransform>().sizeDelta = new Vector2(300, 10);
        return go;
    }

    static RectTransform Piece(string path) { return (RectTransform)Engine.Find(path).transform; }

    static string TextOf(string path) { return Engine.Find(path).GetComponent<Text>().text; }

    [Fact]
    public void LRichTextLaysOutTextLinkAndImageWithinItsWidthAndAClickOnTheLinkReachesItsHandler()
    {
        LRichText rtf = Root("Chat1").AddComponent<LRichText>();
        string clicked = null;
        rtf.onClickHandler = data => clicked = data;
        rtf.maxLineWidth = 220;
        rtf.insertText("Hi ", Color.white, 20, string.Empty);
        rtf.insertHyperLink("[sword]", Color.blue, 20, "12");
        rtf.insertImage("gem", 0, 0, Color.white, false, string.Empty);
        rtf.reloadData();

        Assert.Equal(200, rtf.realLineWidth);
        Assert.Equal(50, rtf.realLineHeight);
        Assert.Equal(new[] { "gem" }, sprites);
        // Children are named by element type plus insertion index, so the link is AttachmentLink1
        // and the image is Image2.
        Assert.Equal(new Vector2(60, 0), Piece("Chat1/AttachmentLink1").anchoredPosition);
        Assert.Equal(new Vector2(0, -20), Piece("Chat1/Image2").anchoredPosition);
        Assert.True(Engine.Click("Chat1/AttachmentLink1"));
        Assert.Equal("12", clicked);
        clicked = null;
        Engine.Click("Chat1/Text0");
        Assert.Null(clicked);
    }

    [Fact]
    public void LRichTextBreaksTextsBetweenCharactersAndMovesWholeElementsToTheNextLine()
    {
        LRichText rtf = Root("Chat2").AddComponent<LRichText>();
        GameObject pressed = null;
        rtf.onClickButtonHandler = (data, button) => pressed = data == "buy" ? button : null;
        rtf.maxLineWidth = 100;
        rtf.verticalSpace = 4;
        rtf.insertText("abcdefg\nh", Color.white, 20, string.Empty);
        rtf.insertButton("btn", 60, 30, "Buy", 10, Color.black, "buy");
        rtf.insertNewline(1);
        rtf.insertUnderLineText("xy", Color.red, 10, string.Empty);
        rtf.reloadData();

        Text[] texts = Engine.Find("Chat2").GetComponentsInChildren<Text>();
        // At size 20, five characters fill the width of 100, so abcdefg breaks into abcde and fg,
        // and the newline starts h on line three.
        Assert.Equal(new[] { "abcde", "fg", "h" }, texts.Take(3).Select(t => t.text));
        Assert.Equal(new Vector2(0, -24), texts[1].rectTransform.anchoredPosition);
        // Line three starts at -48, since each line above takes 20 plus the vertical space of 4.
        // The 30-high button sets that line's height, and the 20-high h sits at its bottom, 10
        // lower, at -58.
        Assert.Equal(new Vector2(0, -58), texts[2].rectTransform.anchoredPosition);
        Assert.Equal(new Vector2(20, -48), Piece("Chat2/Button1").anchoredPosition);
        Assert.Equal("Buy", TextOf("Chat2/Button1/Text"));
        // The newline element ends line three, so the underlined run starts at -48 - 30 - 4 = -82,
        // and the total height is 82 + 10 = 92.
        Assert.Equal(new Vector2(0, -82), Piece("Chat2/UnderLineText3").anchoredPosition);
        Assert.NotNull(Engine.Find("Chat2/UnderLineText3/UnderLine").GetComponent<Image>());
        Assert.Equal(100, rtf.realLineWidth);
        Assert.Equal(92, rtf.realLineHeight);
        Engine.Click("Chat2/Button1/Text");
        Assert.Same(Engine.Find("Chat2/Button1"), pressed);
        // With maxLineHeight 30, the button's line, which starts 48 down, is no longer built.
        rtf.maxLineHeight = 30;
        rtf.reloadData();
        Assert.Null(Engine.Find("Chat2/Button1"));
    }

    [Fact]
    public void AGifShowsTheFramesThatGetSpriteSizeFuncKnowsInTurn()
    {
        // fire2 has no size, so the gif is expected to cycle through fire0 and fire1 only.
        LRichText.GetSpriteSizeFunc = name => name == "fire2" ? Vector2.zero : new Vector2(30, 30);
        LRichText rtf = Root("Chat3").AddComponent<LRichText>();
        rtf.insertGif("fire{0}", 0.01f, string.Empty);
        rtf.reloadData();
        // Frames run 15 ms apart against the 0.01 s frame time, at most 40 times, until four
        // frames have been set.
        for (int i = 0; i < 40 && sprites.Count < 4; i++)
        {
            System.Threading.Thread.Sleep(15);
            Engine.RunFrame();
        }

        Assert.Equal(new[] { "fire0", "fire1", "fire0", "fire1" }, sprites.Take(4));
    }

    [Fact]
    public void InitHudRtfLaysOutColouredTextsAndEmojiAndSetFormatContentLaysOutAnew()
    {
        GameObject go = Root("Hud");
        LRichText rtf = LuiHelper.InitHudRtf(go, "Lv3 [simple_txt|#FF0000|Boss][emoji|skull]", Color.white, 10);

        Assert.Same(rtf, go.GetComponent<LRichText>());
        Assert.Equal("Lv3 ", TextOf("Hud/Text0"));
        Assert.Equal(Color.red, Engine.Find("Hud/Text1").GetComponent<Text>().color);
        Assert.Equal(new[] { "skull" }, sprites);
        // The emoji is expected at 25 by 25, not the 30 that GetSpriteSizeFunc returns.
        Assert.Equal(new Vector2(25, 25), Piece("Hud/Image2").sizeDelta);
        rtf.SetFormatContent("[simple_txt|#00FF00|ok]");
        Assert.Equal("ok", TextOf("Hud/Text0"));
        Assert.Single(go.GetComponentsInChildren<Text>());
    }

    [Fact]
    public void AddLRichTextMakesLinksOfAttachmentsAndAddLUnderLineTextAClickableUnderlinedRun()
    {
        GameObject go = Root("Say");
        // Angle brackets mark an emoji and [id.name] an attachment link; the link shows the text
        // without the id, and a click passes the whole token.
        LRichText rtf = LuiHelper.AddLRichText(go, "hi<smile>[12.sword]", Color.white, Color.blue);
        string clicked = null;
        rtf.onClickHandler = data => clicked = data;

        Assert.Equal("hi", TextOf("Say/Text0"));
        Assert.Equal(LuiHelper.outlineColor, Engine.Find("Say/Text0").GetComponent<Outline>().effectColor);
        Assert.Equal(new[] { "smile" }, sprites);
        Assert.Equal("[sword]", TextOf("Say/AttachmentLink2"));
        Engine.Click("Say/AttachmentLink2");
        Assert.Equal("[12.sword]", clicked);
        // AddLUnderLineText adds to the existing LRichText instead of making a new one, so the run
        // becomes element 3.
        Assert.Same(rtf, LuiHelper.AddLUnderLineText(go, "[x]", Color.red, 20, "u1"));
        Engine.Click("Say/UnderLineText3");
        Assert.Equal("u1", clicked);
        Assert.NotNull(Engine.Find("Say/UnderLineText3/UnderLine"));
    }

    [Fact]
    public void LinkParsersReadAttachmentsAndEmoji()
    {
        int id;
        string text;
        Assert.Equal((int)ElementType.AttachmentLink, LuiHelper.GetType("[12.sword]"));
        // A number before the dot makes an attachment link; anything else makes an underlined
        // text.
        Assert.Equal((int)ElementType.UnderLineText, LuiHelper.GetType("[a.sword]"));
        Assert.False(LuiHelper.CheckHydra("12."));
        Assert.Equal(12, LuiHelper.GetAttachmentID("[12.sword]"));
        Assert.Equal(-1, LuiHelper.GetAttachmentID("<12.sword>"));
        Assert.Equal("smile", LuiHelper.GetEmojiName("<smile>"));
        Assert.Equal(string.Empty, LuiHelper.GetEmojiName("[smile]"));
        // For [12.a.b] the call returns 1 and splits out the id 12 and the text a.
        Assert.Equal(1, LuiHelper.GetHydraLinkData("[12.a.b]", out id, out text));
        Assert.Equal(12, id);
        Assert.Equal("a", text);
    }

    [Fact]
    public void LxStringUtilsCutSplitAndConvert()
    {
        // SubString takes a start and a length, and Split treats each character of its second
        // argument as a separator.
        Assert.Equal("bc", LxStringUtils.SubString("abcd", 1, 2));
        Assert.Equal(new[] { "a", "b", "c" }, LxStringUtils.Split("a|b#c", "|#"));
        Assert.Null(LxStringUtils.Split(string.Empty, "|"));
        Assert.Equal(-1, LxStringUtils.GetChar("a", 1));
        Assert.Equal("0A", LxStringUtils.DecToHexString(10));
        Assert.Equal(new Color(1, 128 / 255f, 0, 1), LxStringUtils.HexToColor("#FF8000"));
        Assert.Equal("error", LxStringUtils.RemoveBothEnds("a"));
        Assert.False(LxStringUtils.IsInt("1.5"));
    }

    [Theory]
    [InlineData("hi<smile>there", "hi|<smile>|there")]
    [InlineData("a[1.x]<b>", "a|[1.x]|<b>")]
    [InlineData("ab<", "ab<")]
    [InlineData("<a>[", "<a>|[")]
    [InlineData("ab<c]", "ab<c]")]
    [InlineData("x[y>", "x[y>")]
    [InlineData("", "")]
    public async Task ParseContentSplitsPlainRunsAndTokensAndKeepsEveryCharacter(string text, string parts)
    {
        // ParseContent runs on a worker with a five-second limit, so a token that keeps the parser
        // busy fails the test instead of hanging it.
        Task<string[]> split = Task.Run(() => Chat.ChatUtils.ParseContent(text));
        Assert.Same(split, await Task.WhenAny(split, Task.Delay(5000)));
        // Tokens come out whole and no character is lost. A trailing opener after a token becomes
        // its own part, while a lone opener or a pair of brackets that do not match stays inside
        // the plain run.
        Assert.Equal(parts, string.Join("|", await split));
    }

    [Fact]
    public void RichTextHrefClickReachesOnHrefClick()
    {
        RichText rich = Root("Notice").AddComponent<RichText>();
        rich.fontSize = 10;
        rich.text = "<a href=item_7>abcdefghij</a>";
        string clicked = null;
        rich.onHrefClick.AddListener(name => clicked = name);
        Engine.RunFrame();

        Engine.Click("Notice");
        Assert.Equal("item_7", clicked);
    }

    [Fact]
    public void RichTextLoadsQuadsThroughFunLoadSpriteAndBoxesEachHref()
    {
        RichText.funLoadSprite = (image, name) => sprites.Add(name);
        GameObject go = Root("Mail");
        go.GetComponent<RectTransform>().sizeDelta = new Vector2(700, 10);
        RichText rich = go.AddComponent<RichText>();
        rich.fontSize = 10;
        rich.text = "<a href=a>xy</a><quad name=gem size=30 /><a href=b>z</a>";
        List<string> clicked = new List<string>();
        rich.onHrefClick.AddListener(clicked.Add);
        Engine.RunFrame();
        Engine.RunFrame();

        Assert.Contains("gem", sprites);
        RectTransform quad = (RectTransform)Engine.Find("Mail/Image").transform;
        Assert.True(quad.sizeDelta == new Vector2(30, 30));
        // The expected x is written as minus half the 700 width, plus 230, plus 15, which is half
        // the quad's size.
        Assert.Equal(-350 + 230 + 15, quad.anchoredPosition.x, 3);
        // The clicks land left, middle and right on the line; only the outer two reach an href,
        // giving a and then b.
        foreach (float x in new[] { -225f, 0f, 245f }) rich.OnPointerClick(new PointerEventData(null) { position = new Vector2(x, 0) });
        Assert.Equal(new[] { "a", "b" }, clicked);

        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
        // Under de-DE the decimal separator is a comma, yet the percent size must still read as
        // 25.5% of font size 10, that is 2.55.
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            rich.text = "<quad name=gem size=25.5% />";
        }
        finally
        {
            System.Globalization.CultureInfo.CurrentCulture = culture;
        }
        Assert.Equal(2.55f, quad.sizeDelta.x, 3);
    }
}
