using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Client;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>
/// The network through the game's own classes, made as DriveWithLua makes them and called from LuaScrManager's main
/// state as the game's scripts would call them, against the update and game server stand-ins on free ports, or against
/// a bare peer that the test drives frame by frame. The entry script's listeners print what reaches Lua.
/// </summary>
public class NetTests : ConsoleLogTests
{
    /// <summary>
    /// Static, so one update server is shared by every test in the run; port 0 lets the OS pick a
    /// free port, read back from Web.Urls.
    /// </summary>
    internal static readonly WebApplication Web = Servers.StartUpdateServer(Path.Combine(TestSetup.Root, "remote"), 0);
    /// <summary>
    /// A new game server per test, also on a free port; Dispose stops it, and one test stops it
    /// early to simulate an outage.
    /// </summary>
    internal readonly GameServer _game = new GameServer(0);
    /// <summary>
    /// Parent of the socket object and LoginControl; destroying it in Dispose removes every
    /// component the constructor adds.
    /// </summary>
    readonly GameObject _root = new GameObject("DriveWithLua");

    public NetTests()
    {
        // The built game's config points at the two ports actually bound, then game.txt is read
        // back so GameDefine holds those URLs and ports.
        TestSetup.BuildGame(new Uri(Web.Urls.First()).Port, _game.Port);
        TxtConfig config = new TxtConfig();
        config.Load(File.ReadAllText(Path.Combine(TestSetup.App, "assets", "game.txt")));
        config.Analyze();
        CheckDefineInitializer.SetDefines(config);
        AlertTests.InitUIRoot(_log);
        // The Lua main state must exist before the components below are added, since they and the
        // tests call into Lua.
        StartLua();
        GameObject socket = new GameObject("ClientSocket");
        UtilsForUI.AddChild(_root, socket);
        socket.AddComponent<NetAppLayer>();
        socket.AddComponent<CrossServerManager>();
        _root.AddComponent<LoginControl>();
        ServerListManager.Instance.InitServerlistLoader(_root);
        // One frame runs before any test acts.
        Engine.RunFrame();
    }

    public override void Dispose()
    {
        base.Dispose();
        UnityEngine.Object.Destroy(_root);
        // Destroy takes effect at the end of a frame, so a frame is run before the game server
        // goes away.
        Engine.RunFrame();
        _game.Dispose();
        TestSetup.ClearLists();
        // These static URLs would otherwise carry one test's ports into the next.
        GameDefine.UpdateResUrl = GameDefine.UpdateWorkNoticeDownloadUrl = GameDefine.ServerListUrl = GameDefine.TrackingServerUrl = null;
    }

    /// <summary>LuaScrManager's main state, with LuaBinder's types and the entry script's listeners, once for the test run.</summary>
    static void StartLua()
    {
        // The main state survives across tests, so only the first test pays for Init.
        if (LuaScrManager.Instance.GetMainState() == null) LuaScrManager.Instance.Init();
    }

    /// <summary>
    /// Returns the chunk's return values; Lua numbers come back as double, as the cast in the
    /// Lua-side test shows.
    /// </summary>
    internal static object[] Lua(string chunk) { return LuaScrManager.Instance.DoString(chunk); }

    /// <summary>
    /// The text is escaped so brackets and dots in log lines match literally; used to count
    /// repeated retries and timeouts.
    /// </summary>
    int Count(string text) { return Regex.Matches(Log, Regex.Escape(text)).Count; }

    /// <summary>
    /// The main server's protocol layer, whose m_sendPackID and m_recvPackID count sequenced
    /// packets; the cross-server one sits on crossServerProto.
    /// </summary>
    static ProtoLayer Main { get { return NetAppLayer.Instance.proto; } }

    /// <summary>EnterGame on the server of that port, as the login panel calls it.</summary>
    static void EnterGame(int port)
    {
        // Setting selectIp and selectPort first stands in for choosing a server in the list before
        // EnterGame reads them.
        Lua("local m = ServerListManager.Instance m.selectIp = '127.0.0.1' m.selectPort = " + port + " LoginManager.Instance:EnterGame()");
    }

    internal void Connect(int port)
    {
        EnterGame(port);
        // isConnectSuccess turns true only after the handshake is answered, so callers can send
        // straight after Connect returns.
        RunUntil(() => LoginManager.Instance.isConnectSuccess, "listening");
    }

