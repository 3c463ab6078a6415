// Stand-in of the game server: TCP on 127.0.0.1, speaking the client's own protocol (Client.CProto) and answering the login.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text.Json;
using System.Threading;
using Client;

/// <summary>
/// Servers game PORT. Frames and messages are CProto's. A connect ([2]) opens a session: the answer is [2], an 8-byte
/// guid and a 4-byte seed. A reconnect ([2], the oldest id the client still holds for resending, its last sent id, its
/// last received id, the guid) resumes one: the answer is [2] and the count of the client's messages the session has
/// received, followed by the session's own messages that the client lacks; an unknown guid, or a client that no longer
/// holds the messages the session lacks, gets [2] alone. Each ping gets a pong. Messages are counted both ways, except
/// those whose number NetAppLayer.notSyncPackets lists. A request gets the reply class of its number, when there is
/// one, with the request's fields of the same name and type; the login (m_client_login_tos) gets m_client_login_toc
/// with the account's role on this server (new accounts get the next one), or succ false for an empty account. A Lua
/// message gets a Lua message of its number with no body. Each message is logged, with its fields, and the session's counts.
/// </summary>
public sealed class GameServer : IDisposable
{
    const int MAX_QUEUE_LEN = 100;

    sealed class Session
    {
        public byte[] guid;
        public int received, sent;
        public readonly Queue<byte[]> queue = new Queue<byte[]>();
        public Stream stream;
    }

    readonly TcpListener _listener;
    readonly List<TcpClient> _clients = new List<TcpClient>();
    readonly Dictionary<string, Session> _sessions = new Dictionary<string, Session>();
    readonly Dictionary<string, long> _roles = new Dictionary<string, long>();
    readonly CProto _proto = new CProto();

    /// <summary>Listens at once; port 0 takes a free port, which Port gives.</summary>
    public GameServer(int port)
    {
        _listener = new TcpListener(IPAddress.Loopback, port);
        _listener.Start();
        new Thread(Accept) { IsBackground = true }.Start();
    }

    public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

    /// <summary>Stops listening and closes every connection.</summary>
    public void Dispose()
    {
        _listener.Stop();
        lock (_clients)
        {
            _clients.ForEach(c => c.Dispose());
        }
    }

