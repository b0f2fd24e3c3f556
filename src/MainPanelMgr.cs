/*
 * Keeps one scene-wide panel manager for the main UI. Instance finds or creates the component, and
 * Awake keeps only the first copy. Start attaches the MutexDialogMgr that mutex_dialog_mgr
 * exposes. Init registers the prefab panels and then shows either the name passed to gotoPanel or
 * the loading panel.
 */
using UnityEngine;

public class MainPanelMgr : PanelManager{

    public MutexDialogMgr mutex_dialog_mgr { get { return _mutex_dialog_mgr; } }

    /// <summary>
    /// Null until Start runs, so callers that read it earlier get null.
    /// </summary>
    private MutexDialogMgr _mutex_dialog_mgr;

    protected MainPanelMgr() { }

    private static MainPanelMgr _instance;
    /// <summary>
    /// Static, so it outlives scene reloads; showFirstPanel uses it once and then clears it.
    /// </summary>
    private static string gotoPanelName=null;

    public static MainPanelMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                // Searches loaded objects first; a new GameObject carrying this component is
                // created, with an error logged, only when none exists.
                _instance = FindObjectOfType(typeof(MainPanelMgr)) as MainPanelMgr;
                if (_instance == null)
                {
                    LogMgr.LogError("Create Instance : " + typeof(MainPanelMgr).ToString());
                    _instance = new GameObject(typeof(MainPanelMgr).ToString()).AddComponent<MainPanelMgr>();
                }
            }
            return _instance;
        }
    }

    public static void gotoPanel(string name)
    {
        gotoPanelName = name;
    }

    virtual public void Awake()
    {
        if (_instance == null) {
            _instance = this;
        }
        else {
            // A second copy destroys its whole GameObject, leaving the first instance in place.
            GameObject.Destroy(this.gameObject);
        }
    }

    void Start()
    {
        _mutex_dialog_mgr = gameObject.AddComponent<MutexDialogMgr>();

    }
   

    virtual public void OnApplicationQuit()
    {
        // Clearing here means OnDestroy during shutdown finds _instance != this and skips its
        // error log.
        _instance = null;
    }

    virtual protected void OnDestroy()
    {
        if (_instance == this) {
            LogMgr.LogError("[SingletonMonoBehaviour] destory singleton. type=" + typeof(MainPanelMgr).ToString());
            _instance = null;
        }
    }


    public override void Init()
    {

        Release();

        base.Init();

        // Each prefab resource path is registered under the short name that is later passed to
        // ShowPanel, such as PanelLoading below.
        RegPanel("UI/Prefabs/WaitDialog/WaitDialog", "WaitDialog");
        RegPanel("UI/Prefabs/PanelLoading/PanelLoading", "PanelLoading");
        RegPanel("UI/Prefabs/story/PanelStory", "PanelStory");
        RegPanel("UI/Prefabs/story/DialogOption", "DialogOption");
        RegPanel("UI/Prefabs/story/DialogPay", "DialogPay");
        RegPanel("UI/Prefabs/story/DialogMsgBox", "DialogMsgBox");
        RegPanel("UI/Prefabs/story/DialogCreater", "DialogCreater");
        RegPanel("UI/Prefabs/story/DialogPayMsgBox", "DialogPayMsgBox");
        RegPanel("UI/Prefabs/story/Tips", "Tips");
        RegPanel("UI/Prefabs/story/DialogUpdate", "DialogUpdate");

        showFirstPanel();
    }

    private void showFirstPanel()
    {
        if (gotoPanelName != null)
        {
            ShowPanel(gotoPanelName, true);
            gotoPanelName = null;
        }
        else
        {
            ShowPanel("PanelLoading", true);
        }
    }

}
