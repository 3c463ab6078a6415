/*
 * TxtConfig parses key=value lines only when Analyze runs: it trims spaces, keeps later equals
 * signs inside the value, skips lines without one and rejects duplicate keys.
 */
using System;
using Xunit;

public class TxtConfigTests
{
    [Fact]
    public void KeyValueLinesWithSpacesOrEqualsAndExtraPartsRejoined()
    {
        TxtConfig config = new TxtConfig();
        Assert.False(config.Analyze());
        config.Load("a = 1\r\nb=two\nurl = http://h/p?x=1\ndir = C:/my dir/file\nlonely\n");
        // Loading null after real text leaves that text in place, since Analyze still finds every
        // key.
        config.Load(null);
        Assert.True(config.Analyze());
        Assert.Equal(1, config.GetInt("a", 9));
        Assert.Equal(9, config.GetInt("missing", 9));
        Assert.Equal("two", config.GetString("b", null));
        Assert.Equal("http://h/p?x=1", config.GetString("url", null));
        Assert.Equal("C:/my dir/file", config.GetString("dir", null));
        Assert.False(config.ContainsKey("lonely"));
        // GetInt parses the stored text, so a non-numeric value throws rather than falling back to
        // the default.
        Assert.Throws<FormatException>(() => config.GetInt("b", 0));
    }

    [Fact]
    public void DuplicateKeyThrows()
    {
        TxtConfig config = new TxtConfig();
        config.Load("a=1\na=2");
        Assert.Throws<ArgumentException>(() => config.Analyze());
    }
}