    void Accept()
    {
        try
        {
            while (true)
            {
                TcpClient client = _listener.AcceptTcpClient();
                lock (_clients)
                {
                    _clients.Add(client);
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }
        catch (Exception e) when (e is SocketException || e is InvalidOperationException)
        {
        }
    }

    void Serve(TcpClient client)
    {
        Session session = null;
        try
        {
            Stream stream = client.GetStream();
            byte[] header = new byte[2];
            while (true)
            {
                stream.ReadExactly(header);
                byte[] payload = new byte[(ushort)CProto.DecodeInt16(header, 0)];
                stream.ReadExactly(payload);
                session = Handle(session, stream, payload);
            }
        }
        catch (Exception e) when (e is IOException || e is InvalidOperationException)
        {
        }
        finally
        {
            client.Dispose();
            lock (_clients)
            {
                _clients.Remove(client);
            }
        }
    }

    Session Handle(Session session, Stream stream, byte[] payload)
    {
        MemoryStream body = new MemoryStream(payload, 1, payload.Length - 1);
        CProto.PType type = (CProto.PType)payload[0];
        if (type == CProto.PType.connect)
        {
            return payload.Length == 1 ? Open(stream) : Resume(stream, body);
        }
        if (type == CProto.PType.ping)
        {
            stream.Write(_proto.WrapperBytes(new[] { (byte)CProto.PType.pong }, 0, 0));
        }
        else if (session != null && (type == CProto.PType.buff || type == CProto.PType.lua))
        {
            lock (session)
            {
                Answer(session, type, body);
            }
        }
        return session;
    }

    Session Open(Stream stream)
    {
        Session session = new Session { guid = RandomNumberGenerator.GetBytes(8), stream = stream };
        lock (_sessions)
        {
            _sessions[Convert.ToHexString(session.guid)] = session;
        }
        MemoryStream reply = new MemoryStream();
        reply.WriteByte((byte)CProto.PType.connect);
        reply.Write(session.guid);
        SerializeHelper.WriteInt32(reply, RandomNumberGenerator.GetInt32(int.MaxValue));
        stream.Write(_proto.WrapperBytes(reply.ToArray(), 0, 0));
        Console.WriteLine("[game] connect " + Convert.ToHexString(session.guid));
        return session;
    }

    Session Resume(Stream stream, MemoryStream body)
    {
        int oldest = SerializeHelper.ReadInt32(body), last = SerializeHelper.ReadInt32(body), received = SerializeHelper.ReadInt32(body);
        byte[] rest = new byte[body.Length - body.Position];
        body.ReadExactly(rest);
        string guid = Convert.ToHexString(rest);
        Session session;
        lock (_sessions)
        {
            _sessions.TryGetValue(guid, out session);
        }
        if (session != null)
        {
            lock (session)
            {
                int lacking = session.sent - received;
                if (oldest <= session.received + 1 && lacking >= 0 && lacking <= session.queue.Count)
                {
                    session.stream = stream;
                    MemoryStream reply = new MemoryStream();
                    reply.WriteByte((byte)CProto.PType.connect);
                    SerializeHelper.WriteInt32(reply, session.received);
                    stream.Write(_proto.WrapperBytes(reply.ToArray(), 0, 0));
                    foreach (byte[] frame in session.queue.Skip(session.queue.Count - lacking))
                    {
                        stream.Write(frame);
                    }
                    Console.WriteLine("[game] reconnect " + guid + ": client sent " + last + ", received " + received + "; server received " + session.received + ", resent " + lacking);
                    return session;
                }
            }
        }
        stream.Write(_proto.WrapperBytes(new[] { (byte)CProto.PType.connect }, 0, 0));
        Console.WriteLine("[game] reconnect " + guid + " refused");
        return null;
    }

    void Answer(Session session, CProto.PType type, MemoryStream body)
    {
        int id = SerializeHelper.ReadInt16(body);
        bool sync = !NetAppLayer.notSyncPackets.Contains(id);
        if (sync)
        {
            session.received++;
        }
        byte[] reply = null;
        string name = "lua " + id;
        if (type == CProto.PType.lua)
        {
            reply = new byte[] { (byte)CProto.PType.lua, (byte)(id >> 8), (byte)id };
        }
        else
        {
            CProto.CIdDef request = Def(id, "_tos");
            object tos = request == null ? null : _proto.Decoder(body, request.type);
            object toc = tos is m_client_login_tos ? Login((m_client_login_tos)tos) : Reply(Def(id, "_toc"), tos);
            name = request == null ? "unknown " + id : request.type.Name + " " + JsonSerializer.Serialize(tos, new JsonSerializerOptions { IncludeFields = true });
            reply = toc == null ? null : _proto.ProtoToBytes(toc);
        }
        if (reply != null)
        {
            byte[] frame = _proto.WrapperBytes(reply, 0, 0);
            if (sync)
            {
                session.sent++;
                session.queue.Enqueue(frame);
                while (session.queue.Count > MAX_QUEUE_LEN)
                {
                    session.queue.Dequeue();
                }
            }
            session.stream.Write(frame);
        }
        Console.WriteLine("[game] " + name + (reply == null ? "" : ", answered") + " (received " + session.received + ", sent " + session.sent + ")");
    }

    static CProto.CIdDef Def(int id, string suffix)
    {
        return CProto.m_nameDic.Values.FirstOrDefault(d => d.id == id && d.type.Name.EndsWith(suffix));
    }

    static object Reply(CProto.CIdDef def, object tos)
    {
        if (def == null)
        {
            return null;
        }
        object toc = Activator.CreateInstance(def.type);
        foreach (FieldInfo field in def.type.GetFields())
        {
            FieldInfo from = tos == null ? null : tos.GetType().GetField(field.Name);
            if (from != null && from.FieldType == field.FieldType)
            {
                field.SetValue(toc, from.GetValue(tos));
            }
        }
        return toc;
    }

    m_client_login_toc Login(m_client_login_tos tos)
    {
        m_client_login_toc toc = new m_client_login_toc();
        if (string.IsNullOrEmpty(tos.account))
        {
            toc.succ = false;
            toc.reason = new p_msg { id = 1, msg = "no account" };
        }
        else
        {
            lock (_roles)
            {
                long role;
                if (!_roles.TryGetValue(tos.account, out role))
                {
                    _roles[tos.account] = role = 100001 + _roles.Count;
                }
                toc.role_id = role;
            }
        }
        Console.WriteLine("[game] login " + tos.account + " on server " + tos.server_id + " (proto " + tos.proto_md5 + "): " + (toc.succ ? "role " + toc.role_id : toc.reason.msg));
        return toc;
    }
}