    /// <summary>The Lua scripts' packet: type lua, then the protocol number.</summary>
    static void SendFromLua(params int[] ids)
    {
        foreach (int id in ids)
        {
            // Byte 4 marks a Lua packet, and the short is the protocol number; each id goes out as
            // its own packet with an empty body.
            Lua("local b = LuaSocket.ByteBuffer.New() b:WriteByte(4) b:WriteShort(" + id + ") LuaSocket.LuaSocketManager.Instance:Send(b:ToBytes())");
        }
    }

    [Fact]
    public void TheServerListDownloadsAndReachesLua()
    {
        Lua("ServerListManager.Instance:StartDownloadServerlist()");
        // The JSON is the list served from the remote folder, with the game server's real port
        // filled in.
        RunUntil("[lua] SERVER_LIST_DOWNLOAD_FINISH {\"zone_list\":[{\"id\":1,\"name\":\"Server 1\",\"ip\":\"127.0.0.1\",\"port\":" + _game.Port + "}]}");
        Assert.Contains("zone_list", ServerListManager.Instance.serverListStr);
    }

    [Fact]
    public void EnterGameConnectsTheLoginIsAnsweredAndHeartbeatsGoOn()
    {
        EnterGame(_game.Port);
        RunUntil("[lua] SOCKET_CONNECT_SUCCESS_TO_LUA");
        Assert.True(LoginManager.Instance.isConnectSuccess);

        m_client_login_toc reply = null;
        NetAppLayer.Instance.AddTocHandle(typeof(m_client_login_toc), toc => reply = (m_client_login_toc)toc);
        // A first login: nothing has made SDKHandler, which sets the agent, yet.
        typeof(SDKHandler).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        SDK.Instance.agentId = 0;
        Lua("LoginManager.Instance:LoginServer('tester', 1)");
        RunUntil(() => reply != null, "the login reply");
        Assert.True(reply.succ);
        Assert.Equal(100001, reply.role_id);
        // The 32 hex digits are the protocol hash the client sends; only the format is checked,
        // not the value.
        Assert.Matches(@"\[game\] login tester on server 1 \(proto [0-9a-f]{32}\): role 100001", Log);
        // The agent is sent as the source too; the native side's IsLowMemory answers 0 here, which is low memory.
        Assert.Matches("\"agent_id\":2,.*\"source\":2,.*\"mem_enough\":2,", Log);

        // listenHeartbeat is true while a ping waits for its pong, so false means no heartbeat is
        // outstanding.
        FieldInfo listening = typeof(ProtoLayer).GetField("listenHeartbeat", BindingFlags.NonPublic | BindingFlags.Instance);
        RunUntil(() => !(bool)listening.GetValue(Main), "no ping on the way");
        for (int pong = 0; pong < 4; pong++)
        {
            // Each 5.5-second step passes the heartbeat interval, so a ping goes out and the
            // server's pong must clear the flag again; four rounds show the loop keeps going.
            Engine.AdvanceClock(5.5f);
            Engine.RunFrame();
            RunUntil(() => !(bool)listening.GetValue(Main), "a pong");
        }
        // Pongs change HeartBeatInterval, so it no longer holds 0.033f.
        Assert.NotEqual(0.033f, Main.HeartBeatInterval);
        Assert.True(LoginManager.Instance.isConnectSuccess);
    }

    [Fact]
    public void AStoppedServerBringsThreeRetriesThenTheOfflineAlertWhoseLoginButtonShowsTheLoginPanel()
    {
        Connect(_game.Port);
        _game.Dispose();
        for (int retry = 1; retry <= 3; retry++)
        {
            // Each 4-second step lets the next reconnect attempt run and fail against the stopped
            // server; the FailConnectSocket count must rise by exactly one per step.
            Engine.AdvanceClock(4f);
            RunUntil(() => Count("result:FailConnectSocket") == retry, "retry " + retry);
            Assert.Contains("第" + retry + "次重连开始", Log);
        }
        string alert = AlertTests.WaitForAlert("您网络已断开，请检查网络！", _log);
        Assert.Contains("[screen] " + alert + "/BtnOk/TxtOk: 重新连接", Log);
        // The alert appears after the third failure, so no fourth attempt is ever logged.
        Assert.DoesNotContain("第4次", Log);

        // Cancel, not the Ok button, resets login: the Lua side hears LOGIN_RESET_LOGIN, opens
        // window 10001 and clears the chosen server.
        Engine.Click(alert + "/BtnCancel");
        Assert.Contains("[lua] LOGIN_RESET_LOGIN", Log);
        Assert.Contains("[lua] C2L_WINDOW_EVENT_SHOW_WINDOW 10001", Log);
        Assert.Null(ServerListManager.Instance.selectIp);
        Engine.RunFrame();
        // A frame later the main layer's send counter is back to 0, so a new login starts its
        // sequence again.
        Assert.Equal(0, Main.m_sendPackID);
    }

