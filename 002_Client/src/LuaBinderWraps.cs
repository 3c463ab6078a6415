/*
 * Puts C# and Unity types within reach of Lua scripts. Each ...Wrap class has a single static
 * Register that adds one name to the LuaState passed in, either through RegType for a real type or
 * through a BeginStaticLibs/EndStaticLibs pair with nothing in between. The wraps keep no state,
 * and none calls another. Values passed to and returned from the registered members cross by
 * ToLua's rules: Vector2/3/4, Quaternion and Color travel as plain field tables, byte arrays as
 * strings, and other objects and structs as userdata.
 */
using LuaInterface;

// The rest of LuaBinder's wraps. A type that exists is registered by reflection (LuaState.RegType: its public
// methods, properties, fields and New), under the Lua name the wrap's name gives; a type that nothing defines and no
// C# line calls is an empty table of that name. Two classes that no C# line calls, kept for the scripts, stand under
// the Lua names of their wraps: TrackingServer as TrackingAgent, Lang (the language table's texts) as LanguageManager.
public class DebuggerWrap { public static void Register(LuaState L) { L.RegType(typeof(Debugger)); } }
/// <summary>
/// ReplaceOverlengthWithText and the other types handed to RegType are registered whole, so every
/// public member they have becomes callable from Lua, and a public member added to one of them
/// reaches Lua with no change here.
/// </summary>
public class ReplaceOverlengthWithTextWrap { public static void Register(LuaState L) { L.RegType(typeof(ReplaceOverlengthWithText)); } }
/// <summary>
/// CSharpEvent holds only const strings, so Lua gets the event names as fields of CSharpEvent: the
/// same strings C# passes to GameEvent.CSharpDispatcher, which is registered further down.
/// </summary>
public class CSharpEventWrap { public static void Register(LuaState L) { L.RegType(typeof(CSharpEvent)); } }
public class LuaExtendLibWrap { public static void Register(LuaState L) { L.RegType(typeof(LuaExtendLib)); } }
public class LocalPrefsWrap { public static void Register(LuaState L) { L.RegType(typeof(LocalPrefs)); } }
public class GlobalWrap { public static void Register(LuaState L) { L.RegType(typeof(Global)); } }
public class UGUIEventHandlerBaseWrap { public static void Register(LuaState L) { L.RegType(typeof(UGUIEventHandlerBase)); } }
public class UGUIEventHandlerWrap { public static void Register(LuaState L) { L.RegType(typeof(UGUIEventHandler)); } }
public class vp_TimerForLuaWrap { public static void Register(LuaState L) { L.RegType(typeof(vp_TimerForLua)); } }
/// <summary>
/// Unlike vp_TimerForLua just before it, vp_UnscaleTimerForLua gets only a bare table, so a script
/// that indexes it finds nothing, and calling what it finds raises a Lua error on nil.
/// </summary>
public class vp_UnscaleTimerForLuaWrap { public static void Register(LuaState L) { L.BeginStaticLibs("vp_UnscaleTimerForLua"); L.EndStaticLibs(); } }
public class SpriteManagerWrap { public static void Register(LuaState L) { L.RegType(typeof(SpriteManager)); } }
public class ServerListManagerWrap { public static void Register(LuaState L) { L.RegType(typeof(ServerListManager)); } }
public class ElementListWrap { public static void Register(LuaState L) { L.RegType(typeof(ElementList)); } }
public class vp_TimeUtilityWrap { public static void Register(LuaState L) { L.RegType(typeof(vp_TimeUtility)); } }
public class LanguageManagerWrap { public static void Register(LuaState L) { L.RegType(typeof(Lang), "LanguageManager"); } }
public class WordFilterWrap { public static void Register(LuaState L) { L.RegType(typeof(WordFilter)); } }
public class DontDestoryOnLoadWrap { public static void Register(LuaState L) { L.RegType(typeof(DontDestoryOnLoad)); } }
/// <summary>
/// AudioManager here, and LogControl and RegexManager below, become bare tables as well: a script
/// can see that the name exists but gets no functions from it.
/// </summary>
public class AudioManagerWrap { public static void Register(LuaState L) { L.BeginStaticLibs("AudioManager"); L.EndStaticLibs(); } }
public class PositionTransWrap { public static void Register(LuaState L) { L.RegType(typeof(PositionTrans)); } }
public class LoginManagerWrap { public static void Register(LuaState L) { L.RegType(typeof(LoginManager)); } }
public class GlobalDataWrap { public static void Register(LuaState L) { L.RegType(typeof(GlobalData)); } }
public class LogControlWrap { public static void Register(LuaState L) { L.BeginStaticLibs("LogControl"); L.EndStaticLibs(); } }
public class PressButtonWrap { public static void Register(LuaState L) { L.RegType(typeof(PressButton)); } }
public class UGUIDepthWrap { public static void Register(LuaState L) { L.RegType(typeof(UGUIDepth)); } }
public class PhoneInfoWrap { public static void Register(LuaState L) { L.RegType(typeof(PhoneInfo)); } }
public class RichTextWrap { public static void Register(LuaState L) { L.RegType(typeof(RichText)); } }
public class PluginToolWrap { public static void Register(LuaState L) { L.RegType(typeof(PluginTool)); } }
public class PluginToolCallBackWrap { public static void Register(LuaState L) { L.RegType(typeof(PluginToolCallBack)); } }
public class SDKWrap { public static void Register(LuaState L) { L.RegType(typeof(SDK)); } }
public class SDKHandlerWrap { public static void Register(LuaState L) { L.RegType(typeof(SDKHandler)); } }
public class GlobalEnumWrap { public static void Register(LuaState L) { L.RegType(typeof(GlobalEnum)); } }
public class SpriteAnimationWrap { public static void Register(LuaState L) { L.RegType(typeof(SpriteAnimation)); } }
public class LxStringUtilsWrap { public static void Register(LuaState L) { L.RegType(typeof(LxStringUtils)); } }
public class RegexManagerWrap { public static void Register(LuaState L) { L.BeginStaticLibs("RegexManager"); L.EndStaticLibs(); } }
public class VersionManagerWrap { public static void Register(LuaState L) { L.RegType(typeof(VersionManager)); } }
public class TrackingAgentWrap { public static void Register(LuaState L) { L.RegType(typeof(TrackingServer), "TrackingAgent"); } }
/// <summary>
/// MachineInfo is written with its Client namespace because this file imports only LuaInterface.
/// </summary>
public class MachineInfoWrap { public static void Register(LuaState L) { L.RegType(typeof(Client.MachineInfo)); } }
public class GameDefineWrap { public static void Register(LuaState L) { L.RegType(typeof(GameDefine)); } }
public class LuiHelperWrap { public static void Register(LuaState L) { L.RegType(typeof(LuiHelper)); } }
/// <summary>
/// Component, Behaviour and MonoBehaviour are each registered as a type of their own, next to
/// GameObject and Transform. A userdata argument is checked with IsInstanceOfType against the
/// declared parameter type, so an object of any subclass passes where one of these base types is
/// asked for.
/// </summary>
public class UnityEngine_ComponentWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.Component)); } }
public class UnityEngine_BehaviourWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.Behaviour)); } }
public class UnityEngine_MonoBehaviourWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.MonoBehaviour)); } }
public class UnityEngine_GameObjectWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.GameObject)); } }
public class UnityEngine_TransformWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.Transform)); } }
public class UnityEngine_CameraWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.Camera)); } }
/// <summary>
/// CameraClearFlags is an enum but is only a bare table here, so scripts can't read its values by
/// name. A C# member that takes one still accepts a plain Lua number, which the stack helpers turn
/// into the enum through Enum.ToObject.
/// </summary>
public class UnityEngine_CameraClearFlagsWrap { public static void Register(LuaState L) { L.BeginStaticLibs("CameraClearFlags"); L.EndStaticLibs(); } }
public class UnityEngine_MeshRendererWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.MeshRenderer)); } }
public class UnityEngine_AnimationWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.Animation)); } }
public class UnityEngine_AnimationClipWrap { public static void Register(LuaState L) { L.BeginStaticLibs("AnimationClip"); L.EndStaticLibs(); } }
/// <summary>
/// TextAnchor, like CameraClearFlags, is only a bare table, and its values are passed as numbers.
/// </summary>
public class UnityEngine_TextAnchorWrap { public static void Register(LuaState L) { L.BeginStaticLibs("TextAnchor"); L.EndStaticLibs(); } }
public class UnityEngine_ApplicationWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.Application)); } }
public class UnityEngine_ScreenWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.Screen)); } }
public class UnityEngine_TimeWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.Time)); } }
public class UnityEngine_PlayerPrefsWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.PlayerPrefs)); } }
public class UnityEngine_RectTransformWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.RectTransform)); } }
/// <summary>
/// RectOffset is a bare table, so scripts get no New for it. A RectOffset that a registered member
/// returns still reaches Lua as userdata, since it is a class outside the value-table set.
/// </summary>
public class UnityEngine_RectOffsetWrap { public static void Register(LuaState L) { L.BeginStaticLibs("RectOffset"); L.EndStaticLibs(); } }
public class UnityEngine_CanvasWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.Canvas)); } }
public class UnityEngine_CanvasGroupWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.CanvasGroup)); } }
/// <summary>
/// Rect is a struct outside ToLua's value-table set, so unlike Vector2 it reaches Lua as userdata
/// and not as a plain table of numbers.
/// </summary>
public class UnityEngine_RectWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.Rect)); } }
public class UnityEngine_MaterialWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.Material)); } }
public class UnityEngine_RenderTextureWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.RenderTexture)); } }
public class UnityEngine_RendererWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.Renderer)); } }
public class UnityEngine_MotionWrap { public static void Register(LuaState L) { L.BeginStaticLibs("Motion"); L.EndStaticLibs(); } }
public class UnityEngine_TextureWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.Texture)); } }
/// <summary>
/// The UnityEngine.UI controls from here on are registered as concrete types. Their base classes
/// (LayoutGroup, HorizontalOrVerticalLayoutGroup, MaskableGraphic, Graphic, Selectable) follow
/// further down, each registered on its own.
/// </summary>
public class UnityEngine_UI_GraphicRaycasterWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.UI.GraphicRaycaster)); } }
public class UnityEngine_UI_GridLayoutGroupWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.UI.GridLayoutGroup)); } }
public class UnityEngine_UI_ToggleGroupWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.UI.ToggleGroup)); } }
public class UnityEngine_UI_VerticalLayoutGroupWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.UI.VerticalLayoutGroup)); } }
public class UnityEngine_UI_TextWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.UI.Text)); } }
public class UnityEngine_UI_ButtonWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.UI.Button)); } }
public class UnityEngine_UI_ImageWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.UI.Image)); } }
public class UnityEngine_UI_ToggleWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.UI.Toggle)); } }
public class UnityEngine_UI_RawImageWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.UI.RawImage)); } }
public class UnityEngine_UI_SliderWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.UI.Slider)); } }
public class UnityEngine_UI_ScrollbarWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.UI.Scrollbar)); } }
public class UnityEngine_UI_InputFieldWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.UI.InputField)); } }
public class UnityEngine_UI_DropdownWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.UI.Dropdown)); } }
public class UnityEngine_UI_RectMask2DWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.UI.RectMask2D)); } }
public class UnityEngine_UI_ScrollRectWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.UI.ScrollRect)); } }
public class UnityEngine_UI_LayoutElementWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.UI.LayoutElement)); } }
/// <summary>
/// LoopScrollRect is registered beside its two subclasses. LoopHorizontalScrollRect's overrides are
/// protected, so from Lua only the public members it has are reachable.
/// </summary>
public class UnityEngine_UI_LoopScrollRectWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.UI.LoopScrollRect)); } }
public class UnityEngine_UI_LoopVerticalScrollRectWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.UI.LoopVerticalScrollRect)); } }
public class UnityEngine_UI_LoopHorizontalScrollRectWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.UI.LoopHorizontalScrollRect)); } }
public class UnityEngine_UI_LayoutGroupWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.UI.LayoutGroup)); } }
public class UnityEngine_UI_HorizontalOrVerticalLayoutGroupWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.UI.HorizontalOrVerticalLayoutGroup)); } }
public class UnityEngine_UI_MaskableGraphicWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.UI.MaskableGraphic)); } }
public class UnityEngine_UI_GraphicWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.UI.Graphic)); } }
public class UnityEngine_UI_SelectableWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.UI.Selectable)); } }
/// <summary>
/// Dropdown.OptionData becomes a bare table under the plain name OptionData, not nested under
/// Dropdown, so scripts can't create options through New.
/// </summary>
public class UnityEngine_UI_Dropdown_OptionDataWrap { public static void Register(LuaState L) { L.BeginStaticLibs("OptionData"); L.EndStaticLibs(); } }
public class UnityEngine_EventSystems_PointerEventDataWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.EventSystems.PointerEventData)); } }
public class UnityEngine_EventSystems_BaseRaycasterWrap { public static void Register(LuaState L) { L.BeginStaticLibs("BaseRaycaster"); L.EndStaticLibs(); } }
public class UnityEngine_EventSystems_UIBehaviourWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.EventSystems.UIBehaviour)); } }
public class UnityEngine_EventSystems_BaseEventDataWrap { public static void Register(LuaState L) { L.RegType(typeof(UnityEngine.EventSystems.BaseEventData)); } }
public class UnityEngine_EventSystems_AbstractEventDataWrap { public static void Register(LuaState L) { L.BeginStaticLibs("AbstractEventData"); L.EndStaticLibs(); } }
/// <summary>
/// DateTime is a struct, so it reaches Lua as userdata. A Lua number is refused where a DateTime
/// parameter stands, because the number check admits only primitives other than bool, and enums;
/// the call then throws "bad argument".
/// </summary>
public class System_DateTimeWrap { public static void Register(LuaState L) { L.RegType(typeof(System.DateTime)); } }
/// <summary>
/// These closed List types cross as userdata, not as Lua sequences, because only arrays are
/// unpacked element by element. A Lua table is refused where one of them is expected, since a table
/// matches only LuaTable, arrays and the value-table types.
/// </summary>
public class System_Collections_Generic_List_UnityEngine_Vector3Wrap { public static void Register(LuaState L) { L.RegType(typeof(System.Collections.Generic.List<UnityEngine.Vector3>)); } }
public class System_Collections_Generic_List_UnityEngine_Vector2Wrap { public static void Register(LuaState L) { L.RegType(typeof(System.Collections.Generic.List<UnityEngine.Vector2>)); } }
public class System_Collections_Generic_List_UnityEngine_Vector4Wrap { public static void Register(LuaState L) { L.RegType(typeof(System.Collections.Generic.List<UnityEngine.Vector4>)); } }
public class System_Collections_Generic_List_objectWrap { public static void Register(LuaState L) { L.RegType(typeof(System.Collections.Generic.List<object>)); } }
/// <summary>
/// Ease is an enum registered as a type, so its names can be read in Lua. An ease given as a Lua
/// number is accepted too and goes through Enum.ToObject with the fraction cut off: 3.7 becomes
/// (Ease)3.
/// </summary>
public class DG_Tweening_EaseWrap { public static void Register(LuaState L) { L.RegType(typeof(DG.Tweening.Ease)); } }
/// <summary>
/// Tweener and Tween are both registered, so the Tweener that each shortcut extension returns can
/// be held and used from Lua.
/// </summary>
public class DG_Tweening_TweenerWrap { public static void Register(LuaState L) { L.RegType(typeof(DG.Tweening.Tweener)); } }
public class DG_Tweening_TweenWrap { public static void Register(LuaState L) { L.RegType(typeof(DG.Tweening.Tween)); } }
public class DG_Tweening_Core_ABSSequentiableWrap { public static void Register(LuaState L) { L.BeginStaticLibs("ABSSequentiable"); L.EndStaticLibs(); } }
public class GameData_GetLuaDataTypeWrap { public static void Register(LuaState L) { L.BeginStaticLibs("GetLuaDataType"); L.EndStaticLibs(); } }
public class GameData_ConfigBaseWrap { public static void Register(LuaState L) { L.RegType(typeof(GameData.ConfigBase)); } }
public class GameEvent_CSharpDispatcherWrap { public static void Register(LuaState L) { L.RegType(typeof(GameEvent.CSharpDispatcher)); } }
public class GameBase_UtilsExt_UtilsExtendsWrap { public static void Register(LuaState L) { L.RegType(typeof(GameBase.UtilsExt.UtilsExtends)); } }
public class GameBase_UtilsExt_UtilWrap { public static void Register(LuaState L) { L.RegType(typeof(GameBase.UtilsExt.Util)); } }
/// <summary>
/// Lua calls ColorToString with a plain table, which is rebuilt as a Color field by field: {r=1,
/// g=0, b=0, a=1} gives "#ff0000ff". A field that is missing or not a number stays 0, so leaving
/// out a gives "#ff000000".
/// </summary>
public class GameBase_ColorExt_ColorUtilsWrap { public static void Register(LuaState L) { L.RegType(typeof(GameBase.ColorExt.ColorUtils)); } }
public class GameBase_DebugExt_UDebugWrap { public static void Register(LuaState L) { L.BeginStaticLibs("UDebug"); L.EndStaticLibs(); } }
public class GameBase_CookieExt_CookieUtilWrap { public static void Register(LuaState L) { L.RegType(typeof(GameBase.CookieExt.CookieUtil)); } }
public class GameBase_FileExt_FileToolsWrap { public static void Register(LuaState L) { L.RegType(typeof(GameBase.FileExt.FileTools)); } }
/// <summary>
/// Each closed SingletonMonoBehaviour&lt;T&gt; is a separate CLR type, so every T needed from Lua
/// takes its own line: PhoneInfo, CrossServerManager and PluginToolCallBack.
/// </summary>
public class GameBase_SingletonExt_SingletonMonoBehaviour_PhoneInfoWrap { public static void Register(LuaState L) { L.RegType(typeof(GameBase.SingletonExt.SingletonMonoBehaviour<PhoneInfo>)); } }
public class GameBase_SingletonExt_SingletonMonoBehaviour_CrossServerManagerWrap { public static void Register(LuaState L) { L.RegType(typeof(GameBase.SingletonExt.SingletonMonoBehaviour<CrossServerManager>)); } }
public class GameBase_SingletonExt_SingletonMonoBehaviour_PluginToolCallBackWrap { public static void Register(LuaState L) { L.RegType(typeof(GameBase.SingletonExt.SingletonMonoBehaviour<PluginToolCallBack>)); } }
public class com_game_TweenTool_DoTweenToolsWrap { public static void Register(LuaState L) { L.RegType(typeof(com.game.TweenTool.DoTweenTools)); } }
/// <summary>
/// ByteBuffer's byte arrays cross as Lua strings both ways: a byte[] result is pushed as a string
/// buffer, and a Lua string is accepted where a byte[] parameter stands.
/// </summary>
public class LuaSocket_ByteBufferWrap { public static void Register(LuaState L) { L.RegType(typeof(LuaSocket.ByteBuffer)); } }
public class LuaSocket_LuaSocketManagerWrap { public static void Register(LuaState L) { L.RegType(typeof(LuaSocket.LuaSocketManager)); } }
public class Chat_ChatInputTextWrap { public static void Register(LuaState L) { L.RegType(typeof(Chat.ChatInputText)); } }
public class Chat_ChatUtilsWrap { public static void Register(LuaState L) { L.RegType(typeof(Chat.ChatUtils)); } }
public class Chat_UnicodeUtilsWrap { public static void Register(LuaState L) { L.RegType(typeof(Chat.UnicodeUtils)); } }
public class Lui_LMovieClipWrap { public static void Register(LuaState L) { L.BeginStaticLibs("LMovieClip"); L.EndStaticLibs(); } }
