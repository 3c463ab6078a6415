using System;
public class GameVersion
{
    public int Main;
    public int Sub;
    public int Tiny;
    /// <summary>
    /// Set on a remote version whose resources replace the client's even when they are not newer, e.g.
    /// to roll back. The version files mark it as "Main.Sub.Tiny|1".
    /// </summary>
    public bool isForceUpdate;
    public GameVersion()
    {
    }

    public GameVersion(GameVersion other)
    {
        this.Main = other.Main;
        this.Sub = other.Sub;
        this.Tiny = other.Tiny;
    }

    /// <summary>
    /// Only a string of exactly three dot-separated parts is parsed, e.g. "1.2.3" gives 1, 2, 3,
    /// while "1.2" returns 0.0.0. A non-numeric part throws.
    /// </summary>
    public static GameVersion AnalyseVersion(string version)
    {
        GameVersion result = new GameVersion();
        string[] parts = version.Split('.');
        if (parts.Length == 3)
        {
            result.Main = Convert.ToInt32(parts[0]);
            result.Sub = Convert.ToInt32(parts[1]);
            result.Tiny = Convert.ToInt32(parts[2]);
        }
        return result;
    }

    /// <summary>
    /// Reads a version file: "Main.Sub.Tiny", then "|1" when isForceUpdate is set (what ToString(true)
    /// writes). Null or empty text gives 0.0.0.
    /// </summary>
    public static GameVersion Create(string content)
    {
        string[] parts = (content ?? string.Empty).Trim().Split('|');
        GameVersion version = AnalyseVersion(parts[0].Trim());
        version.isForceUpdate = parts.Length > 1 && parts[1].Trim() == "1";
        return version;
    }

    /// <summary>
    /// The app is out of date when the remote Main.Sub is newer than the installed one; Tiny counts
    /// resources only.
    /// </summary>
    public static bool IsNeedUpdateApk(GameVersion local, GameVersion remote)
    {
        return remote.Main > local.Main || (remote.Main == local.Main && remote.Sub > local.Sub);
    }

    /// <summary>
    /// Resources are out of date when the remote version is newer than the current one, or differs from it
    /// while the remote is marked isForceUpdate.
    /// </summary>
    public static bool IsNeedUpdateRes(GameVersion current, GameVersion remote)
    {
        return remote > current || (remote.isForceUpdate && remote != current);
    }

    /// <summary>
    /// Equals checks identity, whereas == compares the three numbers; null equals only null.
    /// </summary>
    public override bool Equals(object obj)
    {
        return ReferenceEquals(this, obj);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override string ToString()
    {
        return this.Main + "." + this.Sub + "." + this.Tiny;
    }

    /// <summary>With withForceFlag, the file content that Create reads back, isForceUpdate included.</summary>
    public string ToString(bool withForceFlag)
    {
        return withForceFlag ? ToString() + "|" + (isForceUpdate ? "1" : "0") : ToString();
    }

    public static bool operator ==(GameVersion gv0, GameVersion gv1)
    {
        if (ReferenceEquals(gv0, null) || ReferenceEquals(gv1, null)) return ReferenceEquals(gv0, gv1);
        return gv0.Main == gv1.Main && gv0.Sub == gv1.Sub && gv0.Tiny == gv1.Tiny;
    }

    /// <summary>
    /// Compares Main, then Sub, then Tiny, e.g. 2.0.0 &gt; 1.9.9 is true, and equal versions give
    /// false.
    /// </summary>
    public static bool operator >(GameVersion gv0, GameVersion gv1)
    {
        if (gv0.Main > gv1.Main)
        {
            return true;
        }
        if (gv0.Main < gv1.Main)
        {
            return false;
        }
        if (gv0.Sub > gv1.Sub)
        {
            return true;
        }
        if (gv0.Sub < gv1.Sub)
        {
            return false;
        }
        return gv0.Tiny > gv1.Tiny;
    }

    public static bool operator !=(GameVersion gv0, GameVersion gv1)
    {
        return !(gv0 == gv1);
    }

    public static bool operator <(GameVersion gv0, GameVersion gv1)
    {
        throw new Exception("nerver use this function!");
    }
}
