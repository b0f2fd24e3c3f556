/*
 * Watches for the game clock running at the wrong speed by comparing server timestamps, the device
 * clock from TimeUtil, and RealTime. Start registers the server-time reply handler and begins a
 * loop that runs every 20 seconds. Each pass requests the server time and compares the two local
 * clocks. When either comparison drifts past 20 seconds, a warning is scheduled a random 2 to 9
 * seconds later and the drift is reported to the server. lastTime_Check is shared by both checks
 * to space out repeated warnings.
 */
using UnityEngine;
using System.Collections;
using System;


using proto;
using proto.EnumDefines;
using Net;
using com.message;



public class ServerTimeCheck : MonoBehaviour
{
    /// <summary>
    /// Sync point: server time and device time in milliseconds, plus RealTime seconds, all captured
    /// together when a reply sets the baseline.
    /// </summary>
    long lastServerTime_ts;
    long last_UTCDateTime;
    double realsec_check;
    /// <summary>
    /// Second at which a warning was last scheduled; both checks read and write it.
    /// </summary>
    int lastTime_Check;

    /// <summary>
    /// Captured once in Start as the baseline for the client-side clock comparison.
    /// </summary>
    float first_Start_realTime;
    int first_start_Time_cd;

    void Start()
    {
    
        // Registered before the loop starts, so the first reply, sent after 20 seconds, is already
        // handled.
        CoreEntry.gNetService.AddListener(Cmds.Net_ServerTime, OnServerTime);
        StartCoroutine(checkUpdate());
        first_Start_realTime = RealTime.time;
        first_start_Time_cd = TimeUtil.GetSecond();
    }

    IEnumerator checkUpdate()
    {
        while (true)
        {
            yield return new WaitForSeconds(20);

            proto.AccountMsg.ServerTimeReq req = new proto.AccountMsg.ServerTimeReq();
            req.ReqTime = TimeUtil.GetSecondMill();
            req.accountID = AccountMgr.Instance.accountID;
            CoreEntry.gNetService.send(Cmds.Net_ServerTime, req);

            checkClientTimeChift();


        }

    }
    void OnServerTime(int netId, RENNOTIA.EventParameter evt)
    {

        proto.AccountMsg.ServerTimeResult rec = ProtobufUtility.parse<proto.AccountMsg.ServerTimeResult>(evt);

        // Drift can only be measured against an earlier sync point, so the reply that sets the
        // baseline is not checked.
        if (lastServerTime_ts == 0 || rec.serverTime - lastServerTime_ts > 30 * 60 * 1000L)
        {
            //初始化 或者 超过是时间 30 分钟，重新 设置 同步点
            last_UTCDateTime = TimeUtil.GetSecondMill();
            lastServerTime_ts = rec.serverTime;
            realsec_check = RealTime.time;
            return;

        }

        // Elapsed milliseconds since the sync point by the server and by the device. For example,
        // server 60000 and device 85000 give dif -25000, past the 20000 limit.
        long serverTime = rec.serverTime - lastServerTime_ts;
        long utcTime = TimeUtil.GetSecondMill() - last_UTCDateTime;


        double RealSec = RealTime.time - realsec_check;
        long dif = serverTime - utcTime;
        double dif_time = serverTime * 0.001d - RealSec;



        LogMgr.LogOutput(string.Format("OnServerTime: u {0:#.##}    s {1}  {2}", utcTime, serverTime, dif));

        // 2 确认 服务器时间是否异常
        if (System.Math.Abs(dif) > 10000 * 2)
        {
            if (TimeUtil.GetSecond() - lastTime_Check < 10)
            {
                //时间太短不提示 防止连续 提示
                return;
            }

            // Both checks write this stamp. A server warning therefore holds off client warnings
            // for 50 seconds, and a client warning holds off server warnings for 10.
            lastTime_Check = TimeUtil.GetSecond();
            // Invoke calls the method by name after a whole-number delay of 2 to 9 seconds, since
            // the int Range excludes its maximum.
            Invoke("showChiftMsgServerTime", UnityEngine.Random.Range(2, 10));


        }
    }

    void showChiftMsgServerTime()
    {


        DialogMsgBox.Show(Localization.Get("warnningTimeSpeed"));
        ReportChift();
    }

    void showChiftMsgClientTime()
    {
        if (LogMgr.IsDebugMode)
        {
            // 通行证模式下  手机当前显示时间加快报错
            DialogMsgBox.Show("c " + Localization.Get("warnningTimeSpeed"));
        }

        // The report is always sent; only the dialog depends on debug mode.
        ReportChift();
    }
    void ReportChift()
    {
        proto.AccountMsg.ReportChiftReq req = new proto.AccountMsg.ReportChiftReq();
        req.accountID = AccountMgr.Instance.accountID;
        CoreEntry.gNetService.send(Cmds.REPORT_TimeSpeed_Chift, req);
    }

    void checkClientTimeChift()
    {
        // 1 确认 随游戏开始的时间 cd	
        int check = (int)(RealTime.time - first_Start_realTime) - (TimeUtil.GetSecond() - first_start_Time_cd);
        // check is real seconds elapsed minus device-clock seconds elapsed since Start. For
        // example, 100 against 125 gives -25, past the limit of 20.
        if (System.Math.Abs(check) > 2 * 10)
        {
            if (TimeUtil.GetSecond() - lastTime_Check < 50)
            {
                return;
            }
            lastTime_Check = TimeUtil.GetSecond();
            Invoke("showChiftMsgClientTime", UnityEngine.Random.Range(2, 10));

        }
    }
    void Update()
    {



    }
}
