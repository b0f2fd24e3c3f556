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
        EventMgr.instance.AddListener(GameEvent.longDelayCount_CHANGE, on_longDelayCount_CHANGE);
        CoreEntry.gGameMgr.PlayBGSound("sound/bg/bg1");
		RefreshPayButton();
    }

    void OnDisable()
    {
        EventMgr.instance.RemoveListener(GameEvent.longDelayCount_CHANGE, on_longDelayCount_CHANGE);
        Invoke("DelayInit", 1f);
		
    }

    void DelayInit()
    {
        gameObject_saleitem.SetActive(hasActiveSale());
    }

    static bool hasActiveSale()
    { 
        bool _re = false;
        string lastACP = ConfigMgr.instance.GetData("ActiveSale", string.Empty);
        if (lastACP.Length == 0)
        {
            return false;
        }
        if (lastACP == AccountMgr.instance.nowAct)
        {
            int lastTime = ConfigMgr.instance.GetData("lastActiveSaleTime", 0);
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
        int value = ConfigMgr.instance.GetData("longDelayCount", 0);
        if (value > 0 || LogMgr.b_isShowDebug)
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
        StoryShowMgr.instance.StartGame();
    }

    public void onBtnOption()
    {
        MainPanelMgr.instance.ShowDialog("DialogOption");
    }


    public void onBtnPay()
    {
        MainPanelMgr.instance.ShowDialog("DialogPay");
        if (hasActiveSale())
        {
            ConfigMgr.instance.setData("lastActiveSaleTime", TimeUtil.GetSecond());
        }
    }

}
