/// <summary>
/// Exposes a TextureManager class to Lua through ToLua. Register declares the Lua class, its
/// functions and an Instance property. Each handler checks the Lua stack, converts the arguments,
/// calls the C# method and pushes any result. Instance methods read their TextureManager from stack
/// index 1, so Lua calls them with colon syntax on an object obtained from Instance or New.
/// Handlers return how many values they pushed, and toluaL_exception turns C# exceptions into Lua
/// errors.
/// </summary>
public class TextureManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Every RegFunction and RegVar below attaches to the class opened here, so they must stay
		// between BeginClass and EndClass.
		L.BeginClass(typeof(TextureManager), typeof(object));
		L.RegFunction("SetTexture", SetTexture);
		L.RegFunction("SetMeshRendererTexture", SetMeshRendererTexture);
		L.RegFunction("SetRenderTexture", SetRenderTexture);
		L.RegFunction("GetDieBurnTex", GetDieBurnTex);
		L.RegFunction("CreateRenderTexture", CreateRenderTexture);
		L.RegFunction("Clear", Clear);
		L.RegFunction("New", _CreateTextureManager);
		L.RegFunction("__tostring", Lua_ToString);
		// Only a getter is registered, so Lua can read TextureManager.Instance but this
		// registration gives it no setter.
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateTextureManager(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments on the stack. New accepts exactly zero, so
			// TextureManager.New() succeeds and TextureManager.New(x) raises the ctor error below.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				TextureManager obj = new TextureManager();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: TextureManager.New");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetTexture(System.IntPtr L)
	{
		try
		{
			// Three slots are required because slot 1 is the receiver. obj:SetTexture(img, name)
			// puts obj, img and name at indices 1 to 3, while a dot call without obj fails this
			// count.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			TextureManager obj = (TextureManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(TextureManager));
			UnityEngine.UI.RawImage arg0 = (UnityEngine.UI.RawImage)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.RawImage));
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.SetTexture(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetMeshRendererTexture(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			TextureManager obj = (TextureManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(TextureManager));
			UnityEngine.MeshRenderer arg0 = (UnityEngine.MeshRenderer)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.MeshRenderer));
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.SetMeshRendererTexture(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetRenderTexture(System.IntPtr L)
	{
		try
		{
			// Only two slots are expected here, the receiver and the RawImage, because unlike
			// SetTexture no texture name is passed.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			TextureManager obj = (TextureManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(TextureManager));
			UnityEngine.UI.RawImage arg0 = (UnityEngine.UI.RawImage)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.RawImage));
			obj.SetRenderTexture(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetDieBurnTex(System.IntPtr L)
	{
		try
		{
			// Only the receiver is expected. The Texture2D that comes back is pushed as a single
			// result, which is why the handler returns 1.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			TextureManager obj = (TextureManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(TextureManager));
			UnityEngine.Texture2D o = obj.GetDieBurnTex();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateRenderTexture(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			TextureManager obj = (TextureManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(TextureManager));
			// luaL_checknumber yields a double, and the cast truncates it toward zero. A width of
			// 256.9 becomes 256 and -1.5 becomes -1 before CreateRenderTexture sees them.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			UnityEngine.RenderTexture o = obj.CreateRenderTexture(arg0, arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Clear(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			TextureManager obj = (TextureManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(TextureManager));
			obj.Clear();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// This metamethod does no argument count check. When slot 1 does not resolve to an object
		// it pushes nil, and either way it returns one value.
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}

		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		try
		{
			// Instance is read on every access rather than cached, so Lua always sees what
			// TextureManager.Instance holds at that moment.
			LuaInterface.ToLua.PushObject(L, TextureManager.Instance);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
