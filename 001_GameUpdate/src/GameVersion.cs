using System;
public class GameVersion
{
    public int Main;
    public int Sub;
    public int Tiny;
    public GameVersion()
    {
    }

    public GameVersion(GameVersion gam)
    {
        this.Main = gam.Main;
        this.Sub = gam.Sub;
        this.Tiny = gam.Tiny;
    }

    /// <summary>
    /// Only a string of exactly three dot-separated parts is parsed, e.g. "1.2.3" gives 1, 2, 3,
    /// while "1.2" returns 0.0.0. A non-numeric part throws.
    /// </summary>
    public static GameVersion AnalyseVersion(string version)
    {
        GameVersion config = new GameVersion();
        char[] separator = new char[] { '.' };
        string[] strArray = version.Split(separator);
        if (strArray.Length == 3)
        {
            config.Main = Convert.ToInt32(strArray[0]);
            config.Sub = Convert.ToInt32(strArray[1]);
            config.Tiny = Convert.ToInt32(strArray[2]);
        }
        return config;
    }

    /// <summary>
    /// Equals checks identity, whereas == compares the three numbers.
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
        return (this.Main + "." + this.Sub + "." + this.Tiny);
    }

    public static bool operator ==(GameVersion gv0, GameVersion gv1)
    {
        return ((((gv0.Main == gv1.Main) && (gv0.Sub == gv1.Sub)) && (gv0.Tiny == gv1.Tiny)));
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
        return (gv0.Tiny > gv1.Tiny);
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
