/*
 * Runs the client's account handshake over CoreEntry.gNetService. Start registers protocol
 * listeners and connection callbacks, then connects to the configured server. A successful connect
 * schedules delayLogin one second later. delayLogin sends a register request when no account ID is
 * stored and a login request otherwise. A successful login requests account data, which goes to
 * AccountMgr, and a register reply stores the new ID in ConfigMgr and AccountMgr. A login rejected
 * for an unknown account clears the stored ID and registers again.
 */
using System;
using UnityEngine;
using Net;


/// <summary>
/// 连接管理器
/// </summary>
public class ConnectMgr : MonoBehaviour
{
    /// <summary>
    /// Neither field is read or written.
    /// </summary>
    private int m_push_connectPeriod = 0;

    private int m_connected_errorCode = 0;

    /// <summary>
    /// Default address, replaced in Start by the ServerIP and ServerPort settings when they exist;
    /// connect() reuses whatever Start left in these fields.
    /// </summary>
    private string ServerIP = "203.0.113.10";

    private int ServerPort = 18080;
    
    /// <summary>
    /// Called the first time before Update
    /// </summary>
    void Start()
    {
        
        // The cast leaves accountID null when the setting is absent, and delayLogin treats null
        // and empty alike as no account.
        string accountID = (string)ConfigMgr.Instance.GetData("accountID");
        AccountMgr.Instance.accountID = accountID;

        CoreEntry.gNetService.ThreadLog("----------------------init-------------------------------");

        
        //消息派发必须绑定协议
        CoreEntry.gNetService.AddListener(proto.EnumDefines.Cmds.ACCOUNT_LOGIN, OnLoginRes); //监听特定的协议
        CoreEntry.gNetService.AddListener(proto.EnumDefines.Cmds.ACCOUNT_REGISTER, OnRegisterRes); //监听特定的协议
        CoreEntry.gNetService.AddListener(proto.EnumDefines.Cmds.ACCOUNT_REQ_DATA, OnAccountData);//监听特定的协议
        CoreEntry.gNetService.AddListener(proto.EnumDefines.Cmds.SOCKET_ERROR_send_Failed, OnSendFailed);//监听特定的协议
        



        
        CoreEntry.gNetService.bindConnect(Connected);
        CoreEntry.gNetService.bindConnectClose(ConnectClose);
        CoreEntry.gNetService.bindConnectError(ConnectError);

        // The settings' address when set; the constants above are the fallback.
        ServerIP = ConfigMgr.Instance.GetData<string>("ServerIP", ServerIP);
        ServerPort = ConfigMgr.Instance.GetData<int>("ServerPort", ServerPort);
        CoreEntry.gNetService.connect(ServerIP, ServerPort);
        
    }


    void OnSendFailed(int index, RENNOTIA.EventParameter evt)
    {
        // The failed message arrives as a RootMessage envelope; only its cmdId is logged and
        // nothing is resent.
        proto.RootMsg.RootMessage msg = ProtobufUtility.parse<proto.RootMsg.RootMessage>(evt);
        LogMgr.LogOutput("消息发送失败:"+msg.cmdId);

    }

    void OnLoginRes(int index, RENNOTIA.EventParameter evt)
    {
        proto.AccountMsg.AccountLoginRes res = ProtobufUtility.parse<proto.AccountMsg.AccountLoginRes>(evt);

        // Any result but success is a failure. Only haveNoAccount starts a new registration, and
        // every other failure just returns.
        if (res.result != (int)OneRetCode.EnumOpResult.OPC_OP_SUCCESS)//登录失败
        {
             
            if(res.result == (int)proto.EnumDefines.ErrorCode.haveNoAccount)  //无此账号
            {
                ConfigMgr.Instance.setData("accountID",string.Empty);
                AccountMgr.Instance.accountID= string.Empty;

                // A fresh client code replaces the stored one, so this register request does not
                // reuse the code that the rejected login sent.
                string clientRandCode = Guid.NewGuid().ToString("N");
                ConfigMgr.Instance.setData("clientRandCode", clientRandCode);

                proto.AccountMsg.AccountRegisterReq req = new proto.AccountMsg.AccountRegisterReq();
                req.clientRandCode = clientRandCode;
                CoreEntry.gNetService.send(proto.EnumDefines.Cmds.ACCOUNT_REGISTER, req);
            }

            return;
        }


        LogMgr.LogOutput(res.accountID.ToString()+"  packID:"+evt.wp.packID);

       // Account data is requested only after a successful login, and OnAccountData handles the
       // reply.
       CoreEntry.gNetService.send(proto.EnumDefines.Cmds.ACCOUNT_REQ_DATA, null);

    }

