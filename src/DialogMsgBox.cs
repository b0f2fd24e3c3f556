/*
 * Generic confirm/cancel message box opened by name through MainPanelMgr. Show fills in the text
 * and stores a callback that later receives a DIALOGMSG_RESULT value as an int.
 */
using UnityEngine;

public class DialogMsgBox : PanelBase 
{
    public MessageBoxCallback callback;
    public UILabel content;
	void Start () 
    {
	}

    void OnEnable()
    {
        Invoke("delayInit", 0.1f);
    }

    void delayInit()
    {
        
    }

    void OnDisable()
    {

    }
    
    public static void Show(string msg,MessageBoxCallback callback=null)
    {
        DialogMsgBox dialog = MainPanelMgr.Instance.ShowDialog("DialogMsgBox", true, 0) as DialogMsgBox;
        dialog.content.text = msg;
        dialog.callback = callback;
    }


    #region 按钮响应
    /// <summary>
    /// Closing counts as a cancel, so the callback receives CANCEL.
    /// </summary>
    public void onClose()
    {
        onBtnCancel();
    }

    public void onBtnOk()
    {
        LogMgr.LogOutput("-------onBtnOk");
        // On OK the dialog is hidden before the callback runs, while cancel runs the callback
        // first and then hides.
        MainPanelMgr.Instance.HideDialog("DialogMsgBox", true);

        if (callback != null)
            callback((int)DIALOGMSG_RESULT.CONFIRM);
    }

    public void onBtnCancel()
    {
        if (callback != null)
            callback((int)DIALOGMSG_RESULT.CANCEL);
        LogMgr.LogOutput("------- onBtnCancel");
        MainPanelMgr.Instance.HideDialog("DialogMsgBox",true);
    }
    #endregion

}
