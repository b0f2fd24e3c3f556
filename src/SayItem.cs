/*
 * Message line whose frame grows with its label text and which fades in with an incoming-message
 * sound.
 */
using UnityEngine;

public class SayItem : MonoBehaviour
{
    /// <summary>
    /// 说话对象
    /// </summary>
    public UILabel m_lable;
    /// <summary>
    /// 文字区域
    /// </summary>
    public UIWidget m_widget;
    string m_text;
    /// <summary>
    /// 换行高度
    /// </summary>
    public int m_spliteHeight=40;
    /// <summary>
    /// 文本对象
    /// </summary>
    public string Text
    {
        get { return m_text; }
        set
        {
            m_text = value;
            m_lable.text = m_text;
            ReSizeBound();
        }
    }

    void ReSizeBound()
    {
        // Only the widget is resized, to the label height plus m_spliteHeight; for example, 30 +
        // 40 gives 70.
        m_widget.height = m_lable.height + m_spliteHeight;
    }

	// Use this for initialization
	void Start () 
    {
	
	}
    void OnEnable()
    {
    }
    public void showEffect()
    {
        // Alpha is reset to 0 so the 0.3 s fade always starts from invisible.
        m_lable.alpha = 0;
        TweenAlpha.Begin(m_lable.gameObject, 0.3f, 1);
        CoreEntry.gSoundMgr.PlayEffectSound("sound/message-incoming-c");
    }
}
