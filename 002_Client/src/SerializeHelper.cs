using System;
using System.Buffers.Binary;
using System.IO;

/// <summary>
/// Big-endian primitives on a stream: the byte order of the game's protocol (Client.CProto) and of the packets that
/// the Lua scripts build with LuaSocket.ByteBuffer. A read past the end of the stream throws EndOfStreamException.
/// </summary>
public static class SerializeHelper
{
    public static void WriteInt16(Stream stream, short v) { Write(stream, 2, b => BinaryPrimitives.WriteInt16BigEndian(b, v)); }

    public static void WriteUInt16(Stream stream, ushort v) { Write(stream, 2, b => BinaryPrimitives.WriteUInt16BigEndian(b, v)); }

    public static void WriteInt32(Stream stream, int v) { Write(stream, 4, b => BinaryPrimitives.WriteInt32BigEndian(b, v)); }

    public static void WriteInt64(Stream stream, long v) { Write(stream, 8, b => BinaryPrimitives.WriteInt64BigEndian(b, v)); }

    public static void WriteFloat(Stream stream, float v) { Write(stream, 4, b => BinaryPrimitives.WriteSingleBigEndian(b, v)); }

    public static short ReadInt16(Stream stream) { return BinaryPrimitives.ReadInt16BigEndian(Read(stream, 2)); }

    public static ushort ReadUInt16(Stream stream) { return BinaryPrimitives.ReadUInt16BigEndian(Read(stream, 2)); }

    public static int ReadInt32(Stream stream) { return BinaryPrimitives.ReadInt32BigEndian(Read(stream, 4)); }

    public static long ReadInt64(Stream stream) { return BinaryPrimitives.ReadInt64BigEndian(Read(stream, 8)); }

    public static float ReadFloat(Stream stream) { return BinaryPrimitives.ReadSingleBigEndian(Read(stream, 4)); }

    static void Write(Stream stream, int count, Action<byte[]> fill)
    {
        byte[] bytes = new byte[count];
        fill(bytes);
        stream.Write(bytes, 0, count);
    }

    static byte[] Read(Stream stream, int count)
    {
        byte[] bytes = new byte[count];
        stream.ReadExactly(bytes, 0, count);
        return bytes;
    }
}
