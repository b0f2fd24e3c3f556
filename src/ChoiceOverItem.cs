/*
 * Choice row that sizes its frame to fit its label and opens with a staged animation: setting Text
 * resizes the widget and background, and ShowEffect starts a coroutine that stretches the
 * background open and then fades the text in.
 */
using UnityEngine;
using System.Collections;

public class ChoiceOverItem : MonoBehaviour
{
    /// <summary>
    /// 说话对象
    /// </summary>
    public UILabel m_lable;
    /// <summary>
    /// 文字区域
    /// </summary>
    public UIWidget m_widget;
    /// <summary>
    /// 背景
    /// </summary>
    public UISprite m_bg;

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
        // Both frame parts take the label height plus m_spliteHeight. For example, a 60-unit label
        // with the default 40 gives a height of 100.
        m_widget.height = m_lable.height + m_spliteHeight;
        m_bg.height = m_lable.height + m_spliteHeight;
    }

	// Use this for initialization
	void Start () 
    {
	
	}
    //音效已经在配置里
    public void ShowEffect()
    {
        StartCoroutine(delayShowAction());
    }

    IEnumerator delayShowAction()
    {
        m_lable.alpha = 0;
        // An X scale of 0 collapses the background so the tween can grow it. The label starts
        // fading only after the 0.1 s pause and the 0.3 s stretch, so the reveal takes about 0.9 s
        // in all.
        m_bg.transform.localScale = new Vector3(0, 1, 1);

        yield return new WaitForSeconds(0.1f);
        TweenScale.Begin(m_bg.gameObject, 0.3f, Vector3.one);
        yield return new WaitForSeconds(0.3f);

        TweenAlpha.Begin(m_lable.gameObject, 0.5f, 1);
    }
}
