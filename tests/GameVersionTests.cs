/*
 * Checks GameVersion's parsing, comparison and update rules, using a helper that builds a version
 * from three numbers and a force flag. Create must read back whatever ToString(true) writes,
 * including the force flag, and it falls back to 0.0.0 for null or for too few parts.
 */
using Xunit;

public class GameVersionTests
{
    static GameVersion V(int main, int sub, int tiny, bool force = false)
    {
        return new GameVersion { Main = main, Sub = sub, Tiny = tiny, isForceUpdate = force };
    }

    [Fact]
    public void CreateReadsWhatToStringTrueWrites()
    {
        // Plain ToString() prints only the numbers, so the forced version reads back as 2.5.7.
        GameVersion forced = GameVersion.Create(V(2, 5, 7, true).ToString(true));
        Assert.Equal("2.5.7", forced.ToString());
        Assert.True(forced.isForceUpdate);
        // Surrounding whitespace and the newline are trimmed before parsing.
        GameVersion plain = GameVersion.Create(" 1.0.3\n");
        Assert.Equal("1.0.3", plain.ToString());
        Assert.False(plain.isForceUpdate);
        Assert.Equal("0.0.0", GameVersion.Create(null).ToString());
        Assert.Equal("0.0.0", GameVersion.Create("1.2").ToString());
    }

    [Fact]
    public void CompareByNumbersAndNullAsNull()
    {
        GameVersion none = null;
        Assert.True(none == null);
        Assert.False(V(1, 0, 0) == null);
        Assert.True(V(1, 0, 0) != null);
        Assert.True(V(1, 2, 3) == V(1, 2, 3));
        // The == operator compares numbers, but Equals does not, so two separate 1.2.3 objects are
        // == yet not Equals.
        Assert.False(V(1, 2, 3).Equals(V(1, 2, 3)));
        Assert.True(V(2, 0, 0) > V(1, 9, 9));
        Assert.False(V(1, 2, 3) > V(1, 2, 3));
    }

    [Fact]
    public void AppUpdateOnNewerMainOrSubAndResourcesOnNewerOrForcedVersion()
    {
        // The app needs updating only when main or sub rises: 1.0.5 to 1.1.0 needs it, and 1.0.0
        // to 1.0.9 does not.
        Assert.True(GameVersion.IsNeedUpdateApk(V(1, 0, 5), V(1, 1, 0)));
        Assert.True(GameVersion.IsNeedUpdateApk(V(1, 9, 0), V(2, 0, 0)));
        Assert.False(GameVersion.IsNeedUpdateApk(V(1, 0, 0), V(1, 0, 9)));
        Assert.False(GameVersion.IsNeedUpdateApk(V(2, 0, 0), V(1, 9, 9)));

        Assert.True(GameVersion.IsNeedUpdateRes(V(1, 0, 0), V(1, 0, 1)));
        Assert.False(GameVersion.IsNeedUpdateRes(V(1, 0, 1), V(1, 0, 1)));
        Assert.False(GameVersion.IsNeedUpdateRes(V(1, 0, 2), V(1, 0, 1)));
        // A forced remote version triggers a resource update even when it is older, so 1.0.2
        // against forced 1.0.1 updates; an equal forced version does not.
        Assert.True(GameVersion.IsNeedUpdateRes(V(1, 0, 2), V(1, 0, 1, true)));
        Assert.False(GameVersion.IsNeedUpdateRes(V(1, 0, 1), V(1, 0, 1, true)));
    }
}
