/*
 * Shows two choice buttons for a story branch. After a click it adds the chosen text to the story
 * view and hides itself. After a delay it runs the chosen block and clears the saved
 * pending-choice state. show must run with at least two entries before any click, because the
 * click handlers index m_curData with 0 or 1 and the labels read data[0] and data[1].
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RENNOTIA;
public class ChoiceItem : MonoBehaviour {
	public UIWidget m_widget;
	public GameObject m_leftBtn;
	public GameObject m_rightBtn;
	public UILabel m_leftText;
	public UILabel m_rightText;
	public int m_spliteHeight = 40;

	/// <summary>
	/// Keeps only the text before the first '^' and passes it through StringUtil.formatI, so
	/// "Yes^x" is formatted from "Yes".
	/// </summary>
	string formatBtnText(string _text){
		string[] ss = _text.Split('^');
		string s = string.Empty;
		if(ss.Length > 0){
			s = ss[0];
		}else{
			s = _text;
		}
		s = StringUtil.formatI (s);
		
		return s;
		
	}
	public delegate void BottonCallBack(int idx);
	public BottonCallBack m_btnCB;
	List<ChoiceData> m_curData;
	public void show(List<ChoiceData> data)
	{		
		m_leftText.text = formatBtnText(data[0].content);
		m_rightText.text = formatBtnText(data[1].content);
		// ReSizeBound runs 0.01 s later instead of now.
		Invoke("ReSizeBound", 0.01f);
		
		m_curData = data;
		
		gameObject.SetActive(true);
		EventParameter paramter = new EventParameter ();
		paramter.p2 = this;
		// Listeners of TEST_BOTTON_CHOICE receive this item as p2.
		EventMgr.Instance.TriggerEvent (GameEvent.TEST_BOTTON_CHOICE, paramter);
		
	}
	
	
	/// <summary>
	/// idx is 0 for the left button and 1 for the right one, and it selects both the shown text and
	/// the block to run.
	/// </summary>
	public void onBottonCallBack(int idx)
	{
		string choiceText = m_curData[idx].content;
		GameObject o = Resources.Load(ChoiceProc.CHOICE_OVER_ITEM_PATH) as GameObject;
		GameObject oItem = GameObject.Instantiate(o) as GameObject;
		ChoiceOverItem chOvItem = oItem.GetComponent<ChoiceOverItem>();
		chOvItem.Text = formatBtnText(choiceText);	//显示出来的文字
		StoryShowMgr.Instance.addItem (oItem, SayItemType.choiceText, chOvItem.Text);
		chOvItem.ShowEffect ();
			
		// Started on CoreEntry.Instance because this object is deactivated next; a coroutine on
		// this component would stop.
		CoreEntry.Instance.StartCoroutine(delayRunOver(idx));
		gameObject.SetActive(false);
		CoreEntry.gSoundMgr.PlayEffectSound("sound/button-tap");		
	}
	
	/// <summary>
	/// Adds a separator and triggers the short-wait item first, so both appear before the chosen
	/// block's output.
	/// </summary>
	public IEnumerator delayRunOver(int idx)
	{
		addSplite();
		showShortWait();
		// Waits half of PlayerChangeDelay before the chosen block runs.
		yield return new WaitForSeconds(LifeLine.Config.PlayerChangeDelay*0.5f);
		StoryShowMgr.Instance.RunBlock(m_curData[idx].blockKey);
		// The pending-choice and delayed-jump keys are cleared only after RunBlock and then
		// flushed.
		StoryConfigMgr.Instance.setData("lastChoiceProc",string.Empty);
		StoryConfigMgr.Instance.setData("lastDelayJumpProc",string.Empty);
		StoryConfigMgr.Instance.Flush();
	}
	
	void addSplite(){
		// Returns early when the last recorded item is already a separator, so two separators
		// never appear in a row.
		if (StoryShowMgr.Instance.m_sayItemRecord.Count > 0
			&& StoryShowMgr.Instance.m_sayItemRecord [StoryShowMgr.Instance.m_sayItemRecord.Count - 1].itemType == SayItemType.splite)
		{
			return;
		}

		Object o = Resources.Load (ChoiceProc.SPLITE_ITEM_PATH);
		GameObject oItem = GameObject.Instantiate (o) as GameObject;      
		StoryShowMgr.Instance.addItem (oItem, SayItemType.splite,string.Empty);
	}

	public void showShortWait(string opName = ""){
		EventParameter paramter = new EventParameter ();
		paramter.p1 = opName;
		EventMgr.Instance.TriggerEvent (GameEvent.showItem_waitShortItem, paramter);
	}

	void ReSizeBound()
	{
		// Example: label heights 50 and 120 give 158 for both buttons and the widget. Any height
		// below 94 gives the minimum of 132.
		int fontHeight = Mathf.Max(m_leftText.height, m_rightText.height);
		m_leftBtn.GetComponent<UISprite>().height = Mathf.Max(fontHeight+38, 132);
		m_rightBtn.GetComponent<UISprite>().height = Mathf.Max(fontHeight+38, 132);
		m_widget.height = Mathf.Max(fontHeight+38, 132);
	}
	void Start () {
		// Clicks are wired here, so show's data must be set before a click reaches
		// onBottonCallBack.
		UIEventListener.Get(m_leftBtn).onClick = onLeftBtn;
		UIEventListener.Get(m_rightBtn).onClick = onRightBtn;
	}

	void onLeftBtn(GameObject go)
	{
		onBottonCallBack (0);
	}
	
	void onRightBtn(GameObject go)
	{
		onBottonCallBack (1);
	}

}
