/*
 * Runs the story screen: it starts the story a second after Start, plays the background music, and
 * shows the pay button when longDelayCount is positive or in debug mode. The sale marker is
 * refreshed a second after the panel is disabled.
 */
using UnityEngine;
using RENNOTIA;

public class PanelStory : PanelBase
{
    public GameObject gameObject_saleitem;
    public GameObject gameObject_topitem;
    public GameObject gameObject_redPoint;
	public GameObject gameObject_paybtn;

    void Start()
    {
        Invoke("delayStartGame", 1f);

    }

    void OnEnable()
    {
        EventMgr.Instance.AddListener(GameEvent.longDelayCount_CHANGE, on_longDelayCount_CHANGE);
        CoreEntry.gSoundMgr.PlayBGSound("sound/bg/bg1");
		RefreshPayButton();
    }

    void OnDisable()
    {
        EventMgr.Instance.RemoveListener(GameEvent.longDelayCount_CHANGE, on_longDelayCount_CHANGE);
        Invoke("DelayInit", 1f);
		
    }

    void DelayInit()
    {
        gameObject_saleitem.SetActive(hasActiveSale());
    }

    /// <summary>
    /// A sale shows when the stored ActiveSale differs from the current account, or matches it and
    /// more than 86400 s have passed since lastActiveSaleTime; e.g. 1000 then 87401 gives 86401, so
    /// true. An empty value means no sale.
    /// </summary>
    static bool hasActiveSale()
    { 
        bool _re = false;
        string lastACP = ConfigMgr.Instance.GetData("ActiveSale", string.Empty);
        if (lastACP.Length == 0)
        {
            return false;
        }
        if (lastACP == AccountMgr.Instance.nowAct)
        {
            int lastTime = ConfigMgr.Instance.GetData("lastActiveSaleTime", 0);
            if (TimeUtil.GetSecond() - lastTime > 60 * 60 * 24)
            {
                _re = true;
            }
            else
            {
                _re = false;
            }
        }
        else
        {
            _re = true;
        }
        return _re;
    }

    void on_longDelayCount_CHANGE(GameEvent _type, EventParameter parameter)
    {
        RefreshPayButton();
    }

    private void RefreshPayButton()
    {
        int value = ConfigMgr.Instance.GetData("longDelayCount", 0);
        if (value > 0 || LogMgr.IsDebugMode)
        {
            gameObject_paybtn.SetActive(true); 
        }
        else
        {
            gameObject_paybtn.SetActive(false); 
        }
    }

    void delayStartGame()
    {
        StoryShowMgr.Instance.StartGame();
    }

    public void onBtnOption()
    {
        MainPanelMgr.Instance.ShowDialog("DialogOption");
    }


    public void onBtnPay()
    {
        MainPanelMgr.Instance.ShowDialog("DialogPay");
        if (hasActiveSale())
        {
            // Recording the time hides the sale for the next 24 hours for this account.
            ConfigMgr.Instance.setData("lastActiveSaleTime", TimeUtil.GetSecond());
        }
    }

}
