/*
 * Builds and caches the UI canvas tree under a single root object. Init stores that root and looks
 * up its "UICamera" child. On first read, each layer property creates a full-screen Canvas whose
 * sorting order is its ViewLayers value, and keeps it in a static field. Each mask property builds
 * a black full-screen Image as the first child of its layer canvas, reading that layer's property
 * so the canvas is built first if needed. Init must run before any canvas or mask is first read,
 * because CreateCavans hands UGUIRootCanvas to UtilsForUI.AddChild. Opening and closing views is
 * not done here: the panel id is sent to Lua as an event.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.game.uiBase
{
    /// <summary>
    /// All members are static, so one set of canvases and masks is shared by the whole client.
    /// </summary>
    public class ViewTree
    {
        /// <summary>
        /// 固定显示深度，提升即为更后显示
        /// </summary>
        private const int OffsetZ = -500;

        /// <summary>
        /// 固定蒙板透明度
        /// </summary>
        private const float MaskAlpha = 0.7f;

        #region 基本设置
        /// <summary>
        /// 初始化根节点
        /// </summary>
        /// <param name="root"></param>
        public static void Init(GameObject root)
        {
            // The root must not be null. Transform.FindChild returns null when there is no child
            // named "UICamera", and the GetComponent call on that result then throws.
            UGUIRootCanvas = root;
            UICamera = root.transform.FindChild("UICamera").GetComponent<Camera>();
        }

        /// <summary>
        /// UI根节点
        /// </summary>
        public static GameObject UGUIRootCanvas;

        /// <summary>
        /// UICamera
        /// </summary>
        public static Camera UICamera;
        #endregion

        #region 节点层级
        //主要UI层级，必开层级
        private static GameObject _mainUICanvas;
        /// <summary>
        /// The main layer is created at local z 0 with sorting order 0, so it is the lowest canvas.
        /// </summary>
        public static GameObject MainUICanvas
        {
            get
            {
                // Unity's overloaded == also treats a destroyed GameObject as null, so a canvas
                // destroyed elsewhere is built again on the next read.
                if ( _mainUICanvas == null )
                {
                    _mainUICanvas = CreateCavans( "MainUICanvas", ViewLayers.MainBaseLayer, 0 );
                }

                return _mainUICanvas;
            }
        }

        //一级弹出层
        private static GameObject _firstUICanvas;
        /// <summary>
        /// Like the main layer, this canvas keeps z at 0. Only the layers from the second one up
        /// are placed at OffsetZ.
        /// </summary>
        public static GameObject FirstUICanvas
        {
            get
            {
                if ( _firstUICanvas == null )
                {
                    _firstUICanvas = CreateCavans( "FirstUICanvas", ViewLayers.FirstBaseLayer, 0 );
                }

                return _firstUICanvas;
            }
        }

        //二级弹出层
        private static GameObject _secondUICanvas;
        public static GameObject SecondUICanvas
        {
            get
            {
                if ( _secondUICanvas == null )
                {
                    // Draw order between layers comes from sortingOrder, which overrideSorting
                    // lets each canvas set for itself. The -500 z only moves the canvas along the
                    // view axis.
                    _secondUICanvas = CreateCavans( "SecondUICanvas", ViewLayers.SecondBaseLayer, OffsetZ );
                }

                return _secondUICanvas;
            }
        }

        //三级弹出层
        private static GameObject _thirdUICanvas;
        public static GameObject ThirdUICanvas
        {
            get
            {
                if ( _thirdUICanvas == null )
                {
                    _thirdUICanvas = CreateCavans( "ThirdUICanvas", ViewLayers.ThirdBaseLayer, OffsetZ );
                }

                return _thirdUICanvas;
            }
        }

        //四级弹出机可以弹
        private static GameObject _fourthUICanvas;
        public static GameObject FourthUICanvas
        {
            get
            {
                if ( _fourthUICanvas == null )
                {
                    _fourthUICanvas = CreateCavans( "FourthUICanvas", ViewLayers.FourthBaseLayer, OffsetZ );
                }

                return _fourthUICanvas;
            }
        }

        //五级弹出机可以弹，被引导遮蔽
        private static GameObject _fifthUICanvas;
        public static GameObject FifthUICanvas
        {
            get
            {
                if ( _fifthUICanvas == null )
                {
                    _fifthUICanvas = CreateCavans( "FifthUICanvas", ViewLayers.FifthBaseLayer, OffsetZ );
                }

                return _fifthUICanvas;
            }
        }

        //提示层，操作失败的提示信息会出现
        private static GameObject _alertUICanvas;
        public static GameObject AlertUICanvas
        {
            get
            {
                if ( _alertUICanvas == null )
                {
                    _alertUICanvas = CreateCavans( "AlertUICanvas", ViewLayers.AlertBaseLayer, OffsetZ );
                }

                return _alertUICanvas;
            }
        }

        //遮蔽层
        private static GameObject _loadingUICanvas;
        /// <summary>
        /// The field is _loadingUICanvas and the object is named "LoadingUICanvas". It takes
        /// MaskLoadingBaseLayer, so with order 130 it lies above alerts at 110 and below the guide
        /// at 140.
        /// </summary>
        public static GameObject LoadingMaskCanvas
        {
            get
            {
                if ( _loadingUICanvas == null )
                {
                    _loadingUICanvas = CreateCavans( "LoadingUICanvas", ViewLayers.MaskLoadingBaseLayer, OffsetZ );
                }

                return _loadingUICanvas;
            }
        }

        //活动系统级弹框
        private static GameObject _sysAlertCanvas;
        /// <summary>
        /// Order 150 is the highest value in use, so this canvas draws above even the guide canvas
        /// at 140.
        /// </summary>
        public static GameObject SysAlertCanvas
        {
            get
            {
                if ( _sysAlertCanvas == null )
                {
                    _sysAlertCanvas = CreateCavans( "SysAlertCanvas", ViewLayers.SysAlertgBaseLayer, OffsetZ );
                }

                return _sysAlertCanvas;
            }
        }

        //引导层
        private static GameObject _guideUICanvas;
        /// <summary>
        /// The guide canvas has order 140, which puts it above the loading layer at 130 but below
        /// SysAlertCanvas at 150.
        /// </summary>
        public static GameObject GuideUICanvas
        {
            get
            {
                if ( _guideUICanvas == null )
                {
                    _guideUICanvas = CreateCavans( "GuideUICanvas", ViewLayers.GuideBaseLayer, OffsetZ );
                }

                return _guideUICanvas;
            }
        }

        //重要单位layer
        private static GameObject _importantEntityUICanvas;
        #endregion


        #region 蒙版设置
        /// <summary>
        /// Cached dimming mask for the first popup layer. Reading FirstUIMask first builds
        /// FirstUICanvas if it does not yet exist.
        /// </summary>
        private static GameObject _firstUIMask;
        public static GameObject FirstUIMask
        {
            get
            {
                if ( _firstUIMask == null )
                {
                    _firstUIMask = CreateMask( "FirstUIMask", FirstUICanvas, MaskAlpha );
                }

                return _firstUIMask;
            }
        }

        private static GameObject _secondUIMask;
        /// <summary>
        /// Built the same way as the other masks, but on SecondUICanvas, whose sorting order is 20.
        /// </summary>
        public static GameObject SecondUIMask
        {
            get
            {
                if ( _secondUIMask == null )
                {
                    _secondUIMask = CreateMask( "SecondUIMask", SecondUICanvas, MaskAlpha );
                }

                return _secondUIMask;
            }
        }

        private static GameObject _thirdUIMask;
        public static GameObject ThirdUIMask
        {
            get
            {
                if ( _thirdUIMask == null )
                {
                    _thirdUIMask = CreateMask( "ThirdUIMask", ThirdUICanvas, MaskAlpha );
                }

                return _thirdUIMask;
            }
        }

        private static GameObject _fourthUIMask;
        public static GameObject FourthUIMask
        {
            get
            {
                if ( _fourthUIMask == null )
                {
                    _fourthUIMask = CreateMask( "FourthUIMask", FourthUICanvas, MaskAlpha );
                }

                return _fourthUIMask;
            }
        }

        private static GameObject _fifthUIMask;

        public static GameObject FifthUIMask
        {
            get
            {
                if ( _fifthUIMask == null )
                {
                    _fifthUIMask = CreateMask( "FifthUIMask", FifthUICanvas, MaskAlpha );
                }

                return _fifthUIMask;
            }
        }

        /// <summary>
        /// This mask shares AlertUICanvas with ClickUIMask.
        /// </summary>
        private static GameObject _alertUIMask;
        public static GameObject AlertUIMask
        {
            get
            {
                if ( _alertUIMask == null )
                {
                    _alertUIMask = CreateMask( "AlertUIMask", AlertUICanvas, MaskAlpha );
                }

                return _alertUIMask;
            }
        }
        private static GameObject _clickUIMask;
        /// <summary>
        /// Because its alpha is 0 it cannot be seen, yet raycastTarget stays on, so it takes clicks
        /// without dimming the screen. It sits on AlertUICanvas next to AlertUIMask, and both move
        /// to first sibling when created. Whichever of the two is built later ends up at index 0,
        /// beneath the other.
        /// </summary>
        public static GameObject ClickUIMask
        {
            get
            {
                if ( _clickUIMask == null )
                {
                    _clickUIMask = CreateMask( "ClickMask", AlertUICanvas, 0f );
                }

                return _clickUIMask;
            }
        }
        //重要单位蒙版
        private static GameObject _importantEntityUIMask;
        #endregion


        #region 创建/设置/显示与关闭
        /// <summary>
        /// Anchors at 0 and 1 with zero offsets stretch the canvas over its parent. overrideSorting
        /// makes sortingOrder apply to this canvas alone, so AlertBaseLayer (110) draws over
        /// FifthBaseLayer (50) whatever their hierarchy order. The GraphicRaycaster lets the layer
        /// receive UI events. Blocking set to None means 2D and 3D colliders never block its
        /// raycasts, and ignoreReversedGraphics skips graphics that face away from the camera.
        /// </summary>
        private static GameObject CreateCavans(string name, ViewLayers viewLayer, int posZ)
        {
            GameObject uiCanvas = new GameObject();
            uiCanvas.name = name;
            RectTransform rectTransform = uiCanvas.AddComponent<RectTransform>();
            UtilsForUI.AddChild(UGUIRootCanvas, uiCanvas);

            rectTransform.anchorMin = Vector2.zero;
            rectTransform.anchorMax = Vector2.one;
            rectTransform.pivot = new Vector2(0.5f, 0.5f);
            rectTransform.offsetMin = Vector2.zero;
            rectTransform.offsetMax = Vector2.zero;
            // Only z changes here, and posZ is either 0 or OffsetZ. Anchors and offsets are
            // already set to fill the parent.
            rectTransform.localPosition = new Vector3( 0, 0, posZ );

            Canvas canvas = uiCanvas.AddComponent<Canvas>();
            canvas.overrideSorting = true;
            canvas.sortingOrder = (int)viewLayer;

            GraphicRaycaster raycaster = uiCanvas.AddComponent<GraphicRaycaster>();
            raycaster.ignoreReversedGraphics = true;
            raycaster.blockingObjects = GraphicRaycaster.BlockingObjects.None;

            return uiCanvas;
        }

        /// <summary>
        /// The mask has no Canvas of its own, so it draws and is raycast within its parent layer's
        /// sorting order.
        /// </summary>
        private static GameObject CreateMask(string name, GameObject parent, float alpha)
        {
            GameObject maskObj = new GameObject();
            maskObj.name = name;
            RectTransform rectTransform = maskObj.AddComponent<RectTransform>();
            UtilsForUI.AddChild(parent, maskObj);

            rectTransform.anchorMin = Vector2.zero;
            rectTransform.anchorMax = Vector2.one;
            rectTransform.pivot = new Vector2(0.5f, 0.5f);
            rectTransform.offsetMin = Vector2.zero;
            rectTransform.offsetMax = Vector2.zero;
            // As first sibling, the mask draws behind the layer's panels. Clicks that miss those
            // panels land on the mask rather than passing through to a lower layer.
            rectTransform.SetAsFirstSibling();

            Image image = maskObj.AddComponent<Image>();
            image.raycastTarget = true;
            // Black with the given alpha. MaskAlpha 0.7 gives a 70 percent dark overlay, while 0
            // gives a mask that blocks clicks but cannot be seen.
            image.color = new Color( 0, 0, 0, alpha );

            return maskObj;
        }

        /// <summary>
        /// 隐藏显示整个主UI
        /// </summary>
        public static void Show(bool isShow)
        {
            // Does nothing before Init. Deactivating the root also deactivates its children,
            // including the UICamera object.
            if ( UGUIRootCanvas != null )
                UGUIRootCanvas.SetActive( isShow );
        }

        /// <summary>
        /// Even a call with false creates the mask, and its canvas if needed, before hiding it.
        /// </summary>
        public static void ShowFirstUIMask(bool isShow)
        {
            FirstUIMask.SetActive( isShow );
        }
        public static void ShowSecondUIMask(bool isShow)
        {
            SecondUIMask.SetActive( isShow );
        }
        public static void ShowThirdUIMask(bool isShow)
        {
            ThirdUIMask.SetActive( isShow );
        }
        public static void ShowFourthUIMask(bool isShow)
        {
            FourthUIMask.SetActive( isShow );
        }
        public static void ShowFifthUIMask(bool isShow)
        {
            FifthUIMask.SetActive( isShow );
        }
        public static void ShowAlertUIMask(bool isShow)
        {
            AlertUIMask.SetActive( isShow );
        }
        /// <summary>
        /// Same pattern as the mask toggles: the first call builds the click mask on AlertUICanvas.
        /// </summary>
        public static void SetClickMask(bool isShow)
        {
            ClickUIMask.SetActive( isShow );
        }

    
        //展示一个view
        public static void ShowView(int panelId)
        {
            // Nothing is opened on the C# side. The panel id goes to Lua as the payload of the
            // show-window event, and the Lua handler decides what happens.
            GameEvent.CSharpDispatcher.DispatchToLua( CSharpEvent.C2L_WINDOW_EVENT_SHOW_WINDOW, panelId );
        }

        //关闭一个view
        public static void CloseView(int panelId)
        {
            // Sends the close-window event with the panel id to Lua. No C# object is touched here.
            GameEvent.CSharpDispatcher.DispatchToLua( CSharpEvent.C2L_WINDOW_EVENT_CLOSE_WINDOW, panelId );
        }
        #endregion

        #region 删除重要单位界面
        /// <summary>
        /// Each field is set to null right after Destroy, so a later call finds nothing and skips
        /// both branches.
        /// </summary>
        public static void ClearImportantEntityUI()
        {
            if ( _importantEntityUICanvas != null )
            {
                GameObject.Destroy( _importantEntityUICanvas );
                _importantEntityUICanvas = null;
            }

            if ( _importantEntityUIMask != null )
            {
                GameObject.Destroy( _importantEntityUIMask );
                _importantEntityUIMask = null;
            }
        }
        #endregion
    }
}

//射线检测
public class VerySimpleRaycast : MonoBehaviour, ICanvasRaycastFilter
{
    /// <summary>
    /// Returning true makes every point count as a valid raycast hit for the graphic on this
    /// object.
    /// </summary>
    public bool IsRaycastLocationValid( Vector2 sp, Camera eventCamera )
    {
        return true;
    }
}
