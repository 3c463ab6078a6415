using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using GameBase.UtilsExt;
using UnityEngine;

namespace Client
{
    /// <summary>
    /// The game's wire format. A frame is a 2-byte big-endian length and that many payload bytes; the payload starts with
    /// a type byte (PType). A message payload is the type byte, the 16-bit protocol number (__ID) and the message's
    /// public fields in declaration order: int 4 bytes, long 8 bytes (big-endian), bool 1 byte, string a 2-byte length
    /// and its UTF-8 bytes, an array (int[], string[], p_*[]) a 2-byte count and its items, a p_* class its own fields
    /// (a null string, array or class goes as empty, or as a new one). The seed and packet id that ProtoLayer hands to
    /// WrapperBytes and UnWrapperBytes leave the bytes as they are.
    /// </summary>
    public class CProto
    {
        public enum PType : byte
        {
            /// <summary>Connect and reconnect handshakes, both ways.</summary>
            connect = 2,
            /// <summary>A message class, encoded here.</summary>
            buff = 3,
            /// <summary>A message of the Lua scripts (LuaSocket.ByteBuffer): its number, then bytes only Lua reads.</summary>
            lua = 4,
            /// <summary>The heartbeat's request (ProtoLayer.pingBytes) and its answer.</summary>
            ping = 5,
            pong = 6,
            /// <summary>A message class, decoded as buff is.</summary>
            specpt = 7,
        }

        /// <summary>A message class and its protocol number.</summary>
        public class CIdDef
        {
            public int id;
            public Type type;
        }

        /// <summary>Every message class of the Client namespace by its class name.</summary>
        public static readonly Dictionary<string, CIdDef> m_nameDic = new Dictionary<string, CIdDef>();
        static readonly Dictionary<int, CIdDef> s_tocDic = new Dictionary<int, CIdDef>();
        static readonly Dictionary<Type, FieldInfo[]> s_fields = new Dictionary<Type, FieldInfo[]>();

        static CProto()
        {
            foreach (Type type in typeof(CProto).Assembly.GetTypes().Where(t => t.Namespace == "Client" && t.IsSubclassOf(typeof(BaseToSC)) && !t.IsAbstract))
            {
                CIdDef def = new CIdDef { id = ((BaseToSC)Activator.CreateInstance(type)).__ID(), type = type };
                m_nameDic[type.Name] = def;
                if (type.Name.EndsWith("_toc"))
                {
                    s_tocDic[def.id] = def;
                }
            }
        }

        /// <summary>The big-endian 16-bit value at offset.</summary>
        public static short DecodeInt16(byte[] bytes, int offset)
        {
            return (short)(bytes[offset] << 8 | bytes[offset + 1]);
        }

        /// <summary>The frame of a payload.</summary>
        public byte[] WrapperBytes(byte[] bytes, int seed, int packId)
        {
            byte[] frame = new byte[2 + bytes.Length];
            frame[0] = (byte)(bytes.Length >> 8);
            frame[1] = (byte)bytes.Length;
            Array.Copy(bytes, 0, frame, 2, bytes.Length);
            return frame;
        }

        /// <summary>The payload size of the frame at the start of buf's first len bytes; -1 while it is incomplete.</summary>
        public int UnWrapperBytes(byte[] buf, int len, int seed, int packId)
        {
            if (len < 2)
            {
                return -1;
            }
            int size = (ushort)DecodeInt16(buf, 0);
            return len < 2 + size ? -1 : size;
        }

        /// <summary>Takes the first complete frame out of buf (the rest moves to the front); its payload, or null.</summary>
        public byte[] GetUnWrapperBytes(byte[] buf, ref int len, int seed, int packId)
        {
            int size = UnWrapperBytes(buf, len, seed, packId);
            if (size < 0)
            {
                return null;
            }
            byte[] payload = new byte[size];
            Array.Copy(buf, 2, payload, 0, size);
            len -= 2 + size;
            Array.Copy(buf, 2 + size, buf, 0, len);
            return payload;
        }

