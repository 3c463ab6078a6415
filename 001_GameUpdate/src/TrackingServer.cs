/*
 * Reports a fixed set of early client events, such as app open, update check, login and server
 * choice, as form-encoded HTTP POSTs sent one at a time. Each public Send_Equipment_* call builds
 * a key=value string of device and event fields and queues it with TryPost. Every frame Update
 * calls CheckPost, which moves the oldest queued string into _data and calls OnPost, but only
 * while _isPost is false. GetRequestStreamCallback then writes the body and
 * OnRequestServerResponse reads the answer; both are asynchronous callbacks that may run off the
 * main thread. Either a failure handler or the response's finally clears _isPost and _request,
 * which lets the next queued string go.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System;
using GameBase.SingletonExt;
using GameBase.LogExt;
using System.Collections.Generic;
using System.Net;

/// <summary>
/// 跟踪服务器
/// 用于新手流程的数据统计
/// </summary>
public class TrackingServer : SingletonMonoBehaviour<TrackingServer>
{
    /// <summary>
    /// Set by each Send_Equipment call and sent as the phylum field.
    /// </summary>
    private int _equipmentPhylum;
    /// <summary>
    /// Stays 0 until Send_Equipment_Server_Choice runs; from then on every event sends it as
    /// clientid.
    /// </summary>
    private int _serverId;
    private string _ratioStr;
    private string _equipmentExtra;
    /// <summary>
    /// The request in flight, kept so that OnDestroy can abort it.
    /// </summary>
    private HttpWebRequest _request;
    /// <summary>
    /// Body of the post in flight. OnPost reads it for ContentLength and GetRequestStreamCallback
    /// reads it again to write. It stays fixed in between because only CheckPost assigns it, and
    /// only while _isPost is false.
    /// </summary>
    private string _data;
    private readonly Encoding _encoding = Encoding.UTF8;
    /// <summary>
    /// In milliseconds; used for Timeout, ReadWriteTimeout and the wait on the response handle.
    /// </summary>
    private readonly int TimeOut = 5000;
    /// <summary>
    /// True from OnPost until the post ends in a failure handler or in the response's finally;
    /// CheckPost starts nothing while it is set.
    /// </summary>
    private bool _isPost;

    /// <summary>
    /// Queue of encoded bodies, sent oldest first, one per post.
    /// </summary>
    private List<string> _dataList = new List<string>();

    public void Send_Equipment_Open_App()
    {
        Send_Equipment("early", "open_app", 10, string.Empty);
    }

    public void Send_Equipment_Update_Check_Start()
    {
        Send_Equipment("early", "update_check", 20, "start");
    }

    public void Send_Equipment_Update_Check_Ok()
    {
        Send_Equipment("early", "update_check", 20, "ok");
    }

    public void Send_Equipment_Update_Check_Fail()
    {
        Send_Equipment("early", "update_check", 20, "fail");
    }

    public void Send_Equipment_Login_Page()
    {
        Send_Equipment("early", "login_page", 30, string.Empty);
    }

    public void Send_Equipment_Register()
    {
        Send_Equipment("early", "register", 40, string.Empty);
    }

    public void Send_Equipment_Fat_Register()
    {
        Send_Equipment("early", "fat_register", 40, string.Empty);
    }

    public void Send_Equipment_Server_Choice(int serverId)
    {
        // Stored before sending, so this event already reports the chosen server as clientid.
        _serverId = serverId;
        Send_Equipment("early", "server_choice", 50, "start");
    }

    public void Send_Equipment_Login()
    {
        Send_Equipment("early", "login", 60, string.Empty);
    }

    public void Send_Equipment_Actor_Choice()
    {
        Send_Equipment("early", "actor_choice", 70, "start");
    }

    /// <summary>
    /// 发送设备枚举
    /// </summary>
    /// <param name="equipment">设备</param>
    /// <param name="kingdom">王国</param>
    /// <param name="phylum">门</param>
    /// <param name="classfield">纲</param>
    private void Send_Equipment(string equipment, string kingdom, int phylum, string classfield)
    {
        _equipmentPhylum = phylum;
        // Keys and values alternate: each even index holds a key and the next index holds its
        // value.
        string[] fields =
        {
            "snid", GetSnid(), "timekey", GetTimeKey(), "udid", GetUdid(), "clientid", GetClientId(), "simulator", GetSimulator(),
            "creative", GetCreative(), "clientversion", GetClientVersion(), "ratio", GetRatio(), "phone", GetPhone(), "system", GetSystem(),
            "date", GetDate(), "time", GetTime(), "equipment", equipment, "kingdom", kingdom, "phylum", _equipmentPhylum.ToString(),
            "classfield", classfield, "value", GetEquipmentValue(), "extra", GetEquipmentExtra(),
        };
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < fields.Length; i += 2)
        {
            // Values are escaped but keys aren't. The time 12:30:05 becomes time=12%3A30%3A05, and
            // the string starts snid=999&timekey=1 with no leading ampersand.
            sb.Append(i == 0 ? "" : "&").Append(fields[i]).Append('=').Append(Uri.EscapeDataString(fields[i + 1]));
        }
        // Only queues the body; the post starts on a later Update.
        TryPost(sb.ToString());
    }


    private static string GetUrl()
    {
        return GameDefine.TrackingServerUrl;
    }

    private string GetSnid()
    {
        return "999";
    }

    private string GetTimeKey()
    {
        return "1";
    }

    private string GetUdid()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    private string GetClientId()
    {
        return _serverId.ToString();
    }

    private string GetSimulator()
    {
        return "0";
    }

    private string GetCreative()
    {
        return "1";
    }

    private string GetClientVersion()
    {
        return "1.0.0.1";
    }

    private string GetRatio()
    {
        if (string.IsNullOrEmpty(_ratioStr))
        {
            // Cached on first use, so a later change of screen size isn't reported.
            _ratioStr = string.Format("{0}*{1}", Screen.width, Screen.height);
        }

        return _ratioStr;
    }


    private string GetPhone()
    {
        return SystemInfo.deviceModel;
    }

    private string GetSystem()
    {
        return SystemInfo.operatingSystem;
    }

    private string GetDate()
    {
        return DateTime.Now.ToString("yyyy-MM-dd");
    }

    private string GetTime()
    {
        return DateTime.Now.ToString("HH:mm:ss");
    }

    private string GetEquipmentValue()
    {
        return string.Empty;
    }

    private string GetEquipmentExtra()
    {
        if (string.IsNullOrEmpty(_equipmentExtra))
        {
            StringBuilder sb = new StringBuilder();
            // systemMemorySize is in megabytes and is rounded up to whole gigabytes, e.g. 3700 /
            // 1024 = 3.61 gives ram:4GB; the whole string is cached after the first call.
            sb.AppendFormat("ram:{0}GB", Mathf.CeilToInt(SystemInfo.systemMemorySize / 1024f));
            sb.AppendFormat(",CPU:{0}", SystemInfo.processorType);
            _equipmentExtra = sb.ToString();
        }

        return _equipmentExtra;
    }

    /// <summary>
    /// Public, so any caller's already-encoded body joins the same queue and is sent in order of
    /// addition.
    /// </summary>
    public void TryPost(string paramData)
    {
        _dataList.Add(paramData);
    }

    private void CheckPost()
    {
        // Starts at most one post per frame, and only when none is in flight.
        if (_dataList.Count > 0 && !_isPost)
        {
            _data = _dataList[0];
            _dataList.RemoveAt(0);
            OnPost();
        }
    }

    private void OnPost()
    {
        // Set before any work so that CheckPost can't start a second post while this one runs.
        _isPost = true;
        try
        {
            string url = GetUrl();
            byte[] postBytes = _encoding.GetBytes(_data);
            _request = (HttpWebRequest)WebRequest.Create(new Uri(url));
            _request.Method = "POST";
            _request.ContentType = "application/x-www-form-urlencoded";
            // ContentLength is taken from the same bytes that GetRequestStreamCallback writes
            // later.
            _request.ContentLength = postBytes.Length;
            _request.Timeout = TimeOut;
            _request.ReadWriteTimeout = TimeOut;
            _request.KeepAlive = false;
            _request.BeginGetRequestStream(GetRequestStreamCallback, _request);
        }
        catch (Exception e)
        {
            Log.Error(e.StackTrace);
            if (_request != null)
            {
                _request.Abort();
                _request = null;
            }

            // Resets the flag and rethrows, so the exception reaches Update through CheckPost; the
            // body taken from the queue is not put back.
            _isPost = false;
            throw;
        }
    }

    private void GetRequestStreamCallback(IAsyncResult ar)
    {
        HttpWebRequest request = null;
        Stream postStream = null;
        try
        {
            request = (HttpWebRequest)ar.AsyncState;
            postStream = request.EndGetRequestStream(ar);
            // Re-encoding yields the same bytes as in OnPost, because _data doesn't change while
            // _isPost is set.
            byte[] postBytes = _encoding.GetBytes(_data);
            postStream.Write(postBytes, 0, postBytes.Length);
            // Timeout is not sure to hold for an asynchronous answer: one that does not come within TimeOut aborts the request.
            IAsyncResult result = request.BeginGetResponse(OnRequestServerResponse, request);
            // The wait fires once. Aborting makes EndGetResponse in OnRequestServerResponse throw,
            // and that method's handlers end the post.
            System.Threading.ThreadPool.RegisterWaitForSingleObject(result.AsyncWaitHandle, (state, timedOut) => { if (timedOut) ((HttpWebRequest)state).Abort(); }, request, TimeOut, true);
        }
        catch (Exception e)
        {
            Log.Error(e.StackTrace);
            if (request != null)
            {
                request.Abort();
            }

            // Clears the in-flight state so the next queued body can be sent; the write stream is
            // closed in finally either way.
            _request = null;
            _isPost = false;
        }
        finally
        {
            if (postStream != null)
            {
                postStream.Close();
                postStream.Dispose();
            }
        }
    }

    private void OnRequestServerResponse(IAsyncResult ar)
    {
        HttpWebRequest request = null;
        HttpWebResponse response = null;
        Stream stream = null;
        StreamReader reader = StreamReader.Null;
        try
        {
            request = (HttpWebRequest)ar.AsyncState;
            // EndGetResponse throws on HTTP error statuses and after Abort; the catch logs that
            // and the finally still ends the post.
            response = (HttpWebResponse)request.EndGetResponse(ar);
            // 成功返回信息
            if (response.StatusCode == HttpStatusCode.OK)
            {
                stream = response.GetResponseStream();
                if (stream != null)
                {
                    reader = new StreamReader(stream, _encoding);
                    string result = reader.ReadToEnd();
                    // A body of exactly "0" counts as success; any other text is logged as an
                    // error.
                    if (result != "0")
                    {
                        Debug.LogError("TrackingServer Response Error:" + result);
                    }
                }
            }
        }
        catch (Exception e)
        {
            Log.Error(e.StackTrace);
            if (request != null)
            {
                request.Abort();
            }
        }
        finally
        {
            if (response != null)
            {
                response.Close();
            }

            if (stream != null)
            {
                stream.Close();
                stream.Dispose();
            }

            if (reader != null)
            {
                reader.Close();
                reader.Dispose();
            }

            if (request != null)
            {
                request.Abort();
            }

            // Ends the post on every path, so the next Update can send the next queued body.
            _request = null;
            _isPost = false;
        }
    }

    void Update()
    {
        CheckPost();
    }

    protected override void OnDestroy()
    {
        // Aborts an unfinished post when the singleton is destroyed; bodies still in _dataList are
        // never sent.
        if (_request != null)
        {
            _request.Abort();
        }

        _request = null;

        base.OnDestroy();
    }
}
