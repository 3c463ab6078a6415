/*
 * Logs a share result string and forwards it to Lua as the C2L_SHARE_CB event.
 */
using UnityEngine;
using GameEvent;

public class NativeFunctionToolCb : MonoBehaviour {

	private void shareCallBack(string result)
	{
		Debug.Log("shareCallBack result:" + result);
		CSharpDispatcher.DispatchToLua(CSharpEvent.C2L_SHARE_CB, result, null, null);
	}
}
