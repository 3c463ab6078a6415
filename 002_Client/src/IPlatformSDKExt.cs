/*
 * Abstract base for platform SDK extensions. Every member is virtual with a no-op or default body,
 * so a subclass overrides only what its platform supports.
 */
using UnityEngine;

public abstract class IPlatformSDKExt
{
	protected IPlatformSDKExt ()
	{

	}

	public virtual void InvokeCommonFunction(string functionCode, params object[] args)
	{

	}

	public virtual void ShowTip(string tip)
	{

	}

	public virtual void SetUserExtInfo(string userExtData)
	{

	}

	/// <summary>
	/// Defaults return an empty string or false, so callers see an unsupported feature rather than
	/// an exception.
	/// </summary>
	public virtual string GetSdkVersion()
	{
		return string.Empty;
	}

	public virtual void releaseResource()
	{

	}

	public virtual void SendBIData(string callbackMethod, string metric, string jsonString)
	{

	}

	public virtual string GetManifestData(string name)
	{
		return string.Empty;
	}

	public virtual bool IsVPlusOpen()
	{
		return false;
	}

	public virtual void InvokeVPlusFunction()
	{

	}

	public virtual bool isQQhulianOpen()
	{
		return false;
	}

	public virtual void invokeQQPayFunction(string vipType, string openMonth, string aid)
	{

	}

	public virtual bool isSpecialFunctionOpen(int functionCode , string channel)
	{
		return false;
	}

	public virtual void invokeSpecialFunction(int functionCode , string channel)
	{

	}
	
	public virtual void shareQQ(int funcCode, string img)
	{
		
	}
}
