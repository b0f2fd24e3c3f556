/*
 * Long story wait that can be skipped with diamonds. show records when the wait began and how long
 * it lasts, displays the skip cost, counts the wait in config and, when there are more than
 * FREE_MAX say records, reports it with DELAY_BEGIN. Update polls for expiry and then either asks
 * the server to end the wait or advances locally. A paid skip goes through the pay dialogs and
 * DELAY_CLEAR. Each finishing path calls gotoNextJumpID, which runs the stored jump block, clears
 * the saved jump id and hides the item, and hiding also removes the network listeners.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using proto.StoryMsg;
using proto;
using Net;

public class WaitLongItem : MonoBehaviour 
{
    /// <summary>
    /// 延迟时间
    /// </summary>
    public UILabel m_text;
    /// <summary>
    /// 上次检查等待结束的时间
    /// </summary>
    double  m_realy_TimeStamp = 0;
    /// <summary>
    /// 延时客户端点击钻石跳题
    /// </summary>
    public UILabel m_castDiamond;

    /// <summary>
    /// Say-record counts above this value take the server path; at or below it the wait is handled
    /// only on the client.
    /// </summary>
    public int FREE_MAX = 1;

    /// <summary>
    /// Wait length in seconds, compared against differences of TimeUtil.GetSecond().
    /// </summary>
    float m_delayTime;
    /// <summary>
    /// Start of the wait on the TimeUtil.GetSecond() clock, as passed to show.
    /// </summary>
    double m_beginTimeStamp;
    string m_jumpID;

    /// <summary>
    /// Static, so the counter is shared by every instance. It starts at 10, and each show
    /// increments it before sending it as jumpIndex.
    /// </summary>
    public static int m_recordCount = 10;

	void Start () 
    {
	}

    void Update()
    {
        // m_realy_TimeStamp moves only once the wait has expired. After expiry, DELAY_END is
        // therefore resent at most every 5 s of real time until a reply or a local advance hides
        // the item.
        if (RealTime.time - m_realy_TimeStamp > 5)
        {
            if (TimeUtil.GetSecond() - m_beginTimeStamp > m_delayTime)
            {
                LogMgr.LogOutput("RealTime " + (RealTime.time - m_realy_TimeStamp) + "   TimeUtil " + (TimeUtil.GetSecond() - m_beginTimeStamp) + "    delayTime" + m_delayTime);

                m_realy_TimeStamp = RealTime.time;
                //【不是游客】登陆
                if (StoryShowMgr.Instance.m_sayItemRecord.Count > FREE_MAX)
                {
                    DelayEndReq req = new DelayEndReq();
                    req.accountID = AccountMgr.Instance.accountID;
                    req.delayTime = (int)m_delayTime;
                    req.beginTime = (int)m_beginTimeStamp;
                    req.jumpID = m_jumpID;
                    req.jumpIndex = m_recordCount;
                    CoreEntry.gNetService.send(proto.EnumDefines.Cmds.DELAY_END, req);
                }
                //【游客】登陆
                else
                {
                    gotoNextJumpID();
                }
            }
        }
    }

    void OnEnable()
    {
        CoreEntry.gNetService.AddListener(proto.EnumDefines.Cmds.DELAY_CLEAR, OnDelayClear);
        CoreEntry.gNetService.AddListener(proto.EnumDefines.Cmds.DELAY_END, OnDelayEnd);
        CoreEntry.gNetService.AddListener(proto.EnumDefines.Cmds.DELAY_BEGIN, OnDelayBegin);
    }

    void OnDisable()
    {
        CoreEntry.gNetService.RemoveListener(proto.EnumDefines.Cmds.DELAY_CLEAR, OnDelayClear);
        CoreEntry.gNetService.RemoveListener(proto.EnumDefines.Cmds.DELAY_END, OnDelayEnd);
        CoreEntry.gNetService.RemoveListener(proto.EnumDefines.Cmds.DELAY_BEGIN, OnDelayBegin);
    }

    void OnDelayEnd(int cmd, RENNOTIA.EventParameter param)
    {
        proto.StoryMsg.DelayEndRes res = ProtobufUtility.parse<proto.StoryMsg.DelayEndRes>(param);
        // Only a success advances. Any other result leaves the item showing, so Update sends again
        // after 5 s.
        if (res.result == (int)OneRetCode.EnumOpResult.OPC_OP_SUCCESS)
        {
            gotoNextJumpID();
        }
    }

    void OnDelayBegin(int cmd, RENNOTIA.EventParameter param)
    {
        proto.StoryMsg.DelayBeginRes res = ProtobufUtility.parse<proto.StoryMsg.DelayBeginRes>(param);
        if (res.result == (int)OneRetCode.EnumOpResult.OPC_OP_SUCCESS)
        {
            
        }
    }
    
    void OnDelayClear(int cmd,RENNOTIA.EventParameter param)
    {
        proto.StoryMsg.DelayClearRes res = ProtobufUtility.parse<proto.StoryMsg.DelayClearRes>(param);
        // A success for a different jumpID is ignored, but any failure shows the jumpFailed box
        // whatever the jumpID.
        if (res.result == (int)OneRetCode.EnumOpResult.OPC_OP_SUCCESS && res.jumpID == this.m_jumpID)
        {
            // The server's balance replaces the local one before the story advances.
            AccountMgr.Instance.diamond = res.diamond;

            gotoNextJumpID();
            RENNOTIA.Tips.show(Localization.Get("jumpSuccess"), "OnDelayClear", 3);
        }
        else if (res.result != (int)OneRetCode.EnumOpResult.OPC_OP_SUCCESS)
        {
            DialogMsgBox.Show(Localization.Get("jumpFailed"));
        }
    }

    public string jumpID
    {
        get 
        {
            return m_jumpID;
        }
        set
        {
            m_jumpID = value;
        }
    }

    public void show(string content,double delayTime,double delayTimestamp,string jumpID)
    {
        this.m_text.text = content;
        this.m_delayTime = (float)delayTime;
        this.m_beginTimeStamp = delayTimestamp;
        this.jumpID = jumpID;

        // The cost comes from the full wait length; see getCastDiamond.
        this.m_castDiamond.text = getCastDiamond((int)m_delayTime).ToString();
        this.gameObject.SetActive(true);

        // Increments the persisted longDelayCount by one and announces the change.
        int count = ConfigMgr.Instance.GetData<int>("longDelayCount", 0);
        ConfigMgr.Instance.setData("longDelayCount", count + 1);
        RENNOTIA.EventMgr.Instance.TriggerEvent(RENNOTIA.GameEvent.longDelayCount_CHANGE);


        m_recordCount += 1;
        //不是游客
        if (StoryShowMgr.Instance.m_sayItemRecord.Count > FREE_MAX)
        {
            DelayBeginReq req = new DelayBeginReq();
            req.accountID = AccountMgr.Instance.accountID;
            req.delayTime = (int)m_delayTime;
            req.beginTime = (int)m_beginTimeStamp;
            req.jumpID = jumpID;
            req.jumpIndex = m_recordCount;
            CoreEntry.gNetService.send(proto.EnumDefines.Cmds.DELAY_BEGIN, req);
        }

        //测试用快捷键
        RENNOTIA.EventParameter param = new RENNOTIA.EventParameter();
        // The item itself travels in p2 of TEST_OnDelay.
        param.p2 = this;
        RENNOTIA.EventMgr.Instance.TriggerEvent(RENNOTIA.GameEvent.TEST_OnDelay,param);
    }

    /// <summary>
    /// 6分钟=1钻石，至少1钻石
    /// </summary>
    /// <param name="leftSec"></param>
    /// <returns></returns>
    static int getCastDiamond(int leftSec)
    {
        // Integer division by 360 s, floored at 1. For example, 1000 s gives 2, and 300 s gives 0,
        // which is raised to 1.
        int diamond = leftSec / (6 * 60);
        diamond = Mathf.Max(diamond, 1);
        return diamond;
    }

    public void OnBtnVipSpeedUP()
    {
    }

   
    public void OnBtnJumpTime()
    {
        LogMgr.LogOutput("------------OnBtnJumpTime  ");
        // The cost is recomputed from m_delayTime, the whole wait rather than the time left. If
        // the balance is too low the pay dialog is offered; otherwise the confirm box shows the
        // cost already on the label.
        if (getCastDiamond((int)m_delayTime) > AccountMgr.Instance.diamond)
        {
            DialogMsgBox.Show(Localization.Get("dimondNotEnough"), OnPayButton);
        }
        else
        {
            DialogPayMsgBox.Show(m_castDiamond.text, OnMsgBoxButton);
        }
    }

    public void OnPayButton(int button)
    {
        if (button == (int)DIALOGMSG_RESULT.CONFIRM)
        {
            //支付界面
            DialogPay.Show();
        }
    }

    public void OnMsgBoxButton(int button)
    {
        // Only a confirm sends DELAY_CLEAR, and the skip completes in OnDelayClear.
        if (button == (int)DIALOGMSG_RESULT.CONFIRM)
        {
            //客户发跳过剧情
            DelayClearReq req = new DelayClearReq();
            req.accountID = AccountMgr.Instance.accountID;
            req.delayTime = (int)m_delayTime;
            req.beginTime = (int)m_beginTimeStamp;
            req.jumpID = jumpID;

            CoreEntry.gNetService.send(proto.EnumDefines.Cmds.DELAY_CLEAR, req);
        }
    }

    public void gotoNextJumpID()
    {
        // The block runs first, then the saved jump id is cleared and flushed, and deactivation
        // comes last.
        StoryShowMgr.Instance.RunBlock(m_jumpID);
        //清理坑
        ConfigMgr.Instance.setData("delayJump_jumpID", string.Empty);
        ConfigMgr.Instance.Flush();
        this.gameObject.SetActive(false);
    }

    //看门狗
    //延时运行
    public IEnumerator delayRunOver(float delayTime = -1)
    {
        // With a positive delay it just waits and runs the block, leaving the saved jump id in
        // place. Otherwise it polls every 0.1 s until the wait has elapsed, then runs the block
        // and clears the saved id, but it never hides the item.
        if (delayTime > 0)
        {
            yield return new WaitForSeconds(delayTime);
            StoryShowMgr.Instance.RunBlock(m_jumpID);
            yield break;
        }
        float waitTime = 0.1f;
        while (TimeUtil.GetSecond() - m_beginTimeStamp <= m_delayTime)
        {
            yield return new WaitForSeconds(waitTime);
        }

        StoryShowMgr.Instance.RunBlock(m_jumpID);
        //清理坑
        ConfigMgr.Instance.setData("delayJump_jumpID", string.Empty);
        ConfigMgr.Instance.Flush();
    }


}
