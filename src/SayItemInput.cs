/*
 * Input prompt line in the story. show activates it with a prompt text and a SayProc, and the OK
 * button passes the typed text to that SayProc.
 */
using UnityEngine;

public class SayItemInput : MonoBehaviour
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
    /// 输入的值
    /// </summary>
    public UIInput input;

    public GameObject btnOk;

    // 输入框输入有用的字符
    public delegate void InputCallBack(string value);
    InputCallBack callback;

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
        m_widget.height = m_lable.height + m_spliteHeight;
    }

    SayProc m_sayProc;
    ///显示并等待输入
    public void show(string text,SayProc proc)
    {
        this.gameObject.SetActive(true);
        // The prompt is written straight to the label, bypassing Text, so the widget is not
        // resized and m_text is not updated.
        m_lable.text = text;
        m_sayProc = proc;

        RENNOTIA.EventParameter param = new RENNOTIA.EventParameter();
        param.p2 = proc;
        // Raises TEST_OnInput with the SayProc in p2 so listeners can reach the pending prompt.
        RENNOTIA.EventMgr.Instance.TriggerEvent(RENNOTIA.GameEvent.TEST_OnInput, param);
    }
    
	void Start () 
    {
        // The click handler is attached once, in Start.
        UIEventListener.Get(btnOk).onClick = OnBtnOk;
	}


    void OnBtnOk(GameObject go)
    {
        // Clicks that come before show has supplied a SayProc are ignored.
        if (m_sayProc != null)
        {
            m_sayProc.OnInput(input.value);
        }
    }
}