    [Fact]
    public void ACrossServerConnectionCarriesId222And500To599WhileItIsOpen()
    {
        Connect(_game.Port);
        using (GameServer cross = new GameServer(0))
        {
            Lua("CrossServerManager.Instance:ConnectServer('127.0.0.1', " + cross.Port + ")");
            RunUntil("[lua] C2L_CROSS_SERVER_CONNECT_SUCCESS");
            m_misc_collect_resource_toc reply = null;
            NetAppLayer.Instance.AddTocHandle(typeof(m_misc_collect_resource_toc), toc => reply = (m_misc_collect_resource_toc)toc);
            NetAppLayer.Instance.SendTos(new m_misc_collect_resource_tos { type = 7 });
            // Of these, 222, 500 and 599 go to the cross server and 499 and 600 go to the main
            // one.
            SendFromLua(222, 499, 500, 599, 600);
            RunUntil(() => reply != null, "the cross-server reply");
            Assert.Equal(7, reply.type);
            // The cross layer counts the C# request plus 222, 500 and 599, which makes 4; the main
            // layer counts 499 and 600, which makes 2.
            Assert.Equal(new[] { 2, 4 }, new[] { Main.m_sendPackID, NetAppLayer.Instance.crossServerProto.m_sendPackID });

            Lua("CrossServerManager.Instance:Close(false)");
            NetAppLayer.Instance.SendTos(new m_misc_collect_resource_tos());
            // Once the cross connection is closed, the same request is counted on the main layer
            // (2 to 3) and the cross count stays at 4.
            Assert.Equal(new[] { 3, 4 }, new[] { Main.m_sendPackID, NetAppLayer.Instance.crossServerProto.m_sendPackID });
        }
    }

