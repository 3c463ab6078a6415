/*
 * Drives one instantiated dialog. Awake pulls the widgets out of the prefab's ElementList by slot,
 * and SetData fills the labels and stores the callbacks with their parameters. Either button click
 * destroys the dialog, unloads the prefab and then invokes the matching stored callback with its
 * parameter.
 */
using GameLoad;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 提示弹窗
/// </summary>
public class AlertController : MonoBehaviour
{
    GameObject _okBtnGo;
    GameObject _cancleBtnGo;

    Button _okBtn;
    Button _cancleBtn;

    Text _lblMsg;
    GameObject _mask;
    Text _lblOk;
    Text _lblCancle;

    #region 事件

    Alert.OnOK _mOkAction;
    Alert.OnCancel _mCancleAction;
    object _okParam;
    object _cancleParam;

    #endregion

    void Awake()
    {
        // The prefab must keep this slot order: 0 mask, 1 message text, 2 OK label, 3 OK button, 4
        // cancel label, 5 cancel button. A different order makes the casts or GetComponent calls
        // below fail.
        ElementList elements = this.gameObject.GetComponent<ElementList>();

        _okBtnGo = elements.elementList[3] as GameObject;
        _cancleBtnGo = elements.elementList[5] as GameObject;

        _okBtn = _okBtnGo.GetComponent<Button>();
        _cancleBtn = _cancleBtnGo.GetComponent<Button>();

        _lblMsg = (elements.elementList[1] as GameObject).GetComponent<Text>();
        _mask = elements.elementList[0] as GameObject;

        _lblOk = (elements.elementList[2] as GameObject).GetComponent<Text>();
        _lblCancle = (elements.elementList[4] as GameObject).GetComponent<Text>();

        _okBtn.onClick.AddListener(OnClickOkBtn);
        _cancleBtn.onClick.AddListener(OnClickCancleBtn);
    }

    void OnClickOkBtn()
    {
        // Unity defers Destroy to the end of the frame, so the callback below still runs on a live
        // object with its fields intact.
        DestroySelf();
        if (null != _mOkAction)
            _mOkAction(_okParam);
    }
    void OnClickCancleBtn()
    {
        DestroySelf();
        if (null != _mCancleAction)
            _mCancleAction(_cancleParam);
    }

    public void SetData(string msg, Alert.OnOK okAction, Alert.OnCancel cancleAction, bool isSingle, string okStr, string cancleStr, object okParam, object cancleParam)
    {
        _lblMsg.text = msg;
        _lblOk.text = okStr;

        _mOkAction = okAction;
        _okParam = okParam;

        // In single mode the cancel button is hidden and the cancel callback stays null, so
        // cancelStr and cancleParam are ignored.
        if (isSingle)
        {
            _cancleBtnGo.SetActive(false);
        }
        else
        {
            _lblCancle.text = cancleStr;
            _mCancleAction = cancleAction;
            _cancleParam = cancleParam;
        }
    }

    private void DestroySelf()
    {
        GameObject.Destroy(this.gameObject);

        // Resolves the name the same way Alert.Show does, so the asset released is the one loaded
        // for this dialog.
        AssetType type = AssetType.UIPrefab;
        string name = ResourceManager.Instance.GetAssetName(type, Alert.PrefabPath);
        ResourceManager.Instance.UnloadAsset(type, name);
    }
}
