/*
 * Shows a modal dialog built from the shared dialog prefab. Every Show overload ends up in the
 * nine-argument version, which fills in defaults and loads the prefab through ResourceManager.
 * Inside the load callback it instantiates the prefab under a parent canvas and attaches an
 * AlertController. The controller receives the message, labels, callbacks and their parameters. It
 * destroys the instance and unloads the same prefab path when a button is pressed.
 */
using com.game.uiBase;
using GameLoad;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 提示框
/// </summary>
public class Alert
{
    /// <summary>
    /// Resolved to an asset name here and again in AlertController.DestroySelf, so the load and the
    /// unload refer to the same asset name.
    /// </summary>
    public const string PrefabPath = "Prefab/UI/Popup/Dialog";

    #region 事件

    public delegate void OnOK(object param);
    public delegate void OnCancel(object param);

    #endregion

    /// <summary>
    /// 弹出窗
    /// </summary>
    /// <param name="message">消息内容</param>
    /// <param name="okFun">确定回调函数</param>
    /// <param name="cancelFun">消除的回调函数</param>
    public static void Show(string message, OnOK okFun, OnCancel cancelFun)
    {
        Show(message, okFun, cancelFun, null, null);
    }

    public static void Show(string message, OnOK okFun, OnCancel cancelFun, object okParam, object cancleParam)
    {
        Show(message, okFun, cancelFun, okParam, cancleParam, null, null);
    }

    public static void Show(string message, OnOK okFun, OnCancel cancelFun, object okParam, object cancleParam, string okStr, string cancelStr)
    {
        // Defaults to a two-button dialog with a null parent, which later resolves to the system
        // alert canvas.
        Show(message, okFun, cancelFun, okParam, cancleParam, okStr, cancelStr, false, null);
    }

    public static void Show(string message, OnOK okFun, OnCancel cancelFun, object okParam, object cancleParam, string okStr, string cancelStr,bool isSingle, GameObject parentGO)
    {
        AssetType type = AssetType.UIPrefab;
        string name = ResourceManager.Instance.GetAssetName(type, Alert.PrefabPath);
        ResourceManager.Instance.LoadAsset<Object>(type, name, (tempPrefab) =>
        {
            GameObject prefab = tempPrefab as GameObject;
            // A null parent becomes ViewTree.SysAlertCanvas, so ShowSysAlertSingle, which passes
            // that canvas explicitly, gets the same placement as passing null.
            if (null == parentGO)
                parentGO = ViewTree.SysAlertCanvas;

            if (string.IsNullOrEmpty(okStr))
                okStr = "确定";

            // Single-button dialogs keep a null cancel label, because SetData never writes the
            // cancel label when isSingle is true.
            if (!isSingle && string.IsNullOrEmpty(cancelStr))
                cancelStr = "取消";



            GameObject go = GameObject.Instantiate(prefab);
            UtilsForUI.AddChild(parentGO, go);
            // Cycles the instance's active state after parenting, so its disable and enable
            // callbacks run again under the new parent.
            go.SetActive(false);
            go.SetActive(true);
            // The instance is active at this point, so AddComponent runs the controller's Awake at
            // once and the ElementList lookups are done before SetData uses them.
            AlertController controller = go.AddComponent<AlertController>();
            controller.SetData(message, okFun, cancelFun, isSingle, okStr, cancelStr, okParam, cancleParam);
        });
    }

    /// <summary>
    /// 单按钮弹窗
    /// </summary>
    /// <param name="message"></param>
    /// <param name="okFun"></param>
    /// <param name="okStr"></param>
    public static void ShowSingleBtn(string message, OnOK okFun, string okStr, object okParam)
    {
        Show(message, okFun, null, okParam, null, okStr, null,true,null);
    }

    /// <summary>
    /// 单按钮弹窗
    /// </summary>
    /// <param name="message"></param>
    /// <param name="okFun"></param>
    /// <param name="okStr"></param>
    public static void ShowSysAlertSingle(string message, OnOK okFun, string okStr)
    {
        Show(message, okFun, null, null, null, okStr, null, true, ViewTree.SysAlertCanvas);
    }
    
}