        /// <summary>A message class as a buff payload.</summary>
        public byte[] ProtoToBytes(object o)
        {
            MemoryStream stream = new MemoryStream();
            stream.WriteByte((byte)PType.buff);
            SerializeHelper.WriteInt16(stream, (short)((BaseToSC)o).__ID());
            Encode(stream, o.GetType(), o);
            Log("send", o);
            return stream.ToArray();
        }

        /// <summary>The reply (_toc) that the rest of a buff or specpt payload holds; null for a number with no reply class.</summary>
        public object GetProtoObject(PType type, Stream stream, out int pid)
        {
            pid = SerializeHelper.ReadInt16(stream);
            CIdDef def;
            if (!s_tocDic.TryGetValue(pid, out def))
            {
                return null;
            }
            object o = Decoder(stream, def.type);
            Log("receive", o);
            return o;
        }

        public void Encoder<T>(Stream stream, T value)
        {
            Encode(stream, typeof(T), value);
        }

        void Encode(Stream stream, Type type, object value)
        {
            if (type == typeof(int))
            {
                SerializeHelper.WriteInt32(stream, (int)value);
            }
            else if (type == typeof(long))
            {
                SerializeHelper.WriteInt64(stream, (long)value);
            }
            else if (type == typeof(bool))
            {
                stream.WriteByte((bool)value ? (byte)1 : (byte)0);
            }
            else if (type == typeof(string))
            {
                byte[] bytes = Encoding.UTF8.GetBytes((string)value ?? string.Empty);
                SerializeHelper.WriteUInt16(stream, (ushort)bytes.Length);
                stream.Write(bytes, 0, bytes.Length);
            }
            else if (type.IsArray)
            {
                Array items = (Array)value ?? Array.CreateInstance(type.GetElementType(), 0);
                SerializeHelper.WriteUInt16(stream, (ushort)items.Length);
                foreach (object item in items)
                {
                    Encode(stream, type.GetElementType(), item);
                }
            }
            else
            {
                value = value ?? Activator.CreateInstance(type);
                foreach (FieldInfo field in Fields(type))
                {
                    Encode(stream, field.FieldType, field.GetValue(value));
                }
            }
        }

        /// <summary>A value of the type, read as Encoder writes it.</summary>
        public object Decoder(Stream stream, Type type)
        {
            if (type == typeof(int))
            {
                return SerializeHelper.ReadInt32(stream);
            }
            if (type == typeof(long))
            {
                return SerializeHelper.ReadInt64(stream);
            }
            if (type == typeof(bool))
            {
                int b = stream.ReadByte();
                if (b < 0)
                {
                    throw new EndOfStreamException();
                }
                return b != 0;
            }
            if (type == typeof(string))
            {
                byte[] bytes = new byte[SerializeHelper.ReadUInt16(stream)];
                stream.ReadExactly(bytes, 0, bytes.Length);
                return Encoding.UTF8.GetString(bytes);
            }
            if (type.IsArray)
            {
                Array items = Array.CreateInstance(type.GetElementType(), SerializeHelper.ReadUInt16(stream));
                for (int i = 0; i < items.Length; i++)
                {
                    items.SetValue(Decoder(stream, type.GetElementType()), i);
                }
                return items;
            }
            object o = Activator.CreateInstance(type);
            foreach (FieldInfo field in Fields(type))
            {
                field.SetValue(o, Decoder(stream, field.FieldType));
            }
            return o;
        }

        /// <summary>The public instance fields in declaration order.</summary>
        static FieldInfo[] Fields(Type type)
        {
            lock (s_fields)
            {
                FieldInfo[] fields;
                if (!s_fields.TryGetValue(type, out fields))
                {
                    fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance).OrderBy(f => f.MetadataToken).ToArray();
                    s_fields[type] = fields;
                }
                return fields;
            }
        }

        static void Log(string way, object o)
        {
            if (Util.EnableProto)
            {
                Debug.Log("[proto] " + way + " " + o.GetType().Name + " " + ((BaseToSC)o).__ID());
            }
        }
    }
}
