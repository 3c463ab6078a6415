/*
 * MonoBehaviour singleton that exposes device functions and screenshot sharing to game code, with
 * LoadSharePic taking a LuaFunction callback. Awake builds the INativeFunction backend, and most
 * native-region methods forward to it. Vibrate, copyToClipboard and GetNetworkType's mapping are
 * handled here instead. LoadSharePic deletes any old file, captures the screen, then a coroutine
 * waits for a complete PNG and loads it as a Texture for the callback. SaveRenderTextureToPNG and
 * SavePNG copy a texture into an ARGB32 image and write it to disk.
 */
using UnityEngine;
using System.IO;
using GameBase.SingletonExt;
using GameBase.FileExt;
using System.Collections.Generic;
using LuaInterface;

public class NativeFunctionTool : SingletonMonoBehaviour<NativeFunctionTool>
{
	/// <summary>
	/// Null until Awake runs; forwarding methods called before then would throw.
	/// </summary>
	private INativeFunction _nativeFunction = null;

    protected override void Awake()
    {
        base.Awake();
		this.InitNativeFunction();
    }

    private void InitNativeFunction()
    {
        // The Android backend is chosen unconditionally on every platform.
        this._nativeFunction = new AndroidNativeFunction();
    }

    #region Share
    public void LoadSharePic(LuaFunction cb, string picName)
    {
        var path = Application.persistentDataPath + "/" + picName;
        // Deleting first keeps LoadPic's polling loop from accepting a stale file left by an
        // earlier capture.
        FileTools.DeleteFile(path);

        this.CaptureScreen(picName);
        StartCoroutine(LoadPic(cb, picName));
    }

    public void CaptureScreen(string picName)
    {
        Application.CaptureScreenshot(picName);
    }

    System.Collections.IEnumerator LoadPic(LuaFunction cb, string picName)
    {
        string path = Application.persistentDataPath + "/" + picName;
        string filePath = "file:///" + path;
        Debug.Log("filePath=" + filePath);

        // Polls once per frame until the file appears and ends with the PNG's IEND chunk, so a
        // screenshot still being written is not loaded; there is no timeout.
        while (true) {
            byte[] png = FileTools.FileToBytes(path);
            // The last 12 bytes of a PNG are the IEND chunk's zero length, its type and a 4-byte
            // CRC, so the type sits 8 bytes from the end; in a 1000-byte file it is read from
            // bytes 992 to 995.
            if (png != null && png.Length >= 8 && System.Text.Encoding.ASCII.GetString(png, png.Length - 8, 4) == "IEND") {
                break;
            }
            yield return null;
        }

        WWW www = new WWW(filePath);
        yield return www;

        if (null != www && string.IsNullOrEmpty(www.error))
        {
            Texture texture = www.texture;
            cb.Call(texture);
            www.Dispose();
            www = null;
        }
        else
        {
            // On error, the callback is never invoked.
            Debug.Log(www.error);
            www.Dispose();
        }
    }

    public bool SaveRenderTextureToPNG(Texture inputTex, int width, int height, string contents, string pngName)
    {
        // Blitting into a temporary texture of the requested size rescales the input before it is
        // read back.
        RenderTexture temp = RenderTexture.GetTemporary(width, height, 0, RenderTextureFormat.Default);
        Graphics.Blit(inputTex, temp);
 
        bool ret = SavePNG(temp, contents, pngName);
 
        RenderTexture.ReleaseTemporary(temp);
        return ret;
    }

