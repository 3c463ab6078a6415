/*
 * Forwards device queries and actions to Java methods on the Android activity held by
 * PluginTool.Instance, calling AndroidJavaObject.Call with the Java method name and return type.
 * Each guarded method rereads the activity and, when it is null, skips the call and returns a
 * fallback: an empty string, 0, 0f, or nothing. GetUdid reads Unity's SystemInfo, and the isWX,
 * Share and qqSendResult members return fixed values without calling Java.
 */
using UnityEngine;

public class AndroidNativeFunction : INativeFunction
{
	public AndroidNativeFunction ()
    {
    }

	/// <summary>
	/// Read from the plugin singleton on every access rather than stored, so an activity assigned
	/// after construction is still used.
	/// </summary>
	private AndroidJavaObject activity
	{
		get
		{
			return PluginTool.Instance.activity;
		}
	}

	public string GetSystemAvaialbeMemorySize()
	{
		if (null != this.activity)
		{
			return this.activity.Call<string>("GetSystemAvaialbeMemorySize");
		}
		
		return string.Empty;
	}
	
	public string GetRomTotalSize()
	{
		if (null != this.activity)
		{
			return this.activity.Call<string>("GetRomTotalSize");
		}
		
		return string.Empty;
	}
	
	public string GetRomAvailableSize()
	{
		if (null != this.activity)
		{
			return this.activity.Call<string>("GetRomAvailableSize");
		}
		
		return string.Empty;
	}

	public int IsLowMemory()
	{
		if (null != this.activity)
		{
			return this.activity.Call<int>("IsLowMemory");
		}
		
		return 0;
	}
	
	public string GetSDTotalSize()
	{
		if (null != this.activity)
		{
			return this.activity.Call<string>("GetSDTotalSize");
		}
		
		return string.Empty;
	}
	
	public string GetSDAvailableSize()
	{
		if (null != this.activity)
		{
			return this.activity.Call<string>("GetSDAvailableSize");
		}
		
		return string.Empty;
	}
	
	public void Restart(int delay)
	{
		if (null != this.activity)
		{
			// The Java method receives the delay as a string, not an int.
			this.activity.Call("Restart", delay.ToString());
		}
	}

	public void SetScreenBrightness(int value)
	{
		if (null != this.activity)
		{
			this.activity.Call("setCurWindowBrightness", value);
		}
	}

	public float GetScreenBrightness()
    {
		if (null != this.activity)
		{
			return this.activity.Call<float>("getCurWindowBrightness");
		}
		
		return 0f;
	}

	public string GetNetworkTypeStr()
	{
		if (null != this.activity)
		{
			return this.activity.Call<string>("GetNetworkType");
		}
		
		return string.Empty;
	}

	public int GetWifiLevel()
	{
		if (null != this.activity)
		{
			return this.activity.Call<int>("GetWifiLevel");
		}
		
		return 0;
	}

	public float GetBatteryLevel()
	{
		if (null != this.activity)
		{	
			// The Java side returns a whole percentage; dividing by 100f turns 85 into 0.85.
			int percent = this.activity.Call<int>("GetBatteryInfo");
			return percent / 100f;
		}
		
		return 0f;
	}

	public string GetPushDeviceToken()
	{
		if (null != this.activity)
		{
			return this.activity.Call<string>("GetDeviceToken");
		}
		
		return string.Empty;
	}

	public string GetCarrierName()
	{
		string name = string.Empty;
		int type = this.GetSimOperatorInfo();
		
		// Codes 1 to 3 each map to a fixed carrier string. Any other code falls to the default
		// string, including the 0 that GetSimOperatorInfo returns when the activity is null.
		switch (type)
		{
		case 1:
			name = "联通";
			break;
			
		case 2:
			name = "移动";
			break;
			
		case 3:
			name = "电信";
			break;
			
		default:
			name = "无";
			break;
		}
		
		return name;
	}

	public string GetBasebandVersion()
	{
		if (null != this.activity)
		{
			return this.activity.Call<string>("GetBasebandVersion");
		}
		
		return string.Empty;
	}
	
	public string GetMacAddress()
	{
		if (null != this.activity)
		{
			return this.activity.Call<string>("GetMacAddress");
		}
		
		return string.Empty;
	}
	
	public string GetUdid()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}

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


	/// <summary>
	/// Private source of the numeric code used only by GetCarrierName; returns 0 when there is no
	/// activity.
	/// </summary>
	private int GetSimOperatorInfo()
	{
		if (null != this.activity)
		{
			return this.activity.Call<int>("GetSimOperatorInfo");
		}
		
		return 0;
	}
}
