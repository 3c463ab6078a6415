/*
 * Singleton MonoBehaviour that adds two ProtoLayer components to its GameObject, a main one and a
 * cross-server one, and routes traffic between them. Outgoing messages with id 222 or 500–599 go
 * to the cross-server layer while CrossServerManager reports cross-server mode; everything else
 * uses the main layer. ProcessToc and ProcessTocForCrossServer each drain one layer and pass every
 * decoded object to the handler registered for its runtime type, in a table shared by both layers.
 * Connecting, the connect callback and Close act only on the main layer.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using GameBase.LogExt;
using GameBase.SingletonExt;
using LuaSocket;

public class NetAppLayer : SingletonMonoBehaviour<NetAppLayer>
{
    private Dictionary<Type, TocHandle> handleDic;

    /// <summary>
    /// Ids listed here are sent without advancing the sequence number or entering the replay queue,
    /// and are not counted when received.
    /// </summary>
    public static List<int> notSyncPackets = new List<int>()
    {
        403,
        507,
        508,
        509,
        511,
        529,
        532,
    };

    public bool autoConnect = false;

    public Client.ProtoLayer proto;

    public Client.ProtoLayer crossServerProto;

    protected override void Awake()
    {
        base.Awake();
        proto = gameObject.AddComponent<Client.ProtoLayer>();
        crossServerProto = gameObject.AddComponent<Client.ProtoLayer>();
        handleDic = new Dictionary<Type, TocHandle>();
    }

    public void ConnectServer(string host, int port)
    {
        proto.ConnectServer(host, port);
    }

    public bool IsConnected(Client.ProtoLayer protoLayer = null)
    {
        if (protoLayer == null)
        {
            protoLayer = proto;
        }

        return protoLayer.IsConnected();
    }

    public bool IsReconnect(Client.ProtoLayer protoLayer = null)
    {
        if (protoLayer == null)
        {
            protoLayer = proto;
        }

        return protoLayer.IsReconnect();
    }

    public void SetConnectBack(Client.ConnectDelegate callBack)
    {
        proto.SetConnectBack(callBack);
    }

    public void Close(bool resetConnect = false)
    {
        // Clears the callback before closing, so the main layer reports no connect results until
        // SetConnectBack is called again.
        proto.SetConnectBack(null);
        proto.Close(resetConnect);
    }

    public void AddTocHandle(System.Type type, TocHandle handler)
    {
        // Only one handler is kept per type; a second registration logs an error and replaces the
        // first.
        if (handleDic.ContainsKey(type))
        {
            GameLogManager.Instance.LogError("Custom_Log_Default", "协议:" + type + "重复监听");
            handleDic[type] = handler;
        }
        else
        {
            handleDic.Add(type, handler);
        }
    }

    public void SendTos(object tos)
    {
        // The Dictionary indexer throws KeyNotFoundException when the message's type name is not
        // registered in m_nameDic.
        Client.CProto.CIdDef def = Client.CProto.m_nameDic[tos.GetType().Name];

        Client.ProtoLayer protoLayer = null;

        if (def.id == 222 || (def.id >= 500 && def.id < 600))
        {
            if (CrossServerManager.Instance != null && CrossServerManager.Instance.isCrossServer)
            {
                protoLayer = crossServerProto;
            }
            else
            {
                protoLayer = proto;
            }
        }
        else
        {
            protoLayer = proto;
        }

        byte[] bytes = protoLayer.ProtoToBytes(tos);

        Send(bytes, protoLayer, !notSyncPackets.Contains(def.id));
    }

    public void Send(byte[] bytes, Client.ProtoLayer protoLayer = null, bool ifSync = true)
    {
        // The id is the 16-bit value after the leading type byte. Cross-server routing overrides
        // even a layer passed in explicitly.
        short pid = Client.CProto.DecodeInt16(bytes, 1);

        if (pid == 222 || (pid >= 500 && pid < 600))
        {
            if (CrossServerManager.Instance != null && CrossServerManager.Instance.isCrossServer)
            {
                protoLayer = crossServerProto;
            }
        }

        if (protoLayer == null)
        {
            protoLayer = proto;
        }

        protoLayer.Send(bytes, ifSync);

        // The packet is already handed to the layer; this prompt only reports that the network is
        // unreachable.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            LoginControl.Instance.ShowNotReachable();
        }
    }

    public void ResetConnectType(Client.ProtoLayer protoLayer = null)
    {
        if (protoLayer == null)
        {
            protoLayer = proto;
        }

        protoLayer.ResetConnectType();
    }

    public List<object> ProcessToc()
    {
        List<object> list = proto.RecvAll();
        if (list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                object o = list[i];
                Type type = o.GetType();

                // Each handler call is guarded on its own, so an exception is logged and the
                // remaining objects are still dispatched. Objects without a handler are skipped
                // but still returned.
                try
                {
                    if (handleDic.ContainsKey(type))
                    {
                        handleDic[type](o);
                    }
                }
                catch (Exception error)
                {
                    Log.Exception(error);
                }
            }
        }
        return list;
    }

    public List<object> ProcessTocForCrossServer()
    {
        List<object> list = crossServerProto.RecvAll();
        if (list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                object o = list[i];
                Type type = o.GetType();
                try
                {
                    if (handleDic.ContainsKey(type))
                    {
                        handleDic[type](o);
                    }
                }
                catch (Exception error)
                {
                    Log.Exception(error);
                }
            }
        }
        return list;
    }
}