    public bool SavePNG(RenderTexture rt, string contents, string pngName)
    {
        RenderTexture old = RenderTexture.active;
        // ReadPixels copies from the active render texture, so rt is made active here and the
        // previous one is restored afterwards.
        RenderTexture.active = rt;
 
        Texture2D png2d = new Texture2D(rt.width, rt.height, TextureFormat.ARGB32, false);

        png2d.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
        byte[] pngBytes = png2d.EncodeToPNG();

        if (!Directory.Exists(contents))
        {
            Directory.CreateDirectory(contents);
        }
        // FileMode.Create overwrites an existing file with the same name.
        FileStream file = File.Open(contents + "/" + pngName + ".png", FileMode.Create);
        BinaryWriter writer = new BinaryWriter(file);
        writer.Write(pngBytes);
        file.Close();
 
        DestroyImmediate(png2d);
        png2d = null;

        RenderTexture.active = old;
        // Returns true whenever it gets this far; an exception from file IO propagates instead of
        // producing false.
        return true;
    }
    #endregion

    #region native
    public string GetSystemAvaialbeMemorySize()
	{
		return this._nativeFunction.GetSystemAvaialbeMemorySize();
	}

	public string GetRomTotalSize()
	{
		return this._nativeFunction.GetRomTotalSize();
	}

	public string GetRomAvailableSize()
	{
		return this._nativeFunction.GetRomAvailableSize();
	}

	public int IsLowMemory()
	{
		return this._nativeFunction.IsLowMemory();
	}
	
	public string GetSDTotalSize()
	{
		return this._nativeFunction.GetSDTotalSize();
	}
	
	public string GetSDAvailableSize()
	{
		return this._nativeFunction.GetSDAvailableSize();
	}
	
	public void Restart(int delay)
	{
		this._nativeFunction.Restart(delay);
	}

	public void Vibrate()
	{
		Handheld.Vibrate();
		Debug.Log("你的手机正在震动XXOO……");
	}

	public void SetScreenBrightness(int value)
	{
		this._nativeFunction.SetScreenBrightness(value);
	}

	public float GetScreenBrightness()
    {
		return this._nativeFunction.GetScreenBrightness();
	}

	public int GetNetworkType()
	{
		string strNetwork = this.GetNetworkTypeStr();
		// For example, "4G" gives 4. An empty string, which the backend returns without an
		// activity, or any unlisted value gives 0.
		switch (strNetwork)
		{
		case "WIFI":
			return 1;
		case "2G":
			return 2;
		case "3G":
			return 3;
		case "4G":
			return 4;
		default:
			return 0;
		}
	}

	private string GetNetworkTypeStr()
	{
		return this._nativeFunction.GetNetworkTypeStr();
	}

	public int GetWifiLevel()
	{
		return this._nativeFunction.GetWifiLevel();
	}

	public float GetBatteryLevel()
	{
		return this._nativeFunction.GetBatteryLevel();
	}

	public string GetPushDeviceToken()
	{
		return this._nativeFunction.GetPushDeviceToken();
	}
	
	public string GetCarrierName()
	{
		return this._nativeFunction.GetCarrierName();
	}
	
	public string GetBasebandVersion()
	{
		return this._nativeFunction.GetBasebandVersion();
	}
	
	public string GetMacAddress()
	{
		return this._nativeFunction.GetMacAddress();
	}
	
	public string GetUdid()
	{
		return this._nativeFunction.GetUdid();
	}

	public void copyToClipboard(string txt){
		// Goes through UniClipboard rather than the native backend.
		UniClipboard.SetText(txt);
	}

	public bool isWXAppInstalled(){
		return this._nativeFunction.isWXAppInstalled();
	}
	
	public bool isWXAppSupportApi(){
		return this._nativeFunction.isWXAppSupportApi();
	}
	
	public void ShareWX(string url, int shareType){
		Debug.Log("ShareWXURL " + url);
		Debug.Log("ShareWXType " + shareType);
		this._nativeFunction.ShareWX(url,shareType);
	}
	
	public void ShareQQ(string url){
		Debug.Log("ShareQQURL " + url);
		this._nativeFunction.ShareQQ(url);
	}

	public int qqSendResult()
	{
		return this._nativeFunction.qqSendResult();
	}
	#endregion
}
