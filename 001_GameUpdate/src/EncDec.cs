/// <summary>The dll bundles hold plain dlls.</summary>
public static class EncDec
{
    /// <summary>Hands the bytes on unchanged.</summary>
    public static byte[] Dec2(byte[] data) { return data; }
}
