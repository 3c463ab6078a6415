/*
 * Wraps Unity component and hierarchy calls in null-tolerant, string-keyed helpers. AddComponent
 * and GetComponent turn a type name string into one fixed generic call, and return null for a null
 * object or a name missing from their switch. SetAlphaInChildren sends one alpha value through
 * SetAlpha to each Graphic on an object and below it. AddChild reparents an object and resets its
 * local transform and layer, and CopyGameObject clones an object and then uses AddChild to place
 * the clone under the source's parent. The remaining helpers find objects by name, destroy all
 * children of an object, and format the time or trim a string.
 */
using System.Collections.Generic;
using GameBase.UtilsExt;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class UtilsForUI
{
	private static Dictionary<string, int> ix;
	private static Dictionary<string, int> iy;
	
	#region 组件
	
	/// <summary>
	/// 在GameObject上动态添加组件的接口
	/// Text                        : 动态增加 text 组件
	/// DontDestroyOnLoad           : 不随场景切换移除
	/// Canvas                      : 动态增加 canvas 组件
	/// ReplaceOverlengthWithText   : 自动替换文本中的 UBB 类型标签
	/// LayoutElement               : 动态增加 LayoutElement 组件
	/// UIEffect                    : 动态增加 UIEffect 组件
	/// ToggleGroup                 : 动态增加 ToggleGroup 组件
	/// RichText                    : 动态增加 RichText 组件
	/// LRichText                   : 动态增加 LRichText 组件
	/// RectTransform               : 动态增加 RectTransform 组件
	/// Image                       : 动态增加 Image 组件
	/// GraphicRaycaster            : 动态增加 GraphicRaycaster 组件
	/// PressButton                 : 动态增加 PressButton 组件
	/// UGUIDepth                   : 动态增加 UGUIDepth 组件
	/// UIHexagramWidget            : 动态增加 UIHexagramWidget 组件
	/// ButtonScale                 : 动态增加 ButtonScale 组件
	/// SpriteAnimation             : 动态增加 SpriteAnimation 组件
	/// </summary>
	/// <param name="obj">添加组件的GameObject</param>
	/// <param name="typeName">添加的组件类型</param>
	/// <returns></returns>
	public static Component AddComponent(GameObject obj, string typeName)
	{
		// A null target gives null instead of throwing, which is the same result as an unknown
		// type name.
		if (obj == null)
			return null;

		// Names must match a case label exactly, so "text" returns null. The key
		// "DontDestroyOnLoad" adds the DontDestoryOnLoad class, and callers must pass the key's
		// spelling.
		switch (typeName)
		{
			case "Text":
				return obj.AddComponent<Text>();
			case "DontDestroyOnLoad":
				return obj.AddComponent<DontDestoryOnLoad>();
			case "Canvas":
				return obj.AddComponent<Canvas>();
			case "ReplaceOverlengthWithText":
				return obj.AddComponent<ReplaceOverlengthWithText>();
			case "LayoutElement":
				return obj.AddComponent<LayoutElement>();
			case "UIEffect":
				return obj.AddComponent<UIEffect>();
			case "ToggleGroup":
				return obj.AddComponent<ToggleGroup>();
			case "RichText":
				return obj.AddComponent<RichText>();
			case "LRichText":
				return obj.AddComponent<Lui.LRichText>();
			case "RectTransform":
				return obj.AddComponent<RectTransform>();
			case "Image":
				return obj.AddComponent<Image>();
			case "GraphicRaycaster":
				return obj.AddComponent<GraphicRaycaster>();
			case "PressButton":
				return obj.AddComponent<PressButton>();
			case "UGUIDepth":
				return obj.AddComponent<UGUIDepth>();
			case "UIHexagramWidget":
				return obj.AddComponent<UIHexagramWidget>();
			case "ButtonScale":
				return obj.AddComponent<ButtonScale>();
			case "SpriteAnimation":
				return obj.AddComponent<SpriteAnimation>();
            case "SimpleRaycast":
                return obj.AddComponent<SimpleRaycast>();
			case "Camera":
				return obj.AddComponent<Camera>();
            case "LoopVerticalScrollRect":
                return obj.AddComponent<LoopVerticalScrollRect>();
            case "LoopHorizontalScrollRect":
                return obj.AddComponent<LoopHorizontalScrollRect>();
            case "Scrollbar":
                return obj.AddComponent<Scrollbar>();
		}

		// A name missing from the switch gives null, so the caller cannot tell it apart from a
		// null target. This switch accepts fewer names than GetComponent: "Button", for example,
		// works only there.
		return null;
	}

	/// <summary>
	/// 获取GameObject的组件
	/// </summary>
	/// <param name="obj"></param>
	/// <param name="typeName"></param>
	/// <returns></returns>
	public static Component GetComponent(GameObject obj, string typeName)
	{
		// Returns null when obj is null, and also when the object has no component of the named
		// type.
		if(obj == null) return null;

		switch (typeName)
		{
			case "EventSystem": 
				return obj.GetComponent<EventSystem>();
			case "StandaloneInputModule": 
				return obj.GetComponent<StandaloneInputModule>();
			
			case "Image":
				return obj.GetComponent<Image>();
			case "Text":
				return obj.GetComponent<Text>();
			case "InputField":
				return obj.GetComponent<InputField>();
			case "Button":
				return obj.GetComponent<Button>();
            case "Slider":
				return obj.GetComponent<Slider>();
			case "Toggle":
				return obj.GetComponent<Toggle>();
			case "Canvas":
				return obj.GetComponent<Canvas>();
			case "Camera":
				return obj.GetComponent<Camera>();
			case "RectTransform":
				return obj.GetComponent<RectTransform>();
			case "Animator":
				return obj.GetComponent<Animator>();
			case "Animation":
				return obj.GetComponent<Animation>();
			// Unity's GetComponent also matches subclasses, so this returns the first Image, Text,
			// RawImage or other Graphic on the object.
			case "Graphic":
				return obj.GetComponent<Graphic>();
			case "ScrollRect":
				return obj.GetComponent<ScrollRect>();
			case "RawImage":
				return obj.GetComponent<RawImage>();
			case "ToggleGroup":
				return obj.GetComponent<ToggleGroup>();
			case "LayoutElement":
				return obj.GetComponent<LayoutElement>();
			case "GraphicRaycaster":
				return obj.GetComponent<GraphicRaycaster>();
			case "VerticalLayoutGroup":
				return obj.GetComponent<VerticalLayoutGroup>();
			case "MeshRenderer":
				return obj.GetComponent<MeshRenderer>();
			// For UI objects this returns the RectTransform, because RectTransform derives from
			// Transform.
			case "Transform":
				return obj.GetComponent<Transform>();
			case "CanvasGroup":
				return obj.GetComponent<CanvasGroup>();
			case "RectMask2D":
				return obj.GetComponent<RectMask2D>();
			case "GridLayoutGroup":
				return obj.GetComponent<GridLayoutGroup>();
			case "Dropdown":
				return obj.GetComponent<Dropdown>();
			case "HorizontalLayoutGroup":
				return obj.GetComponent<HorizontalLayoutGroup>();
            case "ElementList":
                return obj.GetComponent<ElementList>();
            case "UIHexagramWidget":
                return obj.GetComponent<UIHexagramWidget>();
            case "RichText":
                return obj.GetComponent<RichText>();
            case "LRichText":
                return obj.GetComponent<Lui.LRichText>();
            case "SimpleRaycast":
                return obj.GetComponent<SimpleRaycast>();
            case "ReplaceOverlengthWithText":
                return obj.GetComponent<ReplaceOverlengthWithText>();
			case "UGUIDepth":
                return obj.GetComponent<UGUIDepth>();
            case "LoopVerticalScrollRect":
                return obj.GetComponent<LoopVerticalScrollRect>();
            case "LoopHorizontalScrollRect":
                return obj.GetComponent<LoopHorizontalScrollRect>();
            case "Scrollbar":
                return obj.GetComponent<Scrollbar>();
			case "ContentSizeFitter":
				return obj.GetComponent<ContentSizeFitter>();
		}
		// Unknown names fall through to null, the same as a missing component.
		return null;
	}

    /// <summary>
    /// 设置本体和自己的子物体的alpha
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="alpha"></param>
    public static void SetAlphaInChildren(GameObject obj, float alpha)
    {
        // obj is not null-checked here, so a null obj throws.
        Graphic graphic = obj.GetComponent<Graphic>();
        SetAlpha(graphic, alpha);
        // With true, inactive children are included, and the array also contains obj's own
        // Graphic. The root therefore receives the same alpha twice, which has no further effect.
        Graphic[] graphics = obj.GetComponentsInChildren<Graphic>(true);
        if (graphics != null)
        {
            for (int i = 0; i < graphics.Length; i++)
            {
                SetAlpha(graphics[i], alpha);
            }
        }
    }
    /// <summary>
    /// A null graphic is ignored, so this can be called with an unchecked GetComponent result.
    /// </summary>
    public static void SetAlpha(Graphic graphic, float alpha)
    {
        if (graphic != null)
        {
            // Color is a struct and the property returns a copy, so the copy is edited and written
            // back; assigning color.a directly would not compile.
            Color color = graphic.color;
            color.a = alpha;
            graphic.color = color;
        }
    }
	
	#endregion
	
	#region 对象
    /// <summary>
    /// 添加子物体到容器中
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="go"></param>
    /// <returns></returns>
    public static GameObject AddChild(GameObject parent, GameObject go)
    {
        // If either argument is null, nothing moves and go is returned as passed, possibly null.
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            if (t is RectTransform)
            {
                RectTransform rt = (RectTransform)t;
                rt.SetParent(parent.transform);
            }
            else
            {
                t.parent = parent.transform;
            }
            
            // The reset puts the child at the parent's origin, with no rotation and unit scale,
            // whatever its world pose was before.
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;

            go.transform.SetLayerRecursively(parent.layer);
        }
        return go;
    }

    /// <summary>
    /// 获取子物体
    /// </summary>
    /// <param name="parentObj"></param>
    /// <param name="childName"></param>
    /// <returns></returns>
    public static GameObject GetChildObject(GameObject parentObj, string childName)
    {
        if (parentObj == null) return null;

        // FindChild searches only direct children by name, or follows a slash-separated path. It
        // returns null when nothing matches.
        Transform child = parentObj.transform.FindChild(childName);
        GameObject result = null;

        if (child != null)
            result = child.gameObject;

        return result;
    }
    public static GameObject GetChildObjectInRoot(string childName)
    {
        // GameObject.Find searches active objects anywhere in the loaded scenes, not only roots.
        // It returns null when no active object has the name.
        return GameObject.Find(childName);
    }
    public static GameObject CopyGameObject(GameObject go)
    {
        // Instantiate creates the clone at the scene root. AddChild then moves it next to the
        // source and resets its local position, rotation and scale, so the clone does not keep the
        // source's transform values. A source with no parent throws here.
        GameObject newObj = Object.Instantiate(go);

        AddChild(go.transform.parent.gameObject, newObj);

        return newObj;
    }

    
    /// <summary>
    /// 清除一个物体的所有子物体
    /// </summary>
    /// <param name="go"></param>
    public static void RemoveAllChildren(GameObject go)
    {
        try
        {
            Transform t = go.transform;
            int childCount = t.childCount;

            // Children are first collected into an array and destroyed in a second pass.
            // Object.Destroy takes effect only at the end of the frame, so childCount still
            // reports the old children for the rest of the current frame.
            var childs = new GameObject[childCount];
            for (int i = 0; i < childCount; ++i)
            {
                childs[i] = t.GetChild(i).gameObject;
            }
            for (int i = 0; i < childCount; i++)
            {
                Object.Destroy(childs[i]);
            }
        }
        catch (System.Exception e)
        {
            // Any exception, such as one from a null go, is logged with its stack trace and
            // swallowed, so the caller sees no failure.
            GameLogManager.Instance.LogError("Custom_Log_Default", e.Message + "\n" + e.StackTrace);
        }
    }

    /// <summary>
    /// 获取格式化时间字符串（yyMMdd_HHmmss）
    /// </summary>
    public static string GetDateTimeStr()
    {
        // Gives a two-digit year, month and day, an underscore, and 24-hour time to the second.
        // The time is local, and strings sort in time order within one century.
        string format = "yyMMdd_HHmmss";

        string strDataTime = System.DateTime.Now.ToString(format);
        // The string is also written to standard output before it is returned.
        System.Console.WriteLine(strDataTime);

        return strDataTime;
    }

    /// <summary>
    /// 去掉字符串头尾的 空格
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string TrimString(string str)
    {
        // Trim removes all leading and trailing whitespace, including tabs and newlines, not only
        // spaces. A null str throws.
        return str.Trim();
    }

	#endregion	
}
