/*
 * Confirmation box that asks whether to spend a given number of diamonds to skip a wait. It shows
 * the current balance 0.1 s after opening and reports the choice through a MessageBoxCallback.
 */
using UnityEngine;

public class DialogPayMsgBox : PanelBase 
{
    public UILabel payValue;
    /// <summary>
    /// 钻石
    /// </summary>
    public UILabel diamond;
    public MessageBoxCallback callback;
	void Start () 
    {
	}

    void OnEnable()
    {
        Invoke("delayInit", 0.1f);
    }

    void delayInit()
    {
        diamond.text = string.Format("{0}", AccountMgr.Instance.diamond);
    }

    void OnDisable()
    {

    }

    public static void Show(string msg,MessageBoxCallback callback=null)
    {
        DialogPayMsgBox dialog = MainPanelMgr.Instance.ShowDialog("DialogPayMsgBox", true, 0) as DialogPayMsgBox;
        // msg is inserted as the diamond count in the question text.
        dialog.payValue.text = string.Format("是否消耗 {0}颗钻石 跳过等待吗?", msg);
        dialog.callback = callback;
    }


    #region 按钮响应
    public void onClose()
    {
        // Closing hides the box without calling the callback.
        MainPanelMgr.Instance.HideDialog("DialogPayMsgBox", true);
    }

    public void onBtnOk()
    {
        LogMgr.LogOutput("-------onBtnOk");

        // The callback runs before the dialog is hidden, the same order as cancel.
        if (callback != null)
            callback((int)DIALOGMSG_RESULT.CONFIRM);

        MainPanelMgr.Instance.HideDialog("DialogPayMsgBox", true);
    }

    public void onBtnCancel()
    {
        LogMgr.LogOutput("------- onBtnCancel");
        if (callback != null)
            callback((int)DIALOGMSG_RESULT.CANCEL);

        MainPanelMgr.Instance.HideDialog("DialogPayMsgBox",true);
    }
    #endregion

}
