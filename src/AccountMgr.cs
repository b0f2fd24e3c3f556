/// <summary>
/// 账号管理器: the player's account id and the account data the server sent.
/// </summary>
public class AccountMgr
{
    static AccountMgr m_instance;

    public static AccountMgr Instance
    {
        get
        {
            if (m_instance == null)
                m_instance = new AccountMgr();
            return m_instance;
        }
    }

    /// <summary>
    /// The id saved in the config; empty until the server registers one.
    /// </summary>
    public string accountID;

    /// <summary>
    /// The id the server sent its data for; 0 until then.
    /// </summary>
    public long loginAccountID;

    public int diamond;

    /// <summary>
    /// The server's active sale; PanelStory compares it with the last one shown.
    /// </summary>
    public string nowAct = string.Empty;

    public string accountName
    {
        get { return accountID; }
    }

    public void setAccountData(proto.AccountMsg.AccountDataRes res)
    {
        accountID = res.accountID;
        long.TryParse(res.accountID, out loginAccountID);
        diamond = res.diamonds;
        nowAct = res.activeSale;
    }
}
