/*
 * Runs a singleton update screen that shows a splash, message box, progress bar or notice list
 * according to an UpdateWorkState, and passes button presses to callbacks that the update flow
 * assigns. The panel is built lazily from a Resources prefab. Open or OpenWifiBox choose the first
 * state. Start, a frame later, wires the buttons and starts a coroutine that downloads notice JSON
 * for the channel, caches it on disk and keeps notices newer than VersionManager.curVersion.
 * Update polls reachability while waiting for a network and eases the progress bar while loading.
 * Close destroys the panel, so the next access builds a new one.
 */
using DG.Tweening;
using GameBase.FileExt;
using GameBase.JsonExt;
using GameUpdate;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UpdateWorkPanel2 : MonoBehaviour
{
    /// <summary>
    /// Holds the only live panel; it is set by the Instance getter and again in Start, and cleared
    /// by Close.
    /// </summary>
    private static UpdateWorkPanel2 instance;

    public static UpdateWorkPanel2 Instance
    {
        get {
            // On first access this loads the prefab and instantiates it, so Awake runs at once but
            // Start only runs on a later frame.
            if (instance == null)
            {
                UnityEngine.Object go = Resources.Load("Prefab/UI/UpdateWork/UpdateWorkPanel2");
                GameObject goPanel = Instantiate(go) as GameObject;
                instance = goPanel.GetComponent<UpdateWorkPanel2>();
            }
            return instance;
        }
    }

    /// <summary>
    /// Start reads this to choose the layout. Open sets it before touching Instance. OpenWifiBox
    /// leaves it unchanged, so its value starts as true.
    /// </summary>
    private static bool firstRun = true;

    public static void Open(bool inGame = false)
    {
        // inGame true gives firstRun false and the Normal state: a notice view with a close button
        // instead of the loading bar.
        firstRun = !inGame;

        Instance.gameObject.SetActive(true);

        if (firstRun)
        {
            Instance.SetUpdateWorkState(UpdateWorkState.Loading);
        }
        else
        {
            Instance.SetUpdateWorkState(UpdateWorkState.Normal);
        }
    }

    /// <summary>
    /// The callback is not run from here; Update calls it once the device regains any network
    /// connection.
    /// </summary>
    public static void OpenWifiBox(UnityAction OnTryMoreCallback)
    {
        Instance.OnTryMore = OnTryMoreCallback;
        Instance.gameObject.SetActive(true);
        Instance.SetUpdateWorkState(UpdateWorkState.WifiException);
    }

    /// <summary>
    /// Destroying the object triggers OnDestroy, which releases a notice download that is still
    /// pending.
    /// </summary>
    public static void Close()
    {
        if (instance != null)
        {
            GameObject.Destroy(instance.gameObject);
            instance = null;
        }
    }

    [SerializeField]
    private GameObject splash;
    [SerializeField]
    private GameObject imgBigBg;

    [SerializeField]
    private GameObject msgBox;
    [SerializeField]
    private Text txtContent;
    [SerializeField]
    private Button btnComfirm;
    [SerializeField]
    private Button btnCancel;

    [SerializeField]
    private GameObject noticeView;
    [SerializeField]
    private GameObject noticeContent;
    [SerializeField]
    private GameObject noticeItem;
    [SerializeField]
    private Button btnClose;
    [SerializeField]
    private Button btnSure;
    [SerializeField]
    private Text txtSure;
    private RawImage _splashImg;
    private NoticeInfoItem _selectedItem;
    /// <summary>
    /// Start replaces this with GameDefine.UpdateWorkNoticeDownloadUrl when that value is
    /// non-empty.
    /// </summary>
    private string downloadUrl = "http://notice.example/web/api/login_notice.php";
    /// <summary>
    /// Used in place of the download whenever the request reports an error or returns empty text.
    /// </summary>
    private string defaultConfig = "[{\"name\": \"系统公告\",\"content\":\" \"}]";
    private string configTxtPath;
    private List<NoticeInfo> data;
    private List<NoticeInfoItem> list;
    private WWW configWww;

    private readonly float SplashTime = 2.5f;
    private readonly float FadeInTime = 1.0f;
    private readonly float FadeOutTime = 0.5f;

    [SerializeField]
    private GameObject loadingBox;
    [SerializeField]
    private Slider slider;
    [SerializeField]
    private Text txtSlider;

    private float _splashStartTime;
    private bool _isSplashTimeOut;

    /// <summary>
    /// Threshold in megabytes, compared with _updateSize, above which the WiFi warning is added to
    /// the resource prompt.
    /// </summary>
    private readonly float MinNoticeUpdateSize = 5.0f;
    public UnityAction OnStartLoadRes;
    public UnityAction OnStartLoadApk;
    public UnityAction OnEnterGame;
    public UnityAction OnFinishSplash;
    public UnityAction OnTryMore;

    /// <summary>
    /// Written by SetUpdateWorkState and by Update; OnClickBtn and Update branch on it.
    /// </summary>
    private UpdateWorkState _state;
    private bool _isFinishAnalyzeLocalRes;
    private float _updateSize;

    ~UpdateWorkPanel2()
    {
        Debug.LogWarning("UpdateWorkPanel2 destructor");
    }

    /// <summary>
    /// The template row is hidden so that only its clones appear in the notice list.
    /// </summary>
    private void Awake()
    {
        noticeItem.SetActive(false);
        _splashImg = splash.GetComponent<RawImage>();
    }

    void Start()
    {
        // Path of the on-disk copy of the last notice text, whether downloaded or default.
        configTxtPath = Application.persistentDataPath + "/updateWorkConfig.txt";
        instance = this;
        data = new List<NoticeInfo>();
        list = new List<NoticeInfoItem>();
        // Confirm and sure both go through OnClickBtn, so what a press does depends on the current
        // _state.
        btnSure.onClick.AddListener(delegate () {
            OnClickBtn();
            });
        btnCancel.onClick.AddListener(delegate () {
            Application.Quit();
            });

        btnComfirm.onClick.AddListener(delegate () {
            OnClickBtn();
            });

        if (!string.IsNullOrEmpty(GameDefine.UpdateWorkNoticeDownloadUrl))
        {
            downloadUrl = GameDefine.UpdateWorkNoticeDownloadUrl;
        }

        // On first run there is no close button; inside the game the close button is shown and the
        // big background hidden. Both paths fetch the notices.
        if (firstRun == true)
        {
            btnClose.gameObject.SetActive(false);
            StartCoroutine(GetConfig(downloadUrl));
        }
        else
        {
            btnClose.onClick.AddListener(Close);
            btnClose.gameObject.SetActive(true);
            imgBigBg.SetActive(false);
            StartCoroutine(GetConfig(downloadUrl));
        }
    }

    // A notice download still running when the panel is closed is released with it.
    void OnDestroy()
    {
        if (configWww != null)
            configWww.Dispose();
    }

    // Update is called once per frame
    void Update()
    {
        if (_state == UpdateWorkState.WifiException)
        {
            // The state becomes Normal before OnTryMore runs, so the callback fires only once
            // rather than on every frame while connected.
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                _state = UpdateWorkState.Normal;
                OnTryMore();
            }
        }
        if (_state == UpdateWorkState.Loading)
        {
            // Drains the pending amount into the slider by a random step of 0.001 to 0.010 per
            // frame. For example, a diff of 0.05 takes roughly 5 to 50 frames.
            if (m_tempAddNum > 0)
            {
                var addNumSp = UnityEngine.Random.Range(0.001f, 0.010f);
                m_tempAddNum -= addNumSp;
                m_currentNum += addNumSp;
                slider.value = m_currentNum;
            }
        }
    }

    /// <summary>
    /// The request is kept in configWww while it runs so that OnDestroy can dispose it if the panel
    /// closes first.
    /// </summary>
    IEnumerator GetConfig(string url)
    {
        url = GetChannelNoticeUrl(url);
        Debug.Log(url);
        WWW www = configWww = new WWW(url);
        yield return www;
        while (!www.isDone)
        {
            yield return null;
        }
        // Any error, or an empty body, falls back to defaultConfig, so UpdateData always receives
        // some JSON text.
        string configStr = (string.IsNullOrEmpty(www.error) && !string.IsNullOrEmpty(www.text)) ? www.text : defaultConfig;
        www.Dispose();
        configWww = null;
        FileTools.WriteText2(configTxtPath, configStr, true);
        Debug.Log("configStr:" + configStr);
        UpdateData(configStr);
    }

    /// <summary>
    /// Appends the SDK channel as a query. For example, url "a.php" with channel "c1" gives
    /// "a.php?channel=c1".
    /// </summary>
    private string GetChannelNoticeUrl(string url)
    {

        string channel = SDK.Instance.channel;
        return string.Format("{0}?channel={1}", url, channel);
    }

    /// <summary>
    /// Expects a JSON array of objects with name, content and apk_vsn. VersionManager.curVersion
    /// must already be set, since only entries whose apk_vsn compares greater are kept.
    /// </summary>
    void UpdateData(string str)
    {     
        data.Clear();
        List<JsonNode> configList = new JsonNode(Json.Deserialize(str)).toList();
        for (int i = 0; i < configList.Count; i++)
        {
            NoticeInfo info = new NoticeInfo();
            info.name = (string)configList[i]["name"];
            info.content = (string)configList[i]["content"];
            info.apk_vsn = (string)configList[i]["apk_vsn"];

            GameVersion apkVsn = GameVersion.Create(info.apk_vsn);
            if (apkVsn > VersionManager.curVersion)
            {
                data.Add(info);
            }
        }
        UpdateView();
    }

    void UpdateView()
    {
        // Existing rows are reused. Only the difference is cloned or destroyed, so 3 notices with
        // 5 rows destroys the last 2.
        if (data.Count > list.Count)
        {
            int addCount = data.Count - list.Count;
            for (int i = 0; i < addCount; i++)
            {
                GameObject itemGo = GameObject.Instantiate<GameObject>(noticeItem);
                itemGo.transform.SetParent(noticeContent.transform);
                itemGo.SetActive(true);

                NoticeInfoItem item = new NoticeInfoItem();
                // The ElementList on the template must hold, in order: the button background, the
                // title, the content image and the content text.
                ElementList elements = itemGo.GetComponent<ElementList>();
                GameObject btnBg = elements.elementList[0] as GameObject;
                GameObject txtTitle = elements.elementList[1] as GameObject;
                GameObject imgContent = elements.elementList[2] as GameObject;
                GameObject txtContent = elements.elementList[3] as GameObject;

                item.itemGo = itemGo;
                item.layoutElement = itemGo.GetComponent<LayoutElement>();
                item.btnBg = btnBg.GetComponent<Button>();
                item.imgBg = btnBg.GetComponent<Image>();
                // item is declared inside the loop, so each row's button captures and selects its
                // own item.
                item.btnBg.onClick.AddListener(delegate () { SetSelectItem(item); });
                // 50 is the collapsed row height; SetSelectItem expands the chosen row to 188.
                item.layoutElement.preferredHeight = 50;
                item.txtTitle = txtTitle.GetComponent<Text>();
                item.txtContent = txtContent.GetComponent<Text>();
                item.imgContentRect = imgContent.transform as RectTransform;
                list.Add(item);
            }
        }
        else if (data.Count < list.Count)
        {
            int removeCount = list.Count - data.Count;
            for (int i = 0; i < removeCount; i++)
            {
                NoticeInfoItem item = list[list.Count - 1];
                list.RemoveAt(list.Count - 1);
                Destroy(item.itemGo);
            }
        }

        for (int i = 0; i < data.Count; i++)
        {
            list[i].txtTitle.text = data[i].name;
            list[i].txtContent.text = data[i].content;
        }

        // The first row is expanded after each refresh unless it is already the selected one.
        if (list.Count > 0)
        {
            SetSelectItem(list[0]);
        }
    }

    /// <summary>
    /// Works as an accordion: the previous selection collapses to 50 and the new one grows to 188.
    /// Turning off raycasts on its background stops it from taking further clicks until another row
    /// is chosen.
    /// </summary>
    void SetSelectItem(NoticeInfoItem noticeInfoItem)
    {
        if(_selectedItem == noticeInfoItem)
        {
            return;
        }
        if (_selectedItem != null)
        {
            _selectedItem.imgBg.raycastTarget = true;
            _selectedItem.layoutElement.preferredHeight = 50;
        }
        _selectedItem = noticeInfoItem;
        _selectedItem.imgBg.raycastTarget = false;
        _selectedItem.layoutElement.preferredHeight = 188;
    }

    public void SetTip(string tip)
    {
        txtSlider.text = tip;
    }

    private float m_tempAddNum;
    private float m_currentNum = 0;
    /// <summary>
    /// The slider jumps to value now; Update then adds diff gradually, but only while the state is
    /// Loading.
    /// </summary>
    public void SetProgressByDiff(float diff, float value)
    {
        m_tempAddNum = diff;
        m_currentNum = value;
        slider.value = value;
    }
    public void SetProgress(float value)
    {
        slider.value = value;
    }

    public void SetUpdateSize(int size)
    {
        // Converts bytes to megabytes, for example 5,242,880 gives 5.0.
        _updateSize = size / 1024f / 1024f;
    }

    public void SetUpdateWorkState(UpdateWorkState state)
    {
        // Every section is hidden first, so each case only has to enable what it shows; unlisted
        // states leave just the big background.
        imgBigBg.SetActive(true);
        splash.SetActive(false);
        msgBox.SetActive(false);
        loadingBox.SetActive(false);
        noticeView.SetActive(false);
        _state = state;
        switch (state)
        {
            case UpdateWorkState.WifiException://网络不可用
                msgBox.SetActive(true);
                btnComfirm.gameObject.SetActive(true);
                btnCancel.gameObject.SetActive(false);
                txtContent.text = "<color=red>当前网络不可用，请检查是否连接了可用的WIFI或移动网络</color>";
                break;
            case UpdateWorkState.Splash:
                imgBigBg.SetActive(false);
                splash.SetActive(true);
                break;
            case UpdateWorkState.Tips:
                loadingBox.SetActive(true);
                slider.gameObject.SetActive(false);
                txtSlider.gameObject.SetActive(true);
                break;
            case UpdateWorkState.UpdateResReady:
                // The notice list appears only when some notice passed the version filter.
                noticeView.SetActive(data.Count > 0);
                btnSure.gameObject.SetActive(false);
                msgBox.SetActive(true);
                btnComfirm.gameObject.SetActive(true);
                btnCancel.gameObject.SetActive(true);
                // The WiFi warning is added when the device is not on a local network, which
                // covers mobile data and no network, and the size exceeds 5 MB. For example, 12.34
                // MB on mobile data is shown as 12.3.
                if (Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork
                    && _updateSize > MinNoticeUpdateSize)
                {
                    txtContent.text = string.Format("<color=red>检测到您当前WIFI还未打开或连接，建议在WIFI环境下。</color><color=#2C2217>游戏需加载<color=red>{0}MB</color>的资源档，是否现在开始？</color>", _updateSize.ToString("0.0"));
                }
                else
                {
                    txtContent.text = string.Format("<color=#2C2217>游戏需加载<color=red>{0}MB</color>的资源档，是否现在开始？</color>", _updateSize.ToString("0.0"));
                }
                break;
            case UpdateWorkState.UpdateApkReady:
                msgBox.SetActive(true);
                btnComfirm.gameObject.SetActive(true);
                btnCancel.gameObject.SetActive(true);
                txtContent.text = "<color=#2C2217>升级apk，是否下载？</color>";
                break;
            case UpdateWorkState.UpdatingRes:
            case UpdateWorkState.UpdatingApk:
                loadingBox.SetActive(true);
                slider.gameObject.SetActive(true);
                txtSlider.gameObject.SetActive(true);
                break;
            case UpdateWorkState.Loading:
                loadingBox.SetActive(true);
                slider.gameObject.SetActive(true);
                txtSlider.gameObject.SetActive(true);
                break;
            case UpdateWorkState.Enter:
                // With no notices to read, OnClickBtn runs at once, so OnEnterGame must be
                // assigned before this state is set.
                noticeView.SetActive(data.Count > 0);
                if (data.Count > 0)
                {
                    btnSure.gameObject.SetActive(true);
                    txtSure.text = "进入游戏";
                }
                else
                {
                    OnClickBtn();
                }
                break;
            case UpdateWorkState.Normal:
                noticeView.SetActive(true);
                btnSure.gameObject.SetActive(true);
                txtSure.text = "关闭";
                break;
            case UpdateWorkState.Exception:
                noticeView.SetActive(true);
                btnSure.gameObject.SetActive(true);
                txtSure.text = "退出";
                loadingBox.SetActive(true);
                slider.gameObject.SetActive(false);
                txtSlider.gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// The callbacks are invoked without a null check, so each one must be assigned before its
    /// state can receive a press.
    /// </summary>
    void OnClickBtn()
    {
        switch (_state)
        {
            case UpdateWorkState.UpdateResReady:
                OnStartLoadRes();
                break;
            case UpdateWorkState.UpdateApkReady:
                OnStartLoadApk();
                break;
            case UpdateWorkState.Enter:
                OnEnterGame();
                // After entering, the button is hidden and a status line is shown in its place
                // while resources initialize.
                btnSure.gameObject.SetActive(false);
                txtSlider.gameObject.SetActive(true); 
                txtSlider.text = "资源初始化中。。。";
                break;
            case UpdateWorkState.Normal:
                Close();
                break;
            case UpdateWorkState.Exception:
                Application.Quit();
                break;
            case UpdateWorkState.WifiException:
                Application.Quit();
                break;
        }
    }

    /// <summary>
    /// Marks local analysis as done and passes control on through OnFinishSplash, which must be
    /// assigned.
    /// </summary>
    public void FinishAnalyzeLocalRes()
    {
        _isFinishAnalyzeLocalRes = true;
        Debug.Log("OnFinishSplash");
        OnFinishSplash();
    }
}

/// <summary>
/// Cached references into one cloned notice row, filled in by UpdateView.
/// </summary>
public class NoticeInfoItem
{
    public GameObject itemGo;
    public LayoutElement layoutElement;
    public Button btnBg;
    public Image imgBg;
    public Text txtTitle;
    public RectTransform imgContentRect;
    public Text txtContent;
}

/// <summary>
/// One parsed notice entry; apk_vsn is turned into a GameVersion and compared with the current
/// version.
/// </summary>
public class NoticeInfo
{
    public string name;
    public string content;
    public string apk_vsn;

    public NoticeInfo() { }

    public NoticeInfo(string name, string content, string apkVsn)
    {
        this.name = name;
        this.content = content;
        this.apk_vsn = apkVsn;
    }
}
