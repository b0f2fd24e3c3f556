/*
 * Settings dialog that mirrors the sound manager's music and effect flags in two toggles and
 * offers reset, credits and close actions. The toggles are refreshed from the manager 0.1 s after
 * each enable.
 */
using UnityEngine;

public class DialogOption : PanelBase 
{
    /// <summary>
    /// 背景音乐开关
    /// </summary>
    public UIToggle m_soundBG;

    /// <summary>
    /// 音效开关
    /// </summary>
    public UIToggle m_soundEffect;

	void Start () 
    {
	}

    void OnEnable()
    {
        Invoke("delayInit", 0.1f);
    }

    /// <summary>
    /// Reads the current flags back into the toggles so the panel shows state that may have changed
    /// while it was hidden.
    /// </summary>
    void delayInit()
    {
        //更新UI
        m_soundBG.value = CoreEntry.gSoundMgr.IsBGSoundEnable;
        m_soundEffect.value = CoreEntry.gSoundMgr.SoundEnabale;
    }

    void OnDisable()
    {
    }

    #region 按钮响应

    public void onBtnResetGame()
    {
        // The game reset runs before the dialog is hidden.
        StoryShowMgr.Instance.resetGame();

        MainPanelMgr.Instance.HideDialog("DialogOption", true);
    }

    public void onClose()
    {
        MainPanelMgr.Instance.HideDialog("DialogOption", true);
    }

    public void onGive()
    {
        LogMgr.LogOutput("-------给个评论");
    }

   

    public void onShowCreater()
    {
        LogMgr.LogOutput("-------onShowCreater");
        DialogCreater.Show();
    }

    public void onSoundEffect()
    {
        LogMgr.LogOutput("-------onSoundEffect" + !m_soundEffect.value);
        // The effect flag becomes the opposite of the toggle value as read here.
        CoreEntry.gSoundMgr.SoundEnabale = !m_soundEffect.value;
    }

    public void onSoundBG()
    {
        LogMgr.LogOutput("-------onSoundBG"+!m_soundBG.value);
        // Acts only when the requested state differs from the manager's. It then starts the fixed
        // bg1 track or stops background playback, so a repeated call with the same state does
        // nothing.
        if (CoreEntry.gSoundMgr.IsBGSoundEnable != !m_soundBG.value)
        {
            CoreEntry.gSoundMgr.IsBGSoundEnable= !m_soundBG.value;
            if (CoreEntry.gSoundMgr.IsBGSoundEnable)
            {
                CoreEntry.gSoundMgr.PlayBGSound("sound/bg/bg1");
            }
            else
            {
                CoreEntry.gSoundMgr.StopBgSound();
            }
        }
    }

    public void onNoticeSetting()
    {
    }
    #endregion
}