    [Fact]
    public void PacketsOfNotSyncIdsAreCountedNeitherWaySentFromLuaOrCSharp()
    {
        Connect(_game.Port);
        // The listener records each Lua packet that reaches Lua: its protocol number, whether the
        // buffer ends there, and whether GetBytes(0, 2) matches the raw bytes.
        Lua(@"got = {}
            function onProto(bytes)
                local b = LuaSocket.ByteBuffer.New(bytes)
                got[#got + 1] = b:ReadShort() .. ' ' .. tostring(b:IsEnd()) .. ' ' .. tostring(b:GetBytes(0, 2) == bytes:sub(1, 2))
            end
            onProtoCallback = GameEvent.EventCallback(onProto)
            GameEvent.CSharpDispatcher.AddEventListener(CSharpEvent.C2L_PROTO_TO_LUA, onProtoCallback)");
        m_misc_sign_info_toc signInfo = null;
        NetAppLayer.Instance.AddTocHandle(typeof(m_misc_sign_info_toc), toc => signInfo = (m_misc_sign_info_toc)toc);
        SendFromLua(403, 1302);
        NetAppLayer.Instance.SendTos(new m_misc_sign_info_tos());
        // got holds two entries only after both Lua replies have arrived, and signInfo shows the
        // C# reply came too.
        RunUntil(() => signInfo != null && (double)Lua("return #got")[0] == 2, "the answers");
        Lua("GameEvent.CSharpDispatcher.RemoveEventListener(CSharpEvent.C2L_PROTO_TO_LUA, onProtoCallback)");

        Assert.Equal(new object[] { "403 true true", "1302 true true" }, Lua("return got[1], got[2]"));
        // Only the C# request and reply are counted; the Lua ids 403 and 1302 change neither
        // counter, as the server's log lines confirm.
        Assert.Equal(new[] { 1, 1 }, new[] { Main.m_sendPackID, Main.m_recvPackID });
        Assert.Contains("[game] lua 403, answered (received 0, sent 0)", Log);
        Assert.Contains("[game] m_misc_sign_info_tos {}, answered (received 1, sent 1)", Log);
    }

    /// <summary>
    /// IncludeFields is needed because the protocol classes use public fields; comparing JSON
    /// compares every nested value.
    /// </summary>
    static string Json(object o) { return JsonSerializer.Serialize(o, new JsonSerializerOptions { IncludeFields = true }); }

    [Fact]
    public void TheCodecRoundTripsEveryFieldKindInDeclarationOrder()
    {
        CProto proto = new CProto();
        m_misc_observe_others2_toc toc = new m_misc_observe_others2_toc
        {
            reason = new p_msg { id = -3, msg = "中文 ok" }, role_info = new p_role_simple { role_id = 1L << 40, role_name = "" },
            vip = int.MinValue, fighting = long.MaxValue, power = -1, title_list = new[] { 1, -2 }, succ = false,
        };
        byte[] bytes = proto.ProtoToBytes(toc);
        // Worked bytes: the type byte, then protocol 510 as 0x01 0xFE, then p_msg.id −3 as
        // 0xFFFFFFFD, then a length of 9 for the UTF-8 "中文 ok" (3+3+1+1+1 bytes) starting with
        // 0xE4.
        Assert.Equal(new byte[] { (byte)CProto.PType.buff, 0x01, 0xFE, 0xFF, 0xFF, 0xFF, 0xFD, 0x00, 0x09, 0xE4 }, bytes.Take(10));
        // The last declared field, succ = false, is written as the final byte, 0.
        Assert.Equal(0, bytes[bytes.Length - 1]);
        int pid;
        // The stream starts after the type byte, so decoding begins at the protocol number that
        // comes back in pid.
        object back = proto.GetProtoObject(CProto.PType.specpt, new MemoryStream(bytes, 1, bytes.Length - 1), out pid);
        Assert.Equal(510, pid);
        Assert.IsType<m_misc_observe_others2_toc>(back);
        Assert.Equal(Json(toc), Json(back));

        // content is left null and attachment has a null element, to show what the decoder makes
        // of missing values.
        p_mail mail = new p_mail { title = new[] { "a", "" }, attachment = new[] { new p_kvi { key = 1, value = 2 }, null } };
        MemoryStream stream = new MemoryStream();
        proto.Encoder(stream, mail);
        stream.Position = 0;
        // The decoder returns an empty array for a null array and a default object for a null
        // element, so the original is changed to match before comparing.
        mail.content = new string[0];
        mail.attachment[1] = new p_kvi();
        Assert.Equal(Json(mail), Json(proto.Decoder(stream, typeof(p_mail))));
        // The decoder reads exactly what the encoder wrote, leaving no bytes behind.
        Assert.Equal(stream.Length, stream.Position);

        // Protocol number 0x7FFF has no class, so GetProtoObject returns null but still reports
        // the number it read.
        Assert.Null(proto.GetProtoObject(CProto.PType.buff, new MemoryStream(new byte[] { 0x7F, 0xFF }), out pid));
        Assert.Equal(short.MaxValue, pid);
    }

    /// <summary>A bare server: one connection at a time, frames read and written by the test.</summary>
    sealed class Peer : IDisposable
    {
        /// <summary>
        /// Loopback on port 0, so each Peer gets its own free port; Start in the constructor lets
        /// the client connect at once.
        /// </summary>
        readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        readonly NetTests _test;
        TcpClient _client;

        public Peer(NetTests test)
        {
            _test = test;
            _listener.Start();
        }

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        /// <summary>
        /// The blocking socket call runs on the thread pool while RunUntil pumps frames, so the
        /// client can make progress during the wait; an exception from the job is rethrown by
        /// task.Result.
        /// </summary>
        T Wait<T>(Func<T> job)
        {
            Task<T> task = Task.Run(job);
            _test.RunUntil(() => task.IsCompleted, "the peer");
            return task.Result;
        }

        /// <summary>The next connection's first payload.</summary>
        public MemoryStream Accept()
        {
            // Only one connection is kept, so a reconnect replaces the earlier socket.
            if (_client != null) _client.Dispose();
            _client = Wait(_listener.AcceptTcpClient);
            return Read(CProto.PType.connect);
        }

        /// <summary>The body of the next payload of that type; the others are skipped.</summary>
        public MemoryStream Read(CProto.PType type)
        {
            return Wait(() =>
            {
                while (true)
                {
                    byte[] header = new byte[2];
                    _client.GetStream().ReadExactly(header);
                    // A frame is a two-byte length, then a payload whose first byte is its type;
                    // the ushort cast keeps lengths above 32767 from turning negative.
                    byte[] payload = new byte[(ushort)CProto.DecodeInt16(header, 0)];
                    _client.GetStream().ReadExactly(payload);
                    // Frames of other types, such as pings, are read and thrown away, so a test
                    // waiting for data is not tripped by heartbeats.
                    if (payload[0] == (byte)type) return new MemoryStream(payload, 1, payload.Length - 1);
                }
            });
        }

        public void Write(params byte[] bytes) { _client.GetStream().Write(bytes); }

        public void Drop() { _client.Dispose(); }

        public void Dispose()
        {
            if (_client != null) _client.Dispose();
            _listener.Stop();
        }
    }

    /// <summary>
    /// A frame of length 9: type byte 2, four bytes the client later sends back in its resume
    /// request, and the int 7 that becomes m_packSeedID.
    /// </summary>
    static readonly byte[] Handshake = { 0, 9, 2, 0xA, 0xB, 0xC, 0xD, 0, 0, 0, 7 };

    Peer ConnectToPeer()
    {
        Peer peer = new Peer(this);
        EnterGame(peer.Port);
        // A first connection sends an empty connect body; a reconnect instead sends the queued
        // range and the four handshake bytes.
        Assert.Equal(0, peer.Accept().Length);
        peer.Write(Handshake);
        RunUntil(() => LoginManager.Instance.isConnectSuccess, "listening");
        Assert.Equal(7, Main.m_packSeedID);
        return peer;
    }

    [Fact]
    public void AFrameSplitAcrossReadsAndTwoFramesInOneReadAreEachHandledOnce()
    {
        using (Peer peer = ConnectToPeer())
        {
            string handled = "";
            NetAppLayer.Instance.AddTocHandle(typeof(m_daily_task_finish_toc), toc => handled += ((m_daily_task_finish_toc)toc).id);
            CProto proto = new CProto();
            byte[] one = proto.WrapperBytes(proto.ProtoToBytes(new m_daily_task_finish_toc { id = 1 }), 0, 0);
            byte[] two = proto.WrapperBytes(proto.ProtoToBytes(new m_daily_task_finish_toc { id = 2 }), 0, 0);
            byte[] three = proto.WrapperBytes(proto.ProtoToBytes(new m_daily_task_finish_toc { id = 3 }), 0, 0);
            // Five bytes fall short of a whole frame, so five frames pass with nothing handled
            // until the rest arrives.
            peer.Write(one.Take(5).ToArray());
            for (int i = 0; i < 5; i++) Engine.RunFrame();
            Assert.Equal("", handled);
            peer.Write(one.Skip(5).ToArray());
            RunUntil(() => handled == "1", "the split frame");
            // Two frames in one write must each be dispatched once, in order, bringing the receive
            // count to 3.
            peer.Write(two.Concat(three).ToArray());
            RunUntil(() => handled.Length == 3, "two frames");
            Assert.Equal("123", handled);
            Assert.Equal(3, Main.m_recvPackID);
        }
    }

    [Fact]
    public void AReconnectNamesTheQueuedRangeAndResendsWhatTheServerLacksAndARefusalSendsBackToLogin()
    {
        using (Peer peer = ConnectToPeer())
        {
            NetAppLayer.Instance.SendTos(new m_daily_task_finish_tos { id = 1 });
            NetAppLayer.Instance.SendTos(new m_daily_task_finish_tos { id = 2 });
            NetAppLayer.Instance.SendTos(new m_daily_task_finish_tos { id = 3 });
            // Skipping two bytes passes the protocol number, leaving the id field as the first
            // int.
            for (int i = 1; i <= 3; i++) Assert.Equal(i, SerializeHelper.ReadInt32(Skip(peer.Read(CProto.PType.buff), 2)));
            peer.Drop();
            Engine.AdvanceClock(4f);

            MemoryStream resume = peer.Accept();
            // The resume body is three ints, 1, 3 and 0 (the first and last queued sequence
            // numbers, then 0), followed at byte 12 by the handshake's four bytes.
            Assert.Equal(new[] { 1, 3, 0 }, new[] { SerializeHelper.ReadInt32(resume), SerializeHelper.ReadInt32(resume), SerializeHelper.ReadInt32(resume) });
            Assert.Equal(new byte[] { 0xA, 0xB, 0xC, 0xD }, resume.ToArray().Skip(12));
            // Length 5, type 2, then the int 1: the server says it already has packet 1, so the
            // client resends only 2 and 3.
            peer.Write(0, 5, 2, 0, 0, 0, 1);
            Assert.Equal(2, SerializeHelper.ReadInt32(Skip(peer.Read(CProto.PType.buff), 2)));
            Assert.Equal(3, SerializeHelper.ReadInt32(Skip(peer.Read(CProto.PType.buff), 2)));
            RunUntil(() => LoginManager.Instance.isConnectSuccess, "listening again");

            peer.Drop();
            peer.Accept();
            // A type-2 frame with no body is taken as a refusal and brings up the disconnect
            // alert.
            peer.Write(0, 1, 2);
            string alert = AlertTests.WaitForAlert("网络异常，与服务器断开连接！", _log);
            Engine.Click(alert + "/BtnOk");
            Assert.Contains("[lua] C2L_WINDOW_EVENT_SHOW_WINDOW 10001", Log);
        }
    }

    /// <summary>A cross-server connect whose handshake outlasts the 6-second limit is closed before its late answer; a refused
    /// handshake is tried twice more; a connection the server drops is closed.</summary>
    [Fact]
    public void CrossServerConnectsAreClosedOnTimeoutRetriedWhenReconnectableAndClosedWhenDropped()
    {
        using (Peer peer = new Peer(this))
        {
            string connect = "CrossServerManager.Instance:ConnectServer('127.0.0.1', " + peer.Port + ")";
            Lua(connect);
            // Three seconds pass before the peer accepts and three and a half more before a frame
            // is run, 6.5 in all, so the late handshake arrives after the limit.
            Engine.AdvanceClock(3f);
            peer.Accept();
            peer.Write(Handshake);
            Engine.AdvanceClock(3.5f);
            for (int i = 0; i < 10; i++) Engine.RunFrame();
            Assert.DoesNotContain("[lua] C2L_CROSS_SERVER_CONNECT_SUCCESS", Log);

            Lua(connect);
            // Each bare type-2 answer refuses the attempt; the client connects again by itself
            // until the third failure is logged.
            for (int attempt = 0; attempt < 3; attempt++)
            {
                peer.Accept();
                peer.Write(0, 1, 2);
            }
            RunUntil("第3次跨服连接失败");

            Lua(connect);
            peer.Accept();
            peer.Write(Handshake);
            RunUntil("[lua] C2L_CROSS_SERVER_CONNECT_SUCCESS");
            // Dropping the peer after a successful connect must clear isCrossServer.
            peer.Drop();
            RunUntil(() => !CrossServerManager.Instance.isCrossServer, "the close");
        }
    }

    /// <summary>
    /// Moves the stream on in place and returns the same stream so the call can be nested inside a
    /// read.
    /// </summary>
    static MemoryStream Skip(MemoryStream stream, int count)
    {
        stream.Position += count;
        return stream;
    }

    [Fact]
    public void ThreePingsLeftUnansweredCloseTheConnection()
    {
        using (Peer peer = ConnectToPeer())
        {
            // The first 5.5 seconds bring the first ping; the peer never answers.
            Engine.AdvanceClock(5.5f);
            for (int missed = 0; missed < 3; missed++)
            {
                // Read skips other frames and waits for the ping, so each loop pass sees one more
                // unanswered heartbeat while still connected.
                peer.Read(CProto.PType.ping);
                Assert.True(LoginManager.Instance.isConnectSuccess);
                Engine.AdvanceClock(4.5f);
            }
            RunUntil(() => !LoginManager.Instance.isConnectSuccess, "the disconnect");
            Assert.Contains("心跳超时3次，断开连接", Log);
            // The disconnect line also contains the phrase, so four matches means three timeout
            // lines plus the disconnect line.
            Assert.Equal(4, Count("心跳超时"));
        }
    }
}
