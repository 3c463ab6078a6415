/*
 * Per-GameObject UGUI event relay: Unity's EventSystem calls this component through the handler
 * interfaces, and it forwards the event with its GameObject to a multicast delegate field. Static
 * helpers add the component on demand and install listeners. AddSingleListener replaces a field,
 * while AddListener and AddListenerAndReg wrap the callback and put it at the head or tail of the
 * field's list. When a Lua function is supplied, RegLuaFunc and UpdateRegLuaFunc record which
 * wrapper was attached for it, so RemoveListener can later subtract exactly that wrapper. Clicks
 * pass through a 0.4 second cooldown, and InvokeClickListener fires Button and handler click
 * callbacks without a pointer event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UGUIExtend;
using LuaInterface;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// UGUI事件监听类,为各UI组件添加此组件并设置事件委托
/// </summary>
public class UGUIEventHandlerBase : MonoBehaviour, 
	IPointerEnterHandler,
	IPointerExitHandler,
	IPointerDownHandler,
	IPointerUpHandler,
	IPointerClickHandler,
	IBeginDragHandler,
	IDragHandler,
	IEndDragHandler,
	IDropHandler,
	IScrollHandler,
	IUpdateSelectedHandler,
	IDeselectHandler,
	IMoveHandler,
	ISubmitHandler,
	ICancelHandler
{
	/// <summary>
	/// Multicast callbacks invoked by the matching interface methods with this component's
	/// GameObject and the event data; a null field means that event is ignored.
	/// </summary>
	public PointerEvetCallBackFunc onPointerEnter;
	public PointerEvetCallBackFunc onPointerExit;
	public PointerEvetCallBackFunc onPointerDown;
	public PointerEvetCallBackFunc onPointerUp;
	public PointerEvetCallBackFunc onPointerClick;
	public PointerEvetCallBackFunc onPointerDoubleClick;
	public PointerEvetCallBackFunc onBeginDrag;
	public PointerEvetCallBackFunc onDrag;
	public PointerEvetCallBackFunc onEndDrag;
	public PointerEvetCallBackFunc onDrop;
	public PointerEvetCallBackFunc onScroll;
	public BaseEvtCallBackFunc onUpdateSelected;
	public BaseEvtCallBackFunc onDeselect;
	public AxisEvtCallBackFunc onMove;
	public BaseEvtCallBackFunc onSubmit;
	public BaseEvtCallBackFunc onCancel;

	public delegate void PointerEvetCallBackFunc(GameObject target, PointerEventData eventData);
	public delegate void BaseEvtCallBackFunc(GameObject target, BaseEventData eventData);
	public delegate void AxisEvtCallBackFunc(GameObject target, AxisEventData eventData);

	/// <summary>
	/// Set by OnDestroy so that OnPointerClick stops scheduling ResetCanClick once the component is
	/// being torn down.
	/// </summary>
	private bool bDestroyed = false;
	/// <summary>
	/// Click cooldown gate: it is false from an accepted click until ResetCanClick runs 0.4 seconds
	/// later.
	/// </summary>
	private bool _canClick = true;

	/// <summary>
	/// Maps each registered Lua function to the delegate used to remove it. Right after RegLuaFunc
	/// this is the caller's callback; once UpdateRegLuaFunc runs, it is the wrapper actually added
	/// to an event field.
	/// </summary>
	Dictionary<LuaFunction, object> luaFuncDic = new Dictionary<LuaFunction, object>();
	/// <summary>
	/// Temporary reverse map from the caller's delegate to its Lua function; an entry lives only
	/// between RegLuaFunc and the matching UpdateRegLuaFunc.
	/// </summary>
	Dictionary<object,LuaFunction> reverseDic = new Dictionary<object, LuaFunction>();

	/// <summary>
	/// Empties every callback field and both maps. CancelInvoke drops any pending ResetCanClick,
	/// and bDestroyed then stops OnPointerClick from scheduling a new one.
	/// </summary>
	void OnDestroy()
	{
		onPointerEnter = null;
		onPointerExit = null;
		onPointerDown = null;
		onPointerUp = null;
		onPointerClick = null;
		onPointerDoubleClick = null;
		onBeginDrag = null;
		onDrag = null;
		onEndDrag = null;
		onDrop = null;
		onScroll = null;
		onUpdateSelected = null;
		onDeselect = null;
		onMove = null;
		onSubmit = null;
		onCancel = null;
        luaFuncDic.Clear();
        reverseDic.Clear();

        CancelInvoke();
        bDestroyed = true;
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		if (onPointerEnter != null)
		{
			onPointerEnter(this.gameObject, eventData);
		}
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		if(onPointerExit != null)
		{
			onPointerExit(this.gameObject, eventData);
		}
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if (onPointerDown != null)
		{
			onPointerDown(this.gameObject, eventData);
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if (onPointerUp != null)
		{
			onPointerUp(this.gameObject, eventData);
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		// An accepted click plays the click sound, runs onPointerClick and then closes the gate
		// for 0.4 seconds. For example, clicks at 0 s and 0.3 s run once, and a third click at 0.5
		// s runs again. The sound plays even when no click callback is set.
		if (this.gameObject!=null && _canClick)
        {
            PlayClickSound(this.gameObject);

			if(onPointerClick != null)
			{
				onPointerClick(this.gameObject, eventData);
			}

			_canClick = false;
			if (!bDestroyed) {
				// Invoke finds the method by its string name, so renaming ResetCanClick breaks the
				// cooldown reset without a compile error.
				Invoke("ResetCanClick", 0.4f);
			}
		}
	}

	/// <summary>
	/// Reached only through the Invoke in OnPointerClick.
	/// </summary>
	void ResetCanClick()
	{
		_canClick = true;
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		if (onBeginDrag != null)
		{
			onBeginDrag(this.gameObject, eventData);
		}
	}

	public void OnDrag(PointerEventData eventData)
	{
		if (onDrag != null)
		{
			onDrag(this.gameObject, eventData);
		}
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		if (onEndDrag != null)
		{
			onEndDrag(this.gameObject, eventData);
		}
	}

	public void OnDrop(PointerEventData eventData)
	{
		if (onDrop != null)
		{
			onDrop(this.gameObject, eventData);
		}
	}

	public void OnScroll(PointerEventData eventData)
	{
		if (onScroll != null)
		{
			onScroll(this.gameObject, eventData);
		}
	}

	public void OnUpdateSelected(BaseEventData eventData)
	{
		if (onUpdateSelected != null)
		{
			onUpdateSelected(this.gameObject, eventData);
		}
	}

	public void OnDeselect(BaseEventData eventData)
	{
		if (onDeselect != null)
		{
			onDeselect(this.gameObject, eventData);
		}
	}

	public void OnMove(AxisEventData eventData)
	{
		if (onMove != null)
		{
			onMove(this.gameObject, eventData);
		}
	}

	public void OnSubmit(BaseEventData eventData)
	{
		if (onSubmit != null)
		{
			onSubmit(this.gameObject, eventData);
		}
	}

	public void OnCancel(BaseEventData eventData)
	{
		if (onCancel != null)
		{
			onCancel(this.gameObject, eventData);
		}
	}

	/// <summary>
	/// 添加单目监听
	/// </summary>
	public static void AddSingleListener(GameObject target, UGUIEventType type, BaseEvtCallBackFunc func)
	{
		// Gets or adds the handler component, then assigns a wrapper to the chosen field rather
		// than appending it, so any earlier listeners of that event are dropped. The lambda adapts
		// the BaseEventData callback to the pointer or axis delegate type, which works because
		// those event data classes derive from BaseEventData. Nothing is recorded for Lua, so
		// RemoveListener cannot detach these listeners. A type with no case leaves the handler
		// attached but unchanged.
		if (target == null) {
			return;
		}
		var handler = target.GetComponent<UGUIEventHandlerBase>();
		if (handler == null)
		{
			handler = target.AddComponent<UGUIEventHandlerBase>();
		}
		switch (type)
		{
		case UGUIEventType.ON_POINTER_ENTER:
			handler.onPointerEnter = (o, evtData) =>
			{
				func(o,evtData);
			};
			break;
		case UGUIEventType.ON_POINTER_EXIT:
			handler.onPointerExit = (o, evtData) =>
			{
				func(o,evtData);
			};
			break;
		case UGUIEventType.ON_POINTER_DOWN:
			handler.onPointerDown = (o, evtData) =>
			{
				func(o,evtData);
			};
			break;
		case UGUIEventType.ON_POINTER_UP:
			handler.onPointerUp = (o, evtData) =>
			{
				func(o,evtData);
			};
			break;
		case UGUIEventType.ON_POINTER_CLICK:
			handler.onPointerClick = (o, evtData) =>
			{
				func(o,evtData);
			};
			break;
		case UGUIEventType.ON_BEGIN_DRAG:
			handler.onBeginDrag = (o, evtData) =>
			{
				func(o,evtData);
			};
			break;
		case UGUIEventType.ON_DRAG:
			handler.onDrag = (o, evtData) =>
			{
				func(o,evtData);
			};
			break;
		case UGUIEventType.ON_END_DRAG:
			handler.onEndDrag = (o, evtData) =>
			{
				func(o,evtData);
			};
			break;
		case UGUIEventType.ON_SCROLL:
			handler.onScroll = (o, evtData) =>
			{
				func(o,evtData);
			};
			break;
		case UGUIEventType.ON_UPDATE_SELECTED:
			handler.onUpdateSelected = (o, evtData) =>
			{
				func(o,evtData);
			};
			break;
		case UGUIEventType.ON_DESELECT:
			handler.onDeselect = (o, evtData) =>
			{
				func(o,evtData);
			};
			break;
		case UGUIEventType.ON_MOVE:
			handler.onMove = (o, evtData) =>
			{
				func(o,evtData);
			};
			break;
		case UGUIEventType.ON_SUBMIT:
			handler.onSubmit = (o, evtData) =>
			{
				func(o,evtData);
			};
			break;
		case UGUIEventType.ON_CANCEL:
			handler.onCancel = (o, evtData) =>
			{
				func(o,evtData);
			};
			break;
		}
	}

    /// <summary>
    /// Wraps func in a new delegate of the field's type and either appends it or puts it first.
    /// Head insertion sets the field to the wrapper and re-adds the old invocation list after it:
    /// with [A, B] present, adding C gives [C, A, B], while a tail add gives [A, B, C]. A null old
    /// list just leaves [C]. Because the wrapper is a new delegate, only the wrapper, not func, can
    /// later be subtracted, so UpdateRegLuaFunc stores it for RemoveListener.
    /// </summary>
    private void DoAddListener(UGUIEventType type, BaseEvtCallBackFunc func, bool addToHead)
	{
		switch (type)
		{
		case UGUIEventType.ON_POINTER_ENTER:
			{
				var tempFunc = new PointerEvetCallBackFunc((o, evtData) =>
				{
					func(o,evtData);
				});
				if(addToHead)
				{
					var sourceFunc = this.onPointerEnter;
					this.onPointerEnter = tempFunc;
					this.onPointerEnter += sourceFunc;
				}
				else 
				{
					this.onPointerEnter += tempFunc;
				}
                UpdateRegLuaFunc(func, tempFunc);
                break;
		    }
		case UGUIEventType.ON_POINTER_EXIT:
			{
				var tempFunc = new PointerEvetCallBackFunc((o, evtData) =>
				{
					func(o,evtData);
				});
				if(addToHead)
				{
					var sourceFunc = this.onPointerExit;
					this.onPointerExit = tempFunc;
					this.onPointerExit += sourceFunc;
				}
				else 
				{
					this.onPointerExit += tempFunc;
				}
				UpdateRegLuaFunc(func, tempFunc);
                break;
		    }
		case UGUIEventType.ON_POINTER_DOWN:
			{
				var tempFunc = new PointerEvetCallBackFunc((o, evtData) =>
				{
					func(o,evtData);
				});
				if(addToHead)
				{
					var sourceFunc = this.onPointerDown;
					this.onPointerDown = tempFunc;
					this.onPointerDown += sourceFunc;
				}
				else 
				{
					this.onPointerDown += tempFunc;
				}
				UpdateRegLuaFunc(func, tempFunc);
                break;
		    }
		case UGUIEventType.ON_POINTER_UP:
			{
				var tempFunc = new PointerEvetCallBackFunc((o, evtData) =>
				{
					func(o,evtData);
				});
				if(addToHead)
				{
					var sourceFunc = this.onPointerUp;
					this.onPointerUp = tempFunc;
					this.onPointerUp += sourceFunc;
				}
				else 
				{
					this.onPointerUp += tempFunc;
				}
				UpdateRegLuaFunc(func, tempFunc);
                break;
		    }
		case UGUIEventType.ON_POINTER_CLICK:
			{
				var tempFunc = new PointerEvetCallBackFunc((o, evtData) =>
				{
					func(o,evtData);
				});
				if(addToHead)
				{
					var sourceFunc = this.onPointerClick;
					this.onPointerClick = tempFunc;
					this.onPointerClick += sourceFunc;
				}
				else 
				{
					this.onPointerClick += tempFunc;
				}
				UpdateRegLuaFunc(func, tempFunc);
                break;
		    }
		case UGUIEventType.ON_BEGIN_DRAG:
			{
				var tempFunc = new PointerEvetCallBackFunc((o, evtData) =>
				{
					func(o,evtData);
				});
				if(addToHead)
				{
					var sourceFunc = this.onBeginDrag;
					this.onBeginDrag = tempFunc;
					this.onBeginDrag += sourceFunc;
				}
				else 
				{
					this.onBeginDrag += tempFunc;
				}
				UpdateRegLuaFunc(func, tempFunc);
                break;
		    }
		case UGUIEventType.ON_DRAG:
			{
				var tempFunc = new PointerEvetCallBackFunc((o, evtData) =>
				{
					func(o,evtData);
				});
				if(addToHead)
				{
					var sourceFunc = this.onDrag;
					this.onDrag = tempFunc;
					this.onDrag += sourceFunc;
				}
				else 
				{
					this.onDrag += tempFunc;
				}
				UpdateRegLuaFunc(func, tempFunc);
                break;
		    }
		case UGUIEventType.ON_END_DRAG:
			{
				var tempFunc = new PointerEvetCallBackFunc((o, evtData) =>
				{
					func(o,evtData);
				});
				if(addToHead)
				{
					var sourceFunc = this.onEndDrag;
					this.onEndDrag = tempFunc;
					this.onEndDrag += sourceFunc;
				}
				else 
				{
					this.onEndDrag += tempFunc;
				}
				UpdateRegLuaFunc(func, tempFunc);
                break;
		    }
		case UGUIEventType.ON_SCROLL:
			{
				var tempFunc = new PointerEvetCallBackFunc((o, evtData) =>
				{
					func(o,evtData);
				});
				if(addToHead)
				{
					var sourceFunc = this.onScroll;
					this.onScroll = tempFunc;
					this.onScroll += sourceFunc;
				}
				else 
				{
					this.onScroll += tempFunc;
				}
				UpdateRegLuaFunc(func, tempFunc);
                break;
		    }
		case UGUIEventType.ON_UPDATE_SELECTED:
			{
				// BaseEventData events need no type adaptation, but they still get their own
				// wrapper, so removal here also relies on the wrapper stored by UpdateRegLuaFunc.
				var tempFunc = new BaseEvtCallBackFunc((o, evtData) =>
				{
					func(o,evtData);
				});
				if(addToHead)
				{
					var sourceFunc = this.onUpdateSelected;
					this.onUpdateSelected = tempFunc;
					this.onUpdateSelected += sourceFunc;
				}
				else 
				{
					this.onUpdateSelected += tempFunc;
				}
				UpdateRegLuaFunc(func, tempFunc);
                break;
		    }
		case UGUIEventType.ON_DESELECT:
			{
				var tempFunc = new BaseEvtCallBackFunc((o, evtData) =>
				{
					func(o,evtData);
				});
				if(addToHead)
				{
					var sourceFunc = this.onDeselect;
					this.onDeselect = tempFunc;
					this.onDeselect += sourceFunc;
				}
				else 
				{
					this.onDeselect += tempFunc;
				}
				UpdateRegLuaFunc(func, tempFunc);
                break;
		    }
		case UGUIEventType.ON_MOVE:
			{
				// Axis delegate: DoRemoveListener must cast the stored wrapper back to this same
				// type, so the remove call has to name ON_MOVE too.
				var tempFunc = new AxisEvtCallBackFunc((o, evtData) =>
				{
					func(o,evtData);
				});
				if(addToHead)
				{
					var sourceFunc = this.onMove;
					this.onMove = tempFunc;
					this.onMove += sourceFunc;
				}
				else 
				{
					this.onMove += tempFunc;
				}
				UpdateRegLuaFunc(func, tempFunc);
                break;
		    }
		case UGUIEventType.ON_SUBMIT:
			{
				var tempFunc = new BaseEvtCallBackFunc((o, evtData) =>
				{
					func(o,evtData);
				});
				if(addToHead)
				{
					var sourceFunc = this.onSubmit;
					this.onSubmit = tempFunc;
					this.onSubmit += sourceFunc;
				}
				else 
				{
					this.onSubmit += tempFunc;
				}
				UpdateRegLuaFunc(func, tempFunc);
                break;
		    }
		case UGUIEventType.ON_CANCEL:
			{
				var tempFunc = new BaseEvtCallBackFunc((o, evtData) =>
				{
					func(o,evtData);
				});
				if(addToHead)
				{
					var sourceFunc = this.onCancel;
					this.onCancel = tempFunc;
					this.onCancel += sourceFunc;
				}
				else 
				{
					this.onCancel += tempFunc;
				}
				UpdateRegLuaFunc(func, tempFunc);
                break;
		    }
		}
	}

    /// <summary>
    /// RegLuaFunc must run before DoAddListener, because the reverse entry it adds is what lets
    /// UpdateRegLuaFunc swap in the attached wrapper. In the opposite order, the Lua function would
    /// stay mapped to the raw func. The returned Action is null on every path, so detaching goes
    /// through RemoveListener with the same Lua function and event type.
    /// </summary>
    public static Action AddListenerAndReg(GameObject target, UGUIEventType type, BaseEvtCallBackFunc func, bool addToHead, LuaFunction luaFunc)
    {
        if (target == null)
        {
            return null;
        }
        var handler = target.GetComponent<UGUIEventHandlerBase>();
        if (handler == null)
        {
            handler = target.AddComponent<UGUIEventHandlerBase>();
        }
        handler.RegLuaFunc(luaFunc, func);
        handler.DoAddListener(type, func, addToHead);
        return null;
    }

    /// <summary>
    /// Does the same insertion as AddListenerAndReg but without Lua registration. Unless func is
    /// already pending in the reverse map, the wrapper is untracked and stays until the field is
    /// replaced or the component is destroyed.
    /// </summary>
    public static void AddListener(GameObject target, UGUIEventType type, BaseEvtCallBackFunc func, bool addToHead = false)
	{
		if (target == null) {
			return;
		}
		var handler = target.GetComponent<UGUIEventHandlerBase>();
		if (handler == null)
		{
			handler = target.AddComponent<UGUIEventHandlerBase>();
		}
		handler.DoAddListener(type, func, addToHead);
	}

    /// <summary>
    /// The ContainsKey guards keep Dictionary.Add from throwing on repeats. A Lua function that is
    /// already present keeps its entry, but a new callback still gets a reverse entry. The next
    /// UpdateRegLuaFunc then points the Lua function at the newest wrapper, and the earlier wrapper
    /// can no longer be removed through it.
    /// </summary>
    public void RegLuaFunc(LuaFunction luaFunc, object baseFunc)
    {
        if (!luaFuncDic.ContainsKey(luaFunc))
        {
            luaFuncDic.Add(luaFunc, baseFunc);
        }
        if (!reverseDic.ContainsKey(baseFunc))
        {
            reverseDic.Add(baseFunc, luaFunc);
        }
    }

    /// <summary>
    /// Only acts when baseFunc was registered through RegLuaFunc; otherwise the added listener
    /// stays untracked.
    /// </summary>
    public void UpdateRegLuaFunc(object baseFunc, object regFunc)
    {
        // For example, after RegLuaFunc(L, f) and the adding of wrapper w, this changes
        // luaFuncDic[L] from f to w and deletes the f entry, so a later add with the same f is not
        // linked to L.
        if (reverseDic.ContainsKey(baseFunc))
        {
            var luaFunc = reverseDic[baseFunc];
            luaFuncDic[luaFunc] = regFunc;
            reverseDic.Remove(baseFunc);
        }
    }

    /// <summary>
    /// Unknown Lua functions return quietly. The map entry is removed before the switch, so it is
    /// gone even if type names a different event. Subtracting a wrapper that is not in a field's
    /// list leaves the list unchanged, while naming an event of another delegate type makes the
    /// cast throw InvalidCastException.
    /// </summary>
    private void DoRemoveListener(UGUIEventType type, LuaFunction luaFunc)
    {
        object regFunc;
        if (!luaFuncDic.TryGetValue(luaFunc, out regFunc))
        {
            return;
        }
        luaFuncDic.Remove(luaFunc);
        switch (type)
        {
            case UGUIEventType.ON_POINTER_ENTER:
                {
                    this.onPointerEnter -= (PointerEvetCallBackFunc)regFunc;
                    break;
                }
            case UGUIEventType.ON_POINTER_EXIT:
                {
                    this.onPointerExit -= (PointerEvetCallBackFunc)regFunc;
                    break;
                }
            case UGUIEventType.ON_POINTER_DOWN:
                {
                    this.onPointerDown -= (PointerEvetCallBackFunc)regFunc;
                    break;
                }
            case UGUIEventType.ON_POINTER_UP:
                {
                    this.onPointerUp -= (PointerEvetCallBackFunc)regFunc;
                    break;
                }
            case UGUIEventType.ON_POINTER_CLICK:
                {
                    this.onPointerClick -= (PointerEvetCallBackFunc)regFunc;
                    break;
                }
            case UGUIEventType.ON_BEGIN_DRAG:
                {
                    this.onBeginDrag -= (PointerEvetCallBackFunc)regFunc;
                    break;
                }
            case UGUIEventType.ON_DRAG:
                {
                    this.onDrag -= (PointerEvetCallBackFunc)regFunc;
                    break;
                }
            case UGUIEventType.ON_END_DRAG:
                {
                    this.onEndDrag -= (PointerEvetCallBackFunc)regFunc;
                    break;
                }
            case UGUIEventType.ON_SCROLL:
                {
                    this.onScroll -= (PointerEvetCallBackFunc)regFunc;
                    break;
                }
            case UGUIEventType.ON_UPDATE_SELECTED:
                {
                    this.onUpdateSelected -= (BaseEvtCallBackFunc)regFunc;
                    break;
                }
            case UGUIEventType.ON_DESELECT:
                {
                    this.onDeselect -= (BaseEvtCallBackFunc)regFunc;
                    break;
                }
            case UGUIEventType.ON_MOVE:
                {
                    this.onMove -= (AxisEvtCallBackFunc)regFunc;
                    break;
                }
            case UGUIEventType.ON_SUBMIT:
                {
                    this.onSubmit -= (BaseEvtCallBackFunc)regFunc;
                    break;
                }
            case UGUIEventType.ON_CANCEL:
                {
                    this.onCancel -= (BaseEvtCallBackFunc)regFunc;
                    break;
                }
        }
    }

    /// <summary>
    /// Without a handler component there is nothing to detach, so unlike the add helpers this never
    /// adds one.
    /// </summary>
    public static void RemoveListener(GameObject target, UGUIEventType type, LuaFunction luaFunc)
    {
        if (target == null)
        {
            return;
        }
        var handler = target.GetComponent<UGUIEventHandlerBase>();
        if (handler == null)
        {
            return;
        }
        handler.DoRemoveListener(type, luaFunc);
    }

    /// <summary>
    /// Fires click callbacks without a pointer event, skipping targets whose Graphic is missing,
    /// disabled or not a raycast target. The Button's onClick runs first if the button is enabled
    /// and interactable. Then the handler's onPointerClick runs with null event data, so those
    /// callbacks must accept null. This path bypasses the 0.4 second cooldown and the click sound.
    /// </summary>
    public static void InvokeClickListener(GameObject target)
    {
        if (target == null)
        {
            return;
        }
        var graphic =target.GetComponent<Graphic>();
        if (graphic == null || !graphic.enabled || !graphic.raycastTarget)
        {
            return;
        }
        var button = target.GetComponent<Button>();
        if (button!=null && button.enabled && button.interactable)
        {
            button.onClick.Invoke();
        }
        var handler = target.GetComponent<UGUIEventHandlerBase>();
        if (handler != null && handler.onPointerClick != null)
        {
            handler.onPointerClick(target, null);
        }
    }

    /// <summary>
    /// Called by OnPointerClick before each accepted click and by UGUIEventHandlerDic's click
    /// wrappers before calling Lua. It reads target.name, so target must be non-null.
    /// </summary>
    public static void PlayClickSound(GameObject target)
    {
        var name = target.name.ToLower();
    }
}
