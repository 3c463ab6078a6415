/*
 * Exposes C# and Unity types to a tolua Lua state so that Lua scripts can reach them by dotted
 * names. Bind walks a tree of nested modules: each BeginModule opens a Lua table under the one
 * currently open, Register calls add class tables to it, and EndModule steps back to the parent.
 * The private static functions are the Lua-callable constructors registered under Events, System,
 * GameEvent and Client. Each one takes a Lua function and returns a C# delegate of one fixed type
 * that wraps it, so Lua can hand callbacks to C# APIs that expect that delegate type.
 */
using System;

public static class LuaBinder
{
	/// <summary>
	/// Run this once on a fresh LuaState before any script touches these names. Where a type lands
	/// in Lua depends only on which modules are open when its Register call runs, so moving a call
	/// across a BeginModule or EndModule changes its Lua path. For example, a call moved from
	/// inside "UI" to just after UI's EndModule would put Text at UnityEngine.Text instead of
	/// UnityEngine.UI.Text.
	/// </summary>
	public static void Bind(LuaInterface.LuaState L)
	{
		// realtimeSinceStartup is wall-clock time and ignores Time.timeScale, so the measured cost
		// stays right even if the game is paused or slowed.
		float startTime = UnityEngine.Time.realtimeSinceStartup;
		// A null name opens the root module, so the registrations that follow become Lua globals
		// until the first named module is opened. The final EndModule before the log closes this
		// root.
		L.BeginModule(null);
		// Each Wrap.Register here adds one global Lua table named after its C# type, for example
		// Debugger.
		DebuggerWrap.Register(L);
		ReplaceOverlengthWithTextWrap.Register(L);
		CSharpEventWrap.Register(L);
		LuaExtendLibWrap.Register(L);
		UtilsForUIWrap.Register(L);
		LocalPrefsWrap.Register(L);
		GlobalWrap.Register(L);
		UGUIEventHandlerBaseWrap.Register(L);
		UGUIEventHandlerWrap.Register(L);
		vp_TimerForLuaWrap.Register(L);
		vp_UnscaleTimerForLuaWrap.Register(L);
		SpriteManagerWrap.Register(L);
		ServerListManagerWrap.Register(L);
		ElementListWrap.Register(L);
		vp_TimeUtilityWrap.Register(L);
		LanguageManagerWrap.Register(L);
		WordFilterWrap.Register(L);
		DontDestoryOnLoadWrap.Register(L);
		AudioManagerWrap.Register(L);
		PositionTransWrap.Register(L);
		UIEffectWrap.Register(L);
		TimeUtilWrap.Register(L);
		LoginManagerWrap.Register(L);
		GlobalDataWrap.Register(L);
		LogControlWrap.Register(L);
		PressButtonWrap.Register(L);
		UGUIDepthWrap.Register(L);
		PhoneInfoWrap.Register(L);
		CrossServerManagerWrap.Register(L);
		RichTextWrap.Register(L);
		UIHexagramWidgetWrap.Register(L);
		PluginToolWrap.Register(L);
		PluginToolCallBackWrap.Register(L);
		SDKWrap.Register(L);
		SDKHandlerWrap.Register(L);
		GlobalEnumWrap.Register(L);
		TextureManagerWrap.Register(L);
		SpriteAnimationWrap.Register(L);
		LxStringUtilsWrap.Register(L);
		RegexManagerWrap.Register(L);
		UpdateWorkPanel2Wrap.Register(L);
		VersionManagerWrap.Register(L);
		TrackingAgentWrap.Register(L);
		MachineInfoWrap.Register(L);
		GameDefineWrap.Register(L);
		LuiHelperWrap.Register(L);
		// Everything up to this module's matching EndModule lives under the Lua table UnityEngine,
		// including the nested UI, EventSystems and Events tables.
		L.BeginModule("UnityEngine");
		UnityEngine_ComponentWrap.Register(L);
		UnityEngine_BehaviourWrap.Register(L);
		UnityEngine_MonoBehaviourWrap.Register(L);
		UnityEngine_GameObjectWrap.Register(L);
		UnityEngine_TransformWrap.Register(L);
		UnityEngine_CameraWrap.Register(L);
		UnityEngine_CameraClearFlagsWrap.Register(L);
		UnityEngine_MeshRendererWrap.Register(L);
		UnityEngine_AnimationWrap.Register(L);
		UnityEngine_AnimationClipWrap.Register(L);
		UnityEngine_TextAnchorWrap.Register(L);
		UnityEngine_ApplicationWrap.Register(L);
		UnityEngine_ScreenWrap.Register(L);
		UnityEngine_TimeWrap.Register(L);
		UnityEngine_PlayerPrefsWrap.Register(L);
		UnityEngine_RectTransformWrap.Register(L);
		UnityEngine_RectOffsetWrap.Register(L);
		UnityEngine_CanvasWrap.Register(L);
		UnityEngine_CanvasGroupWrap.Register(L);
		UnityEngine_RectWrap.Register(L);
		UnityEngine_RenderingPathWrap.Register(L);
		UnityEngine_MaterialWrap.Register(L);
		UnityEngine_RenderTextureWrap.Register(L);
		UnityEngine_RendererWrap.Register(L);
		UnityEngine_MotionWrap.Register(L);
		UnityEngine_TextureWrap.Register(L);
		// UI is opened while UnityEngine is still open, so these types resolve in Lua as
		// UnityEngine.UI.Image, UnityEngine.UI.Button and so on.
		L.BeginModule("UI");
		UnityEngine_UI_GraphicRaycasterWrap.Register(L);
		UnityEngine_UI_GridLayoutGroupWrap.Register(L);
		UnityEngine_UI_ToggleGroupWrap.Register(L);
		UnityEngine_UI_VerticalLayoutGroupWrap.Register(L);
		UnityEngine_UI_TextWrap.Register(L);
		UnityEngine_UI_ButtonWrap.Register(L);
		UnityEngine_UI_ImageWrap.Register(L);
		UnityEngine_UI_ToggleWrap.Register(L);
		UnityEngine_UI_RawImageWrap.Register(L);
		UnityEngine_UI_SliderWrap.Register(L);
		UnityEngine_UI_ScrollbarWrap.Register(L);
		UnityEngine_UI_InputFieldWrap.Register(L);
		UnityEngine_UI_DropdownWrap.Register(L);
		UnityEngine_UI_RectMask2DWrap.Register(L);
		UnityEngine_UI_ScrollRectWrap.Register(L);
		UnityEngine_UI_LayoutElementWrap.Register(L);
		UnityEngine_UI_LoopScrollRectWrap.Register(L);
		UnityEngine_UI_LoopVerticalScrollRectWrap.Register(L);
		UnityEngine_UI_LoopHorizontalScrollRectWrap.Register(L);
		UnityEngine_UI_LayoutGroupWrap.Register(L);
		UnityEngine_UI_HorizontalOrVerticalLayoutGroupWrap.Register(L);
		UnityEngine_UI_MaskableGraphicWrap.Register(L);
		UnityEngine_UI_GraphicWrap.Register(L);
		UnityEngine_UI_SelectableWrap.Register(L);
		// Nested inside UI, so the option type is reached as UnityEngine.UI.Dropdown.OptionData.
		L.BeginModule("Dropdown");
		UnityEngine_UI_Dropdown_OptionDataWrap.Register(L);
		// The first EndModule closes Dropdown and the second closes UI. Both are needed before
		// EventSystems so that it opens as a sibling of UI rather than a child of it.
		L.EndModule();
		L.EndModule();
		// Sits directly under UnityEngine, giving Lua paths such as
		// UnityEngine.EventSystems.PointerEventData.
		L.BeginModule("EventSystems");
		UnityEngine_EventSystems_PointerEventDataWrap.Register(L);
		UnityEngine_EventSystems_BaseRaycasterWrap.Register(L);
		UnityEngine_EventSystems_UIBehaviourWrap.Register(L);
		UnityEngine_EventSystems_BaseEventDataWrap.Register(L);
		UnityEngine_EventSystems_AbstractEventDataWrap.Register(L);
		L.EndModule();
		// This module holds plain functions, not classes. Calling
		// UnityEngine.Events.UnityAction(f) from Lua returns a delegate built from f, which can
		// then be given to Unity APIs that need a UnityAction.
		L.BeginModule("Events");
		L.RegFunction("UnityAction", new LuaInterface.LuaCSFunction(UnityEngine_Events_UnityAction));
		L.RegFunction("UnityAction_float", new LuaInterface.LuaCSFunction(UnityEngine_Events_UnityAction_float));
		L.RegFunction("UnityAction_string", new LuaInterface.LuaCSFunction(UnityEngine_Events_UnityAction_string));
		L.RegFunction("UnityAction_string_UnityEngine_GameObject", new LuaInterface.LuaCSFunction(UnityEngine_Events_UnityAction_string_UnityEngine_GameObject));
		L.RegFunction("UnityAction_UnityEngine_UI_Image_string_bool", new LuaInterface.LuaCSFunction(UnityEngine_Events_UnityAction_UnityEngine_UI_Image_string_bool));
		L.EndModule();
		// Closes UnityEngine, so the modules after it open directly under the root.
		L.EndModule();
		// Holds the DateTime class plus delegate constructors. Each name encodes the C# delegate
		// and its type arguments, for example Action_UnityEngine_Vector3 for Action<Vector3>.
		L.BeginModule("System");
		System_DateTimeWrap.Register(L);
		L.RegFunction("Action", new LuaInterface.LuaCSFunction(System_Action));
		L.RegFunction("Predicate_UnityEngine_Vector3", new LuaInterface.LuaCSFunction(System_Predicate_UnityEngine_Vector3));
		L.RegFunction("Action_UnityEngine_Vector3", new LuaInterface.LuaCSFunction(System_Action_UnityEngine_Vector3));
		L.RegFunction("Comparison_UnityEngine_Vector3", new LuaInterface.LuaCSFunction(System_Comparison_UnityEngine_Vector3));
		L.RegFunction("Predicate_UnityEngine_Vector2", new LuaInterface.LuaCSFunction(System_Predicate_UnityEngine_Vector2));
		L.RegFunction("Action_UnityEngine_Vector2", new LuaInterface.LuaCSFunction(System_Action_UnityEngine_Vector2));
		L.RegFunction("Comparison_UnityEngine_Vector2", new LuaInterface.LuaCSFunction(System_Comparison_UnityEngine_Vector2));
		L.RegFunction("Predicate_UnityEngine_Vector4", new LuaInterface.LuaCSFunction(System_Predicate_UnityEngine_Vector4));
		L.RegFunction("Action_UnityEngine_Vector4", new LuaInterface.LuaCSFunction(System_Action_UnityEngine_Vector4));
		L.RegFunction("Comparison_UnityEngine_Vector4", new LuaInterface.LuaCSFunction(System_Comparison_UnityEngine_Vector4));
		L.RegFunction("Predicate_object", new LuaInterface.LuaCSFunction(System_Predicate_object));
		L.RegFunction("Action_object", new LuaInterface.LuaCSFunction(System_Action_object));
		L.RegFunction("Comparison_object", new LuaInterface.LuaCSFunction(System_Comparison_object));
		L.RegFunction("Action_bool", new LuaInterface.LuaCSFunction(System_Action_bool));
		L.RegFunction("Action_UnityEngine_UI_Image_string", new LuaInterface.LuaCSFunction(System_Action_UnityEngine_UI_Image_string));
		L.RegFunction("Func_UnityEngine_GameObject", new LuaInterface.LuaCSFunction(System_Func_UnityEngine_GameObject));
		L.RegFunction("Action_UnityEngine_GameObject_int", new LuaInterface.LuaCSFunction(System_Action_UnityEngine_GameObject_int));
		L.RegFunction("Action_UnityEngine_GameObject", new LuaInterface.LuaCSFunction(System_Action_UnityEngine_GameObject));
		L.RegFunction("Func_string_UnityEngine_Vector2", new LuaInterface.LuaCSFunction(System_Func_string_UnityEngine_Vector2));
		// Collections and Generic are opened as two nested levels so that the list types appear as
		// System.Collections.Generic.List_UnityEngine_Vector3 and similar names.
		L.BeginModule("Collections");
		L.BeginModule("Generic");
		System_Collections_Generic_List_UnityEngine_Vector3Wrap.Register(L);
		System_Collections_Generic_List_UnityEngine_Vector2Wrap.Register(L);
		System_Collections_Generic_List_UnityEngine_Vector4Wrap.Register(L);
		System_Collections_Generic_List_objectWrap.Register(L);
		L.EndModule();
		L.EndModule();
		// The three EndModules close Generic, Collections and System in that order, which returns
		// to the root before DG opens.
		L.EndModule();
		// DG.Tweening holds the tween classes and the Ease enum. Core is nested one level deeper
		// for ABSSequentiable.
		L.BeginModule("DG");
		L.BeginModule("Tweening");
		DG_Tweening_EaseWrap.Register(L);
		DG_Tweening_TweenerWrap.Register(L);
		DG_Tweening_SequenceWrap.Register(L);
		DG_Tweening_TweenWrap.Register(L);
		L.BeginModule("Core");
		DG_Tweening_Core_ABSSequentiableWrap.Register(L);
		L.EndModule();
		L.EndModule();
		L.EndModule();
		// GameData and GameEvent are single-level modules directly under the root.
		L.BeginModule("GameData");
		GameData_GetLuaDataTypeWrap.Register(L);
		GameData_ConfigBaseWrap.Register(L);
		L.EndModule();
		L.BeginModule("GameEvent");
		GameEvent_CSharpDispatcherWrap.Register(L);
		// Registers a constructor function, not a class, so Lua calls GameEvent.EventCallback(f)
		// to get a delegate to pass to C# event APIs.
		L.RegFunction("EventCallback", new LuaInterface.LuaCSFunction(GameEvent_EventCallback));
		L.EndModule();
		// GameBase holds one submodule per helper group. Each submodule is opened and closed in
		// its own pair, so they are all siblings under GameBase.
		L.BeginModule("GameBase");
		L.BeginModule("UtilsExt");
		GameBase_UtilsExt_UtilsExtendsWrap.Register(L);
		GameBase_UtilsExt_UtilWrap.Register(L);
		L.EndModule();
		L.BeginModule("ColorExt");
		GameBase_ColorExt_ColorUtilsWrap.Register(L);
		L.EndModule();
		L.BeginModule("DebugExt");
		GameBase_DebugExt_UDebugWrap.Register(L);
		L.EndModule();
		L.BeginModule("CookieExt");
		GameBase_CookieExt_CookieUtilWrap.Register(L);
		L.EndModule();
		L.BeginModule("FileExt");
		GameBase_FileExt_FileToolsWrap.Register(L);
		L.EndModule();
		L.BeginModule("SingletonExt");
		// The singleton base types are registered once for each concrete type argument, because a
		// Lua binding exists only for a closed generic type.
		GameBase_SingletonExt_SingletonMonoBehaviour_PhoneInfoWrap.Register(L);
		GameBase_SingletonExt_SingletonMonoBehaviour_CrossServerManagerWrap.Register(L);
		GameBase_SingletonExt_SingletonMonoBehaviour_PluginToolCallBackWrap.Register(L);
		L.EndModule();
		L.EndModule();
		// com.game is opened as two levels, with uiBase and TweenTool as siblings under it. The
		// three EndModules that follow close TweenTool, game and com.
		L.BeginModule("com");
		L.BeginModule("game");
		L.BeginModule("uiBase");
		com_game_uiBase_ViewTreeWrap.Register(L);
		com_game_uiBase_ViewLayersWrap.Register(L);
		L.EndModule();
		L.BeginModule("TweenTool");
		com_game_TweenTool_DoTweenToolsWrap.Register(L);
		L.EndModule();
		L.EndModule();
		L.EndModule();
		L.BeginModule("LuaSocket");
		LuaSocket_ByteBufferWrap.Register(L);
		LuaSocket_LuaSocketManagerWrap.Register(L);
		L.EndModule();
		L.BeginModule("UGUIExtend");
		UGUIExtend_UGUIEventTypeWrap.Register(L);
		L.EndModule();
		L.BeginModule("Chat");
		Chat_ChatInputTextWrap.Register(L);
		Chat_ChatUtilsWrap.Register(L);
		Chat_UnicodeUtilsWrap.Register(L);
		L.EndModule();
		L.BeginModule("Lui");
		Lui_LRichTextWrap.Register(L);
		Lui_LMovieClipWrap.Register(L);
		L.EndModule();
		// Client holds only the ConnectDelegate constructor function.
		L.BeginModule("Client");
		L.RegFunction("ConnectDelegate", new LuaInterface.LuaCSFunction(Client_ConnectDelegate));
		L.EndModule();
		// Closes the root opened with a null name. Every BeginModule above has exactly one
		// matching EndModule, so adding a module means adding its pair, or the registrations after
		// it land in the wrong table.
		L.EndModule();
		// Logs the elapsed time in seconds for the whole registration pass.
		Debugger.Log("Register lua type cost time: {0}", UnityEngine.Time.realtimeSinceStartup - startTime);
	}

