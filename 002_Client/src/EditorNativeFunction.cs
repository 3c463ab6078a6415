/*
 * Implements the same INativeFunction members as AndroidNativeFunction with no device calls. Every
 * query returns an empty string, 0 or 0f, the two isWX checks return true, and the action methods
 * do nothing. GetUdid is the only member that returns live data, from
 * SystemInfo.deviceUniqueIdentifier.
 */
using UnityEngine;

public class EditorNativeFunction : INativeFunction
{
	public EditorNativeFunction ()
	{
	}

	public string GetSystemAvaialbeMemorySize()
	{
		return string.Empty;
	}
	
	public string GetRomTotalSize()
	{
		return string.Empty;
	}
	
	public string GetRomAvailableSize()
	{
		return string.Empty;
	}

	public int IsLowMemory()
	{
		return 0;
	}
	
	public string GetSDTotalSize()
	{
		return string.Empty;
	}
	
	public string GetSDAvailableSize()
	{
		return string.Empty;
	}
	
	public void Restart(int delay)
	{

	}

	public void SetScreenBrightness(int value)
	{
		
	}

	public float GetScreenBrightness()
    {
		return 0f;
	}

	public string GetNetworkTypeStr()
	{
		return string.Empty;
	}

	public int GetWifiLevel()
	{
		return 0;
	}

	public float GetBatteryLevel()
	{
		return 0f;
	}

	public string GetPushDeviceToken()
	{
		return string.Empty;
	}

	public string GetCarrierName()
	{
		// Returns an empty string here, whereas the Android version returns its default carrier
		// string when no code is known.
		return string.Empty;
	}

	public string GetBasebandVersion()
	{
		return string.Empty;
	}
	
	public string GetMacAddress()
	{
		return string.Empty;
	}
	
	public string GetUdid()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}

	/// <summary>
	/// Returns the same fixed true as the Android class.
	/// </summary>
	public bool isWXAppInstalled(){
		return true;
	}

	public bool isWXAppSupportApi(){
		return true;
	}
	
	public void ShareWX(string url,int shareType){
		
	}
	
	public void ShareQQ(string url){
		
	}
	
	public int qqSendResult(){
		return 0;
	}
}
