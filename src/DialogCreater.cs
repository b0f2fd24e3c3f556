/*
 * A dialog that is opened and closed by name through MainPanelMgr; its OK and Cancel buttons only
 * write log lines.
 */
using UnityEngine;

public class DialogCreater : PanelBase 
{
    public UILabel m_version;
	void Start () 
    {
	
	}

    void OnEnable()
    {
        // Initialisation is delayed 0.1 s after each enable; delayInit currently does nothing.
        Invoke("delayInit", 0.1f);
    }

    void delayInit()
    {
    }

    void OnDisable()
    {

    }

    public static void Show()
    {
        // Show and onClose both pass the name "DialogCreater", so renaming the dialog means
        // changing both calls.
        MainPanelMgr.Instance.ShowDialog("DialogCreater", true, 0);
    }

    #region 按钮响应
    public void onClose()
    {
        MainPanelMgr.Instance.HideDialog("DialogCreater", true);
    }

    public void onBtnOk()
    {
        LogMgr.LogOutput("-------onBtnOk");
    }

    public void onBtnCancel()
    {
        LogMgr.LogOutput("------- onBtnCancel");
    }
    #endregion

}