	/// <summary>
	/// Lua-callable constructor for UnityAction. The attribute marks this static method as a native
	/// callback, which AOT platforms such as IL2CPP require before a managed method can be called
	/// from native Lua code. The method always returns 1 on success, the count of values it leaves
	/// on the Lua stack.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnityEngine_Events_UnityAction(IntPtr L)
	{
		
		try
		{
			// Reads stack slot 1, the first Lua argument, and throws if it is not a Lua function.
			// The throw is handled by the catch below.
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			// DelegateFactory produces a delegate of the requested type whose invocation calls
			// back into arg0.
			Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction), arg0);
			// Pushes the delegate as a userdata so Lua can pass it on to C# members that take this
			// delegate type.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			// Turns the managed exception into a Lua error, so the failure reaches the Lua caller
			// and does not propagate as a C# exception through the native stack.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a UnityAction&lt;float&gt;, the listener shape used by float-valued UI events such as
	/// a slider's value change.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnityEngine_Events_UnityAction_float(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<System.Single>), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a UnityAction&lt;string&gt; from a Lua function, for string-valued listeners.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnityEngine_Events_UnityAction_string(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<System.String>), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a two-argument UnityAction&lt;string, GameObject&gt;. The Lua function receives the
	/// string first and the GameObject second.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnityEngine_Events_UnityAction_string_UnityEngine_GameObject(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<System.String, UnityEngine.GameObject>), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a three-argument UnityAction&lt;Image, string, bool&gt;, in that argument order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnityEngine_Events_UnityAction_UnityEngine_UI_Image_string_bool(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<UnityEngine.UI.Image, System.String, System.Boolean>), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a parameterless System.Action, the plain callback shape used by many C# APIs.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int System_Action(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a Predicate&lt;Vector3&gt;, the delegate type that List&lt;Vector3&gt;.Find, Exists
	/// and RemoveAll take. The Lua function should return a boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int System_Predicate_UnityEngine_Vector3(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(System.Predicate<UnityEngine.Vector3>), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds an Action&lt;Vector3&gt;, the type List&lt;Vector3&gt;.ForEach takes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int System_Action_UnityEngine_Vector3(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action<UnityEngine.Vector3>), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a Comparison&lt;Vector3&gt;, the type List&lt;Vector3&gt;.Sort accepts. It is
	/// expected to give a negative, zero or positive ordering result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int System_Comparison_UnityEngine_Vector3(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(System.Comparison<UnityEngine.Vector3>), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same pattern as the Vector3 predicate, for Vector2 elements.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int System_Predicate_UnityEngine_Vector2(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(System.Predicate<UnityEngine.Vector2>), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds an Action&lt;Vector2&gt;, one call per Vector2 argument.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int System_Action_UnityEngine_Vector2(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action<UnityEngine.Vector2>), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a Comparison&lt;Vector2&gt; for ordering Vector2 values, as List&lt;Vector2&gt;.Sort
	/// needs.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int System_Comparison_UnityEngine_Vector2(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(System.Comparison<UnityEngine.Vector2>), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a Predicate&lt;Vector4&gt; for Vector4 lists.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int System_Predicate_UnityEngine_Vector4(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(System.Predicate<UnityEngine.Vector4>), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds an Action&lt;Vector4&gt; that hands each Vector4 to the Lua function.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int System_Action_UnityEngine_Vector4(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action<UnityEngine.Vector4>), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a Comparison&lt;Vector4&gt; for sorting Vector4 lists.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int System_Comparison_UnityEngine_Vector4(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(System.Comparison<UnityEngine.Vector4>), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a Predicate&lt;object&gt;, matching the List&lt;object&gt; binding registered under
	/// System.Collections.Generic.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int System_Predicate_object(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(System.Predicate<System.Object>), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds an Action&lt;object&gt;. Any C# value reaches the Lua function as an object argument.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int System_Action_object(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action<System.Object>), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a Comparison&lt;object&gt; for ordering arbitrary objects, as List&lt;object&gt;.Sort
	/// needs.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int System_Comparison_object(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(System.Comparison<System.Object>), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds an Action&lt;bool&gt;, for boolean state callbacks such as a toggle changing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int System_Action_bool(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action<System.Boolean>), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds an Action&lt;Image, string&gt;, a System.Action counterpart with two parameters in
	/// that order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int System_Action_UnityEngine_UI_Image_string(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action<UnityEngine.UI.Image, System.String>), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a Func&lt;GameObject&gt;. Unlike the Action types, the Lua function is expected to
	/// return a GameObject that C# then uses.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int System_Func_UnityEngine_GameObject(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(System.Func<UnityEngine.GameObject>), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds an Action&lt;GameObject, int&gt;. The Lua function receives the object first and then
	/// the integer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int System_Action_UnityEngine_GameObject_int(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action<UnityEngine.GameObject, System.Int32>), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds an Action&lt;GameObject&gt; taking a single GameObject argument.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int System_Action_UnityEngine_GameObject(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action<UnityEngine.GameObject>), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a Func&lt;string, Vector2&gt;, which maps a string argument to a Vector2 result
	/// returned from Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int System_Func_string_UnityEngine_Vector2(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(System.Func<System.String, UnityEngine.Vector2>), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Constructor for the game's own GameEvent.EventCallback delegate, exposed as
	/// GameEvent.EventCallback in Lua. Its signature is defined by that delegate type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GameEvent_EventCallback(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(GameEvent.EventCallback), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Constructor for Client.ConnectDelegate, exposed as Client.ConnectDelegate in Lua. Like the
	/// others, it returns 1 on success and raises a Lua error if argument 1 is not a function.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Client_ConnectDelegate(IntPtr L)
	{
		
		try
		{
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate o = DelegateFactory.CreateDelegate(typeof(Client.ConnectDelegate), arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

}
