/*
 * Static facade over voice recording and playback, forwarding each public call to an IXFVoice
 * implementation. The xfVoice getter creates that implementation on first use and always chooses
 * XFVoiceAndroid. That class turns each operation into a Java call on the Android activity held by
 * PluginTool, passing a fixed method name and, for the two per-voice calls, a file name built from
 * the id.
 */
using UnityEngine;

/// <summary>
/// 科大讯飞语音识别SDK接口封装
/// </summary>
public class XFVoiceTool
{
    #region Classes

    /// <summary>
    /// Unity方法调用
    /// </summary>
    class XFVoiceEditor : IXFVoice
    {
        /// <summary>
        /// Every method of this implementation has an empty body, so calling it has no effect.
        /// </summary>
        public void GetVoicePath()
        {
        }

        public void StartToRecordVoice()
        {
        }

        public void StopTalk()
        {
        }

        public void PlayRecordVoice(string id)
        {
        }

        public void StopPlayRecordVoice(string id)
        {
        }

        public void PlayLocalVoice()
        {        
        }

        public void ReleaseSoundResource()
        {
        }
    }
    
    /// <summary>
    /// Android调用接口实现
    /// </summary>
    class XFVoiceAndroid : IXFVoice
    {
        /// <summary>
        /// Re-read on every access, so each method reads it twice, once for the null check and once
        /// for the call. A null activity makes the method do nothing.
        /// </summary>
        private AndroidJavaObject activity
        {
            get { return PluginTool.Instance.activity; }
        }

        public void GetVoicePath()
        {
            if (activity != null)
            {
                activity.Call("getVoicePath");
            }
        }

        public void StartToRecordVoice()
        {
            if (activity != null)
            {
                activity.Call("startToRecordVoice");
            }
        }

        public void StopTalk()
        {
            if (activity != null)
            {
                activity.Call("stopTalk");
            }
        }

        public void PlayRecordVoice(string id)
        {
            if (activity != null)
            {
                // Only a relative name is sent: passing "12" sends /12.amr, the same file name
                // that XFVoiceCallback.WriteVoiceToFile gives voice id 12 inside its directory.
                activity.Call("playRecordVoice","/" + id + ".amr");
            }
        }

        public void StopPlayRecordVoice(string id)
        {
            if (activity != null)
            {
                // Uses the same /<id>.amr form as PlayRecordVoice, so both refer to the same file
                // for a given id.
                activity.Call("stopPlayRecordVoice","/" + id + ".amr");
            }
        }

        public void PlayLocalVoice()
        {
            if (activity != null)
            {
                activity.Call("playLocalVoice");
            }
        }

        public void ReleaseSoundResource()
        {
            if (activity != null)
            {
                activity.Call("releaseSoundResource");
            }
        }
    }

    #endregion

    #region Interfaces

    /// <summary>
    /// Private contract shared by both implementations. Adding an operation means adding it here,
    /// to both classes, and to a public static wrapper.
    /// </summary>
    private interface IXFVoice
    {
        void GetVoicePath();

        void StartToRecordVoice();

        void StopTalk();

        void PlayRecordVoice(string id);

        void StopPlayRecordVoice(string id);

        void PlayLocalVoice();

        void ReleaseSoundResource();
    }

    #endregion

    #region Variables
    private static IXFVoice _xfVoice;


    #endregion

    #region Properties

    /// <summary>
    /// Created once and kept in _xfVoice. No platform check is made, so the Android path is used in
    /// every build.
    /// </summary>
    private static IXFVoice xfVoice
    {
        get
        {
            if (_xfVoice == null)
            {
                _xfVoice = new XFVoiceAndroid();
                
            }
            return _xfVoice;
        }

    }

    #endregion

    #region Methods Publics
    

    /// <summary>
    /// 获取语音文件缓存目录
    /// </summary>
    public static void GetVoicePath()
    {
        // XFVoiceCallback.Start calls this when that component starts.
        xfVoice.GetVoicePath();
    }

    /// <summary>
    /// 开始录音
    /// </summary>
    public static void StartToRecordVoice()
    {
        xfVoice.StartToRecordVoice();
    }

    /// <summary>
    /// 结束录音
    /// </summary>
    public static void StopTalk()
    {
        xfVoice.StopTalk();
    }

    /// <summary>
    /// 播放录音
    /// </summary>
    /// <param name="id"></param>
    public static void PlayRecordVoice(string id)
    {
        xfVoice.PlayRecordVoice(id);
    }

    /// <summary>
    /// 停止播放录音
    /// </summary>
    /// <param name="id"></param>
    public static void StopPlayRecordVoice(string id)
    {
        xfVoice.StopPlayRecordVoice(id);
    }

    /// <summary>
    /// 播放本地录音
    /// </summary>
    public static void PlayLocalVoice()
    {
        xfVoice.PlayLocalVoice();
    }

    /// <summary>
    /// 释放播放资源
    /// </summary>
    public static void ReleaseSoundResource()
    {
        xfVoice.ReleaseSoundResource();
    }
    #endregion
}
