/*
 * Runs one framed connection to a game server on top of SocketLayer: a coroutine handshake once
 * the socket opens, sequenced sends with a replay queue, a receive buffer cut into packets, and a
 * ping/pong heartbeat driven from Update. A fresh handshake stores the identifier bytes and seed
 * from the server's reply. While those bytes are kept, the next socket connection runs a reconnect
 * handshake instead, which reports the send and receive counters and then resends the queued
 * packets the server lacks. RecvAll, called from outside, drains the socket and turns each payload
 * into a decoded object, a Lua forward or a heartbeat reply. Close stops any running handshake
 * and, when asked, forgets the session so the next connect starts fresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

using Client;
using GameEvent;
using LuaSocket;
using GameBase.LogExt;

namespace Client
{
    public class ProtoLayer : MonoBehaviour
    {
        /// <summary>
        /// Sync packets are kept here for replay. Older ones are dropped from the head, so a
        /// reconnect can only restore the last 100.
        /// </summary>
        const int MAX_QUEUE_LEN = 100;
        /// <summary>
        /// Size of both the accumulating receive buffer and the per-read scratch buffer.
        /// </summary>
        const int BUFFER_SIZE = 65536;

        /// <summary>
        /// Heartbeat timings are in seconds and are compared against Time.realtimeSinceStartup. A
        /// ping goes out 5 s after the last one, a reply is overdue after 4 s, and the third
        /// overdue reply disconnects.
        /// </summary>
        const int HeartBeat_Interval = 5;
        const int HeartBeat_TimeOut = 4;
        const int ProtoConnect_TimeOut = 4;
        const int MAX_HEART_BEAT_FAIL_TIME = 3;

        private SocketLayer client;
        private Queue<byte[]> m_sendPackQueue = new Queue<byte[]>();
        CProto proto;
        public Action<object, bool> packageCB;
        /// <summary>
        /// Holds bytes received but not yet consumed. recvLen counts the valid bytes from index 0,
        /// and consumed packets are removed by shifting the remainder down.
        /// </summary>
        byte[] recvBuf;
        int recvLen;

        /// <summary>
        /// Optional extra packet source that RecvAll drains after the socket; it signals that it is
        /// empty by returning null.
        /// </summary>
        public Func<byte[]> customReceiver;

        /// <summary>
        /// Identifier bytes taken from the connect reply. When non-null, the next socket connection
        /// runs DoReconnect instead of DoConnect.
        /// </summary>
        private byte[] m_guid;

        private ConnectDelegate _connectBack;

        /// <summary>
        /// Seed passed to WrapperBytes and UnWrapperBytes. It is zero until the connect reply
        /// supplies it.
        /// </summary>
        public int m_packSeedID;

        /// <summary>
        /// m_sendPackID counts the sync packets sent. m_recvPackID counts the received buff, specpt
        /// and lua packets whose id is not in notSyncPackets. Both values go into the reconnect
        /// request.
        /// </summary>
        public int m_sendPackID;

        public int m_recvPackID;

        private float sendHeartBeatTime = 0;
        private bool listenHeartbeat = false;
        private bool isPauseHeartBeat = false;

        /// <summary>
        /// Round-trip estimate in seconds, recomputed by ReceiveHeartbeat after every four pongs.
        /// </summary>
        public float HeartBeatInterval = 0.033f;

        private int heartbearFailTimes = 0;

        private float protoConnectTime = 0;

        private float singleHeartBeatInterval = 0;
        private List<float> heartBeatIntervalList = new List<float>();

        public static byte[] pingBytes = new byte[] { (byte)CProto.PType.ping };

        private byte[] _singleRecvBuf = new byte[BUFFER_SIZE];

        void Awake()
        {
            client = new SocketLayer();
            client.SetConnectSocketCallback(new ConnectSocketDelegate(ConnectSocketBack));
            proto = new CProto();
            recvBuf = new byte[BUFFER_SIZE];
            recvLen = 0;

            CSharpDispatcher.AddEventListener(CSharpEvent.SOCKET_PAUSE_HEART_BEAH, PauseHeartBeat);
            CSharpDispatcher.AddEventListener(CSharpEvent.SOCKET_RESUME_HEART_BEAH, ResumeHeartBeat);
        }

        void OnDestroy()
        {
            CSharpDispatcher.RemoveEventListener(CSharpEvent.SOCKET_PAUSE_HEART_BEAH, PauseHeartBeat);
            CSharpDispatcher.RemoveEventListener(CSharpEvent.SOCKET_RESUME_HEART_BEAH, ResumeHeartBeat);

            customReceiver = null;
        }

        void Update()
        {
            if (client != null)
            {
                client.Update();
            }

            // Heartbeats run only while the socket is up, login has succeeded and nothing has
            // paused them. Close and ConnectBackHandle zero sendHeartBeatTime, so elapsed time is
            // counted from game start until the next ping goes out.
            if (IsConnected() && LoginManager.Instance.isConnectSuccess && !isPauseHeartBeat)
            {
                if (listenHeartbeat)
                {
                    //超时没收到反馈，为连接超时
                    if (Time.realtimeSinceStartup - sendHeartBeatTime > HeartBeat_TimeOut)
                    {
                        heartbearFailTimes++;
                        Log.Debug("心跳超时" + heartbearFailTimes);
                        //超过限制
                        if (heartbearFailTimes >= MAX_HEART_BEAT_FAIL_TIME)
                        {
                            Log.Debug(string.Format("心跳超时{0}次，断开连接", heartbearFailTimes));
                            LoginManager.Instance.Disconnect();
                        }
                        else
                        {
                            // Resending restarts the 4 s window. heartbearFailTimes is cleared
                            // only by a pong or by Close.
                            SendHeartbeat();
                        }
                    }
                }
                else
                {
                    if (Time.realtimeSinceStartup - sendHeartBeatTime > HeartBeat_Interval)
                    {
                        SendHeartbeat();
                    }
                }
            }
        }

        private void PauseHeartBeat()
        {
            isPauseHeartBeat = true;
            // Clearing the wait flag means no overdue ping is counted while paused.
            // ResumeHeartBeat then sends a new ping at once.
            listenHeartbeat = false;
        }

        private void ResumeHeartBeat()
        {
            isPauseHeartBeat = false;
            SendHeartbeat();
        }

        private void SendHeartbeat()
        {
            listenHeartbeat = true;
            // The ping carries the current sequence number but does not advance it or enter the
            // replay queue.
            client.SendBytes(proto.WrapperBytes(ProtoLayer.pingBytes, m_packSeedID, m_sendPackID));
            sendHeartBeatTime = Time.realtimeSinceStartup;
        }

        private void ReceiveHeartbeat()
        {
            listenHeartbeat = false;
            heartbearFailTimes = 0;
            // Round-trip time of this pong, measured from the last SendHeartbeat.
            singleHeartBeatInterval = Time.realtimeSinceStartup - sendHeartBeatTime;
            heartBeatIntervalList.Add(singleHeartBeatInterval);
            // The lowest and highest samples are discarded. For example, samples 0.05, 0.20, 0.06
            // and 0.07 sort to 0.05, 0.06, 0.07, 0.20, and the middle two give HeartBeatInterval
            // 0.065.
            if (heartBeatIntervalList.Count >= 4)
            {
                heartBeatIntervalList.Sort();
                HeartBeatInterval = (heartBeatIntervalList[1] + heartBeatIntervalList[2]) / 2;
                heartBeatIntervalList.Clear();
            }
        }

        public void ConnectServer(string host, int port)
        {
            client.Connect(host, port);
        }

        private void ConnectSocketBack(bool result)
        {
            if (!result)
            {
                ConnectBackHandle(ConnectResultEnum.FailConnectSocket);
            }
            else
            {
                // Starts the 4 s handshake timeout that both handshake coroutines check.
                protoConnectTime = Time.realtimeSinceStartup;

                if (m_guid == null)
                {
                    StartCoroutine(DoConnect());
                }
                else
                {
                    StartCoroutine(DoReconnect());
                }
            }
        }

        /// <summary>
        /// Fresh handshake: sends a connect packet with seed 0, then polls each frame until
        /// UnWrapperBytes reports a full packet (size &gt;= 0). A timeout or a dropped socket fails
        /// with FailCanReconnect.
        /// </summary>
        IEnumerator DoConnect()
        {
            m_packSeedID = 0;
            recvLen = 0;

            //发送 连接
            client.SendBytes(proto.WrapperBytes(new byte[1] { (byte)CProto.PType.connect }, m_packSeedID, 0));

            int size;
            while (true)
            {
                //接收
                RecvBytes();
                size = proto.UnWrapperBytes(recvBuf, recvLen, m_packSeedID, m_recvPackID);

                if (size >= 0)
                {
                    break;
                }
                else
                {
                    if (Time.realtimeSinceStartup - protoConnectTime < ProtoConnect_TimeOut)
                    {
                        // Any yielded value makes Unity resume the coroutine on the next frame.
                        yield return 2;
                    }
                    else
                    {
                        Close(false);
                        ConnectBackHandle(ConnectResultEnum.FailCanReconnect);
                        yield break;
                    }
                }

                if (!client.Connected)
                {
                    Close(false);
                    ConnectBackHandle(ConnectResultEnum.FailCanReconnect);
                    yield break;
                }
            }

            // The reply payload starts at recvBuf[2], after a 2-byte prefix. It holds a type byte,
            // the identifier bytes, then a 4-byte seed, so fewer than 5 bytes cannot hold the
            // seed.
            if (size < 5 || recvBuf[2] != (byte)CProto.PType.connect)
            {
                Close(false);
                ConnectBackHandle(ConnectResultEnum.FailCanReconnect);
                yield break;
            }

            // The identifier is whatever remains after the type byte and the seed. For size 21,
            // that is 16 bytes at recvBuf[3..18].
            m_guid = new byte[size - 1 - 4];
            Array.Copy(recvBuf, 3, m_guid, 0, m_guid.Length);

            // The seed bytes are reversed into the array, so on a little-endian CPU BitConverter
            // reads them big-endian. With size 21, recvBuf[19] is the high byte and recvBuf[22]
            // the low byte.
            m_packSeedID = BitConverter.ToInt32
                (
                    new byte[]
                    {
                        recvBuf[2+m_guid.Length+4],
                        recvBuf[2+m_guid.Length+3],
                        recvBuf[2+m_guid.Length+2],
                        recvBuf[2+m_guid.Length+1]
                    },
                    0
                );

            // A new session restarts both counters and discards packets queued for any earlier
            // session.
            m_sendPackID = 0;
            m_recvPackID = 0;
            m_sendPackQueue.Clear();

            // Removes the 2-byte prefix and the reply payload, and shifts any bytes that arrived
            // behind them to the front so the next RecvAll parses them.
            recvLen -= (2 + size);
            for (int i = 0; i < recvLen; ++i)
            {
                recvBuf[i] = recvBuf[i + 2 + size];
            }
            ConnectBackHandle(ConnectResultEnum.Succ);
        }

        /// <summary>
        /// Sends a connect packet wrapped with seed 0 and id 0. It carries three encoded ints (the
        /// oldest queued id, the last sent id and the received count) followed by the stored
        /// identifier bytes. It then waits for the reply the same way DoConnect does.
        /// </summary>
        IEnumerator DoReconnect()
        {
            recvLen = 0;

            //发送 重连
            MemoryStream msm = new MemoryStream();
            msm.WriteByte((byte)CProto.PType.connect);
            // The queue covers ids startId..m_sendPackID. For example, m_sendPackID 10 with 3
            // packets queued gives a startId of 8.
            proto.Encoder<int>(msm, m_sendPackID - m_sendPackQueue.Count + 1);
            proto.Encoder<int>(msm, m_sendPackID);
            proto.Encoder<int>(msm, m_recvPackID);
            msm.Write(m_guid, 0, m_guid.Length);

            client.SendBytes(proto.WrapperBytes(msm.ToArray(), 0, 0));

            int size;

            while (true)
            {
                //接收
                RecvBytes();
                // Unwrapped with the current seed and receive id 0.
                size = proto.UnWrapperBytes(recvBuf, recvLen, m_packSeedID, 0);

                if (size >= 0)
                {
                    break;
                }
                else
                {
                    if (Time.realtimeSinceStartup - protoConnectTime < ProtoConnect_TimeOut)
                    {
                        yield return 1;
                    }
                    else
                    {
                        Close(false);
                        ConnectBackHandle(ConnectResultEnum.FailCanReconnect);
                        yield break;
                    }
                }

                if (!client.Connected)
                {
                    Close(false);
                    ConnectBackHandle(ConnectResultEnum.FailCanReconnect);
                    yield break;
                }
            }

            // A valid reply is exactly 5 bytes: the type byte and a 4-byte big-endian scpId,
            // treated below as the last of this client's packets that the server has. Anything
            // else reports FailCanNotReconnect rather than FailCanReconnect.
            if (size != 5 || recvBuf[2] != (byte)CProto.PType.connect)
            {
                Close(false);
                ConnectBackHandle(ConnectResultEnum.FailCanNotReconnect);
                yield break;
            }

            Int32 scpId = BitConverter.ToInt32
                (
                    new byte[]
                    {
                        recvBuf[3+3],
                        recvBuf[3+2],
                        recvBuf[3+1],
                        recvBuf[3+0]
                    },
                    0
                );

            //重发队列中的数据
            int startId = m_sendPackID - m_sendPackQueue.Count + 1;
            // scpId may range from startId - 1 (every queued packet is needed) to m_sendPackID
            // (none are needed). Outside that range, the packets the server lacks are no longer
            // queued.
            if (scpId < startId - 1 || scpId > m_sendPackID)
            {
                Close(false);
                ConnectBackHandle(ConnectResultEnum.FailCanNotReconnect);
                yield break;
            }
            byte[][] queue = m_sendPackQueue.ToArray();
            Debug.Log(m_sendPackQueue.Count + " " + queue + " " + scpId + " " + m_sendPackID + " " + m_sendPackID);
            // Resends ids scpId+1..m_sendPackID, as bytes wrapped when first sent. For example,
            // startId 8, m_sendPackID 10 and scpId 8 resend queue[1] and queue[2].
            int packId = scpId + 1;
            while (packId <= m_sendPackID)
            {
                client.SendBytes(queue[packId - startId]);
                packId++;
            }

            recvLen -= (2 + size);
            for (int i = 0; i < recvLen; ++i)
            {
                recvBuf[i] = recvBuf[i + 2 + size];
            }
            ConnectBackHandle(ConnectResultEnum.Succ);
        }

        private void ConnectBackHandle(ConnectResultEnum result)
        {
            if (_connectBack != null)
            {
                _connectBack(result);
            }
            //防止反复重连
            sendHeartBeatTime = 0;
        }


        /// <summary>
        /// Forgets the session so the next socket connection runs a fresh DoConnect. The seed keeps
        /// its value until DoConnect resets it.
        /// </summary>
        public void ResetConnectType()
        {
            m_guid = null;

            m_sendPackID = m_recvPackID = 0;
            m_sendPackQueue.Clear();
        }

        public bool IsReconnect()
        {
            return m_guid != null;
        }

        public void SetConnectBack(ConnectDelegate callBack)
        {
            _connectBack = callBack;
        }

        public byte[] ProtoToBytes(object o)
        {
            return proto.ProtoToBytes(o);
        }

        /// <summary>
        /// client to server
        /// 发送协议
        /// </summary>
        public void Send(byte[] sendBytes, bool ifSync)
        {
            if (sendBytes != null)
            {
                // Wrapped with the sequence number before it is incremented.
                byte[] bytes = proto.WrapperBytes(sendBytes, m_packSeedID, m_sendPackID);
                // Only sync packets advance m_sendPackID and enter the replay queue. Other packets
                // are sent once and are not replayed after a reconnect.
                if (ifSync)
                {
                    m_sendPackID++;

                    m_sendPackQueue.Enqueue(bytes);
                    while (m_sendPackQueue.Count > MAX_QUEUE_LEN)
                    {
                        m_sendPackQueue.Dequeue();
                    }
                }

                // Before login completes, the packet is not sent now. If it was sync, it stays
                // queued and can go out in a later reconnect's resend.
                if (LoginManager.Instance.isConnectSuccess)
                {
                    client.SendBytesAsync(bytes);
                }
            }
        }

        public bool IsSocketConnected()
        {
            return client.IsSocketConnected();
        }

        /// <summary>
        /// server to client
        /// 从缓冲区取协议
        /// </summary>
        private int RecvBytes()
        {
            // The read is limited to the space left in recvBuf, so the copy fits behind the bytes
            // already held. A count of zero or less leaves the buffer unchanged.
            Array.Clear(_singleRecvBuf, 0, _singleRecvBuf.Length);
            int recvCount = client.Receive(_singleRecvBuf, BUFFER_SIZE - recvLen);
            if (recvCount > 0)
            {
                Array.Copy(_singleRecvBuf, 0, recvBuf, recvLen, recvCount);
                recvLen += recvCount;
            }
            return recvCount;
        }

        private List<object> doRecvBytes(List<object> result, byte[] bytes)
        {
            //接收完毕
            MemoryStream unwrap = new MemoryStream(bytes);
            // The first byte selects the packet type. A pong triggers heartbeat handling, and any
            // type other than buff, specpt, lua or pong is dropped.
            CProto.PType ptype = (CProto.PType)unwrap.ReadByte();
            if (ptype == CProto.PType.buff || ptype == CProto.PType.lua || ptype == CProto.PType.specpt)
            {
                if (ptype == CProto.PType.buff || ptype == CProto.PType.specpt)
                {
                    int pid;
                    // Only non-null decoded objects are returned. The list is created on first
                    // use, so a batch without any yields null.
                    object o = proto.GetProtoObject(ptype, unwrap, out pid);
                    if (!NetAppLayer.notSyncPackets.Contains(pid))
                    {
                        m_recvPackID++;
                    }

                    if (o != null)
                    {
                        if (result == null)
                        {
                            result = new List<object>();
                        }
                        result.Add(o);
                    }
                }
                else if (ptype == CProto.PType.lua)
                {
                    // Lua receives the payload without its type byte. The id read right after that
                    // byte is used only to decide whether the packet is counted.
                    byte[] data = new byte[bytes.Length - 1];
                    Array.Copy(bytes, 1, data, 0, bytes.Length - 1);
                    Int16 pid = SerializeHelper.ReadInt16(unwrap);
                    if (!NetAppLayer.notSyncPackets.Contains(pid))
                    {
                        m_recvPackID++;
                    }

                    LuaSocketManager.Instance.ReceiveForLua(data);
                }
            }
            else if (ptype == CProto.PType.pong)
            {
                ReceiveHeartbeat();
            }

            return result;
        }

        public List<object> RecvAll()
        {
            int recvCount;

            List<object> result = null;

            // Keeps reading until a read returns no bytes, parsing complete packets after each
            // read. GetUnWrapperBytes shrinks recvLen through ref and returns null when only a
            // partial packet remains.
            do
            {
                recvCount = RecvBytes();

                while (recvLen > 0)
                {
                    byte[] recvBytes = proto.GetUnWrapperBytes(recvBuf, ref recvLen, m_packSeedID, m_recvPackID);
                    if (recvBytes == null)
                    {
                        break;
                    }
                    // packageCB sees every socket packet, pongs and Lua packets included, before
                    // it is decoded. Packets from customReceiver skip it.
                    ProcessPackage(recvBytes, false);

                    result = doRecvBytes(result, recvBytes);
                }
            }
            while (recvCount > 0);

            if (customReceiver != null)
            {
                while (true)
                {
                    byte[] recvBytes = customReceiver();
                    if (recvBytes == null)
                    {
                        break;
                    }
                    else
                    {
                        result = doRecvBytes(result, recvBytes);
                    }
                }
            }

            return result;
        }

        private void ProcessPackage(object package, bool isTos)
        {
            if (packageCB != null)
            {
                packageCB(package, isTos);
            }
        }

        public bool IsConnected()
        {
            if (client != null)
            {
                return client.Connected;
            }
            return false;
        }

        public void Close(bool resetConnect)
        {

            Log.Debug("Proto Close!!!");
            //心跳
            listenHeartbeat = false;
            sendHeartBeatTime = 0;
            heartbearFailTimes = 0;

            // Stops a pending DoConnect or DoReconnect so it cannot report a result after the
            // socket is closed.
            StopAllCoroutines();

            client.Close();
            // Discards partly received bytes. Counters and the replay queue survive unless
            // resetConnect is true, so a later reconnect can still resend.
            recvLen = 0;

            if (resetConnect)
            {
                ResetConnectType();
            }
        }
    }

}
