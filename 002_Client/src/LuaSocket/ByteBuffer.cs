using System.Text;
using System.IO;

namespace LuaSocket
{
    public class ByteBuffer
    {
        MemoryStream stream;

        public ByteBuffer()
        {
            stream = new MemoryStream();
        }

        public ByteBuffer(byte[] data)
        {
            stream = new MemoryStream(data);
        }

        public void Close()
        {
            if (stream != null)
            {
                stream.Close();
                stream = null;
            }
        }

        void LogForByteBuffer(object v)
        {
#if DEBUG_MODE
            long pos = stream.Position;
            byte[] buffer = GetBytes((int)pos, (int)(stream.Length - pos));
            LogUtil.ByteArrayLog("LOG_BYTE_BUFFER", buffer, false);
#endif
        }

        //写入一个byte
        public void WriteByte(byte v)
        {
            stream.WriteByte(v);
            LogForByteBuffer(v);
        }

        //写入一个int
        public void WriteInt(int v)
        {
            SerializeHelper.WriteInt32(stream, v);
            LogForByteBuffer(v);
        }

        //写入一个short
        public void WriteShort(short v)
        {
            SerializeHelper.WriteInt16(stream, v);
            LogForByteBuffer(v);
        }

        public void WriteLong(string v)
        {
            SerializeHelper.WriteInt64(stream, long.Parse(v));
            LogForByteBuffer(v);
        }

        //写入一个float
        public void WriteFloat(float v)
        {
            SerializeHelper.WriteFloat(stream, v);
            LogForByteBuffer(v);
        }

        //写入一个string不带长度  
        public void WriteString(string v)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(v);
            stream.Write(bytes, 0, bytes.Length);
            LogForByteBuffer(v);
        }

        //写入一个byte[]
        public void WriteByteArray(byte[] buf)
        {
            if (buf != null)
            {
                stream.Write(buf, 0, buf.Length);
                LogForByteBuffer(buf);
            }
        }

        //读一个byte
        public int ReadByte()
        {
            return stream.ReadByte();
        }

        //读一个int
        public int ReadInt()
        {
            return SerializeHelper.ReadInt32(stream);
        }

        //读一个short
        public short ReadShort()
        {
            return SerializeHelper.ReadInt16(stream);
        }

        //读一个ushort
        public ushort ReadUShort()
        {
            return SerializeHelper.ReadUInt16(stream);
        }

        public string ReadLong()
        {
            return SerializeHelper.ReadInt64(stream).ToString();
        }

        //读一个float
        public float ReadFloat()
        {
            return SerializeHelper.ReadFloat(stream);
        }

        //读一个指定长度的string
        public string ReadString(int len)
        {
            byte[] bytes = new byte[len];
            stream.Read(bytes, 0, bytes.Length);
            return Encoding.UTF8.GetString(bytes);
        }

        //读一个指定长度的byte[]
        public byte[] ReadByteArray(int len)
        {
            byte[] bytes = new byte[len];
            stream.Read(bytes, 0, bytes.Length);
            return bytes;
        }

        //转换为byte[]
        public byte[] ToBytes()
        {
            return stream.ToArray();
        }

        //获取byte[]
        public byte[] GetBytes(int start, int len)
        {
            byte[] bytes = new byte[len];
            System.Array.Copy(stream.ToArray(), start, bytes, 0, len);
            return bytes;
        }

        public void SetBytes(byte[] buf, int start, int len)
        {
            stream.Write(buf, start, len);
        }

        public bool IsEnd()
        {
            return stream.Position >= stream.Length;
        }

        public void PrintLog(string type, string str)
        {
        }
    }
}
