/*
 * Diamond purchase dialog that shows the balance and account name and passes purchases to native
 * code through CallSystem. While enabled, it listens for ACCOUNT_PAY_DIAMOND results and updates
 * the balance with a counting tween. The test button grid is visible only in debug mode.
 */
using UnityEngine;
using proto;
using proto.AccountMsg;
using Net;
using RENNOTIA;

public class DialogPay : PanelBase 
{
    public UILabel label_diamond;
    public UILabel m_accountID;
    public GameObject m_testBtnGrid;

    /// <summary>
    /// Time.time of the last accepted pay click, used by the 3-second click throttle in onBtnPay.
    /// </summary>
    float lastPayTimestamp = 0;


	void Start () 
    {
        m_accountID.text = AccountMgr.Instance.accountName;
	}

    void OnEnable()
    {
        label_diamond.text = AccountMgr.Instance.diamond.ToString();
        CoreEntry.gNetService.AddListener(proto.EnumDefines.Cmds.ACCOUNT_PAY_DIAMOND, OnPayResult);
        m_testBtnGrid.SetActive(LogMgr.IsDebugMode);
    }

    void OnDisable()
    {
        // Pairs with the AddListener in OnEnable, so a hidden dialog stops handling pay results.
        CoreEntry.gNetService.RemoveListener(proto.EnumDefines.Cmds.ACCOUNT_PAY_DIAMOND, OnPayResult);
    }

    public static void Show()
    {
        MainPanelMgr.Instance.ShowDialog("DialogPay", true, 0);
    }

    /// <summary>
    /// 充值反馈消息
    /// </summary>
    void OnPayResult(int cmd, RENNOTIA.EventParameter param)
    {
        LogMgr.LogOutput("充值反馈消息");
        AccountPayRes pb = ProtobufUtility.parse<AccountPayRes>(param);
        if (pb.result == (int)OneRetCode.EnumOpResult.OPC_OP_SUCCESS)
        {
            AccountMgr.Instance.diamond = pb.diamonds;
            // Counts up from the old balance to the new one. For example, a new total of 150 after
            // adding 100 tweens from 50 to 150.
            TweenNumberChange.Begin(label_diamond.gameObject, 1.0f, AccountMgr.Instance.diamond-pb.addDiamonds, AccountMgr.Instance.diamond);
            LogMgr.LogOutput("加速成功 钻石:" + AccountMgr.Instance.diamond);
        }
        else
        {
            LogMgr.LogOutput("加速失败 钻石不足:" + AccountMgr.Instance.diamond);
        }
    }

    #region 按钮响应
    public void onBtnPay()
    {
        //鉴于支付回调是通过嵌入在iOS和Android一端代码，这里采用js交互的方式处理
        //然后在iOS或者Android端跳转到相应的列表选择界面，
        //选择完成后将按钮信息传回js，然后再转到底层代码去

        if (Time.time - lastPayTimestamp < 3.0f)
        {
            LogMgr.LogError("点击支付太快! ");
            Tips.show("点击支付太快! 请稍等", "onBtnPay", 3);
            return;
        }

        // Requires a non-empty account id. When this check or the throttle fails, lastPayTimestamp
        // is left unchanged.
        if (AccountMgr.Instance.accountID == null || AccountMgr.Instance.accountID.Length == 0)
        {
            LogMgr.LogError("  不合法! " + AccountMgr.Instance.accountID);
            return;
        }

        lastPayTimestamp = Time.time;


        // The pressed button's tag sets the amount: tag 6 requests 60 diamonds, labelled "60钻币",
        // with "6" as the last argument. Tags of 9999 or more send the fixed test arguments
        // instead.
        int buttonTag = UIButton.current.m_tagID;
        if (buttonTag < 9999)
        {
            int diamond = buttonTag * 10;
            CallSystem.CallFunction("payMoney", AccountMgr.Instance.accountID, diamond.ToString(),diamond.ToString()+"钻币",buttonTag.ToString());
        }
        else
        {
            //测试 1钻币
            CallSystem.CallFunction("payMoney", AccountMgr.Instance.accountID, "1", "1钻币","0.1");
        }
    }

    public void onClose()
    {
        MainPanelMgr.Instance.HideDialog("DialogPay", true);
    }

    public void onSoundEffect()
    {
    }

    public void onSoundBG()
    {
    }

    public void onNoticeSetting()
    {
    }
    #endregion
}