    void OnRegisterRes(int index, RENNOTIA.EventParameter evt)
    {
        


        proto.AccountMsg.AccountRegisterRes res = ProtobufUtility.parse<proto.AccountMsg.AccountRegisterRes>(evt);
        if (res.result != (int)OneRetCode.EnumOpResult.OPC_OP_SUCCESS)  //账号注册失败
        {

            return;
        }


      

        LogMgr.LogOutput(res.accountID.ToString()+ "  accountID:"+res.accountID);

        // The ID is written and flushed, so on the next launch Start and delayLogin read it and
        // send a login instead of registering again.
        ConfigMgr.Instance.setData("accountID", res.accountID);
        ConfigMgr.Instance.Flush();
        AccountMgr.Instance.accountID = res.accountID;


    }



    void OnAccountData(int index, RENNOTIA.EventParameter evt)
    {
        proto.AccountMsg.AccountDataRes res = ProtobufUtility.parse<proto.AccountMsg.AccountDataRes>(evt);

        if(res.result != (int)OneRetCode.EnumOpResult.OPC_OP_SUCCESS)
        {

            return;
        }

        LogMgr.LogOutput(res.accountID.ToString() + "OnAccountData  Diamonds:" + res.diamonds);
       
        
        AccountMgr.Instance.setAccountData(res);

       

    }


    /// <summary>
    /// 开始连接服务器
    /// </summary>
    void connect()
    {
        
        // Clears any other pending Invoke of connect, so this call does not leave a second attempt
        // scheduled.
        CancelInvoke("connect");

        
        CoreEntry.gNetService.connect(ServerIP, ServerPort);
        CoreEntry.gNetService.bindConnect(Connected);
        CoreEntry.gNetService.bindConnectClose(ConnectClose);
        CoreEntry.gNetService.bindConnectError(ConnectError);
    }

    void repeat()
    {
    }

    public void Connected(bool result, System.Net.IPEndPoint ip)
    {

        LogMgr.LogOutput("连接:"+result);
        // On failure a tip appears only when the longDelayCount setting is above zero; with the
        // default of 0 the failure is only logged. No retry is scheduled here.
        if (!result)
        {

            int longDelayCount = ConfigMgr.Instance.GetData<int>("longDelayCount", 0);
            if (longDelayCount > 0)
                RENNOTIA.Tips.show("网络连接失败!", "Connected", 2f);

            return;
        }


        // Cancelling first means two successful connects within one second queue only one
        // delayLogin.
        CancelInvoke("delayLogin");
        Invoke("delayLogin",1f);
    }



    private void delayLogin()
    {

        string accountID = (string)ConfigMgr.Instance.GetData("accountID");


        // The client code is created once, stored, and sent with every register and login request;
        // OnLoginRes may replace it.
        string clientRandCode = (string)ConfigMgr.Instance.GetData("clientRandCode");
        if(clientRandCode == null)
        {
             clientRandCode = Guid.NewGuid().ToString("N");
            ConfigMgr.Instance.setData("clientRandCode", clientRandCode);
        }


        // There are three outcomes: a null or empty ID sends a register request, and a stored ID
        // with AccountMgr.loginAccountID at or below zero sends a login. A stored ID with
        // loginAccountID above zero sends nothing.
        if (accountID == null || accountID.Length == 0 ) //账号为空
        {
            //请求注册账号
            proto.AccountMsg.AccountRegisterReq req = new proto.AccountMsg.AccountRegisterReq();
            req.clientRandCode = clientRandCode;
            CoreEntry.gNetService.send(proto.EnumDefines.Cmds.ACCOUNT_REGISTER, req);
        }
        else
        if(AccountMgr.Instance.loginAccountID <= 0L ) //没有AccountID 重连属于断线，此时请求登录
        {
            proto.AccountMsg.AccountLoginReq req = new proto.AccountMsg.AccountLoginReq();
            req.accountID = accountID;
            req.clientRandCode = clientRandCode;
            CoreEntry.gNetService.send(proto.EnumDefines.Cmds.ACCOUNT_LOGIN, req);
        }
       
    }

    

    /// <summary>
    /// 连接关闭
    /// </summary>
    public void ConnectClose()
    {
        LogMgr.LogError("连接关闭");
    }

    /// <summary>
    /// 连接出错
    /// </summary>
    /// <param name="errorCode">Error code.</param>
    public void ConnectError(int errorCode)
    {
        LogMgr.LogError("连接出错"+errorCode);
        int longDelayCount = ConfigMgr.Instance.GetData<int>("longDelayCount", 0);
        if (longDelayCount > 0)
            RENNOTIA.Tips.show("网络连接出错 !errorCode:" + errorCode, "ConnectError", 2f);



        // Pending sends are dropped through ClearSends one second after the error, not at once.
        Invoke("ClearSends", 1f);
    }

    void ClearSends()
    {
        CoreEntry.gNetService.ClearSends();
    }

}
