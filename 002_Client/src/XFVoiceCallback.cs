/*
 * Holds the voice cache directory, the recognized text and the talk time reported through its
 * string handlers. It forwards recognition, playback and volume events to Lua functions registered
 * by the Add methods. Start asks XFVoiceTool for the voice path, GetTalkDir records it, and
 * WriteVoiceToFile builds file names from it, so the directory must be known before any voice is
 * written.
 */
using LuaInterface;
using System.IO;
using UnityEngine;
using GameBase.SingletonExt;
/// <summary>
/// callback receiver for voice recog
/// </summary>
[AddComponentMenu("Game/Voice/XFVoiceCallback")]
public class XFVoiceCallback : SingletonMonoBehaviour<XFVoiceCallback>
{
    /// <summary>
    /// Empty until GetTalkDir runs. With the path still empty, voice id 12 is written to /12.amr.
    /// </summary>
    private string m_strTalkPath = "";
    private string m_strContent = "";

    private int m_talkTime;

    LuaFunction talkWordEndCb = null;
    LuaFunction playSoundCompleteCb = null;
    LuaFunction volumeChangeCb = null;


    void Start()
    {
        XFVoiceTool.GetVoicePath();
    }

    void GetTalkDir(string dir)
    {
        Debug.Log("XFVoiceCallback.GetTalkDir : " + dir);
        m_strTalkPath = dir;
        if(!Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }
    }

    /// <summary>
    /// 说话时间
    /// </summary>
    /// <param name="timeLong"></param>
    void TalkTime(string timeLong)
    {
        // int.Parse throws FormatException when the string is not a whole number, and the previous
        // talk time is then kept.
        m_talkTime = int.Parse(timeLong);
        Debug.Log("XFVoiceCallback.TalkTime : " + m_talkTime);
    }

    void OnPlaySoundError(string err)
    {
        Debug.Log("XFVoiceCallback.OnPlaySoundError : " + err);
    }

    /// <summary>
    /// 语音识别过程解析到的部分文字
    /// </summary>
    /// <param name="msg"></param>
    void TalkWordMessage(string msg)
    {
        // Partial results are appended, so the full sentence builds up until TalkWordEnd clears
        // it.
        m_strContent += msg;
        Debug.Log("XFVoiceCallback.TalkWordMessage : " + m_strContent);
    }

    void TalkWordEnd(string path)
    {
        Debug.Log("XFVoiceCallback.TalkWordEnd : " + path);

        // The file is read even when no callback will receive it. The Lua callback fires only when
        // some text was recognized, and the text is cleared either way, so the next session starts
        // empty.
        byte[] voiceBytes = File.ReadAllBytes(path);

        if (talkWordEndCb != null && !string.IsNullOrEmpty(m_strContent))
        {
            talkWordEndCb.Call(m_strContent, voiceBytes);
        }
        m_strContent = "";
    }

    void OnPlaySoundComplete(string strNull)
    {
        Debug.Log("XFVoiceCallback.OnPLaySoundComplete : ");

        // The sound resource is released before Lua is told that playback finished.
        XFVoiceTool.ReleaseSoundResource();
        if (playSoundCompleteCb != null)
        { 
            playSoundCompleteCb.Call();       
        }
    }

    /// <summary>
    /// 说话音量变化回调
    /// </summary>
    /// <param name="volume"></param>
    void VoiceVolume(string volume)
    {
        Debug.Log("XFVoiceCallback.VoiceVolume : " + volume);
        if (volumeChangeCb != null)
        {
            volumeChangeCb.Call(volume); 
        }
    }

    /// <summary>
    /// Each Add method replaces the previously registered function, so only one listener per event
    /// is kept.
    /// </summary>
    public void AddLuaFuncToTalkEndCallback(LuaFunction luaFunction)
    {
        talkWordEndCb = luaFunction;
    }

    public void AddLuaFuncToPlaySoundCompleteCallback(LuaFunction luaFunction)
    {
        playSoundCompleteCb = luaFunction;
    }

    public void AddLuaFuncToVolumeChangeCallback(LuaFunction luaFunction)
    {
        volumeChangeCb = luaFunction;
    }


    public void WriteVoiceToFile(byte[] bytes, uint voiceId)
    {
        Debug.Log("XFVoiceCallback.WriteVoiceToFile : " + m_strTalkPath + "/" + voiceId + ".amr");
        // Create replaces an existing file whole. Voice id 12 is written to <dir>/12.amr.
        FileStream aFile = new FileStream(m_strTalkPath + "/" + voiceId + ".amr", FileMode.Create);
        aFile.Write(bytes, 0, bytes.Length);
        aFile.Close();
        aFile = null;

        Debug.Log("XFVoiceCallback.WriteVoiceToFile end");
    }

    public int GetTalkTime()
    {
        return m_talkTime;
    }
}
