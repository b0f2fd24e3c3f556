/*
 * Stacks child widgets downward from the top of a scroll view and keeps a running bottom edge. It
 * grows its own widget to fit the children plus an optional fixed bottom widget, with 1136 as the
 * minimum height. After scrolling settles, it deactivates children that are far from the visible
 * area. Init runs in Start and must come before Add, insert or resetGame, which use the scroll
 * view and widget it finds.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


/// <summary>
/// Simple utility script that lets you reposition the attached widgets so that they are 
/// neatly lined up in columns and rows, just like UITable does.
/// </summary>
public class UITableEx : UIWidgetContainer{

	public delegate void OnReposition ();

	/// <summary>
	/// Called at the end of each completed Reposition.
	/// </summary>
	public OnReposition onReposition;
    protected UIPanel mPanel;
    protected List<Transform> mChildren = new List<Transform>();
    protected bool mInitDone = false;
    protected bool mReposition = false;
    /// <summary>
    /// The y of the lowest child's bottom edge; it starts at 0 and becomes more negative as
    /// children are added.
    /// </summary>
    private float mLastChildBotton = 0f;

	/// <summary>
	/// Add appends to the end and insert puts entries at the front; disableOutViewChild walks this
	/// list.
	/// </summary>
	protected List<ChildData> m_childList = new List<ChildData> ();
	UIWidget m_bottonWidget;
	UIScrollView mScroll;
	UIWidget mWidget;
	UIDragScrollView mDragScroll;



#region NGUI

	void Awake ()
	{
	}

	protected virtual void Start ()
	{
		Init();
		Reposition();
	}

#endregion

#region Public table

	public List<Transform> children
	{
		get { return mChildren; }
	}

	[ContextMenu ("Execute")]
	public virtual void Reposition ()
	{
		// While playing, an active table that has not yet run Init only sets the flag and returns.
		if (Application.isPlaying && !mInitDone && NGUITools.GetActive(this))
		{
			mReposition = true;
			return;
		}

		if (!mInitDone) Init();

		// Reset the re-position flag
		mReposition = false;

		// Notify listeners that the positions have been updated
		if (onReposition != null) onReposition();
	}
	
	public int GetCount(){
		return m_childList.Count;
	}

	/// <summary>
	/// Places the child at the given y and puts it first in the list.
	/// </summary>
	public void insert (Transform t, float _y){
		UIWidget w = t.GetComponent<UIWidget>();		
		ChildData data = new ChildData();		
		data.posY = _y;
		t.localPosition = new Vector3(0, data.posY,0);
		data.height = w.height;
		data.ch = t;
		
		// The running bottom edge is set only while it is near zero (empty table or after
		// resetGame). Example: posY -100 and height 200 give a bottom of -200 and sH 200.
		if (Math.Abs(mLastChildBotton) < 0.01f)		{
			mLastChildBotton = data.posY - w.height * 0.5f;
			int sH = (int)Mathf.Abs(mLastChildBotton);
			if(m_bottonWidget != null){
				sH += m_bottonWidget.height + 50;
				m_bottonWidget.transform.localPosition = new Vector3(0, mLastChildBotton - m_bottonWidget.height*0.5f,0);
			}
			
			mWidget.height = Math.Max(1136,sH);			
			mWidget.ResizeCollider();
			if(mWidget.height > 1136)
			{				
				mScroll.verticalScrollBar.value = 1;
				Invoke("delayToBotton", 0.02f);
			}
		}

		// This happens even when the bottom edge was not reset, so the list order does not follow
		// y.
		m_childList.Insert(0, data);
	}
	
	public ChildData Add (Transform t)
	{
		UIWidget w = t.GetComponent<UIWidget>();
		
		ChildData data = new ChildData ();
		
		// Example: bottom -300 and child height 100 put the centre at -350 and the new bottom at
		// -400.
		data.posY = mLastChildBotton - w.height * 0.5f;
		t.localPosition = new Vector3 (0, data.posY, 0);

		data.height = w.height;
		data.ch = t;
		
		mLastChildBotton -= w.height;
		
		// Example: bottom -1200 with an 80 high bottom widget gives 1330. That is over 1136, so
		// the scroll bar goes to 1 and the view updates 0.02 s later.
		int tmpH = (int)Mathf.Abs(mLastChildBotton);
		if(m_bottonWidget != null){
			tmpH += m_bottonWidget.height + 50;
			m_bottonWidget.transform.localPosition = new Vector3(0, mLastChildBotton - m_bottonWidget.height*0.5f,0);
		}
		
		mWidget.height = Math.Max(1136, tmpH);		
		mWidget.ResizeCollider();		
		if(mWidget.height > 1136)
		{
			mScroll.verticalScrollBar.value = 1;
			Invoke("delayToBotton", 0.02f);
		}
		m_childList.Add (data);
		
		
		disableOutViewChild ();
		
		return data;
	}
	
	/// <summary>
	/// Destroys every tracked child and returns the bottom edge and the height to their starting
	/// values of 0 and 1136.
	/// </summary>
	public void resetGame ()
	{
		foreach (ChildData d in m_childList) {
			Destroy (d.ch.gameObject);
		}
		m_childList.Clear ();
		
		mLastChildBotton = 0;		
		mWidget.height = 1136;
		
		
		
		mWidget.ResizeCollider();		
		mScroll.verticalScrollBar.value = 1;
		Invoke("delayToBotton", 0.02f);
	}

	void setScrollBarValue(float value){
		mScroll.verticalScrollBar.value = value;
	}

	void delayToBotton(){
		mScroll.UpdatePosition ();
	}

	#endregion
	#region public interface

	/// <summary>
	/// The setter reparents the widget under this table and resets its scale and position; the
	/// value must not be null.
	/// </summary>
	public UIWidget BottonWidget {	//固定的底部
		get{
			return m_bottonWidget;
		}		
		set{
			m_bottonWidget = value;
			m_bottonWidget.transform.parent = transform;
			m_bottonWidget.transform.localScale = Vector3.one;
			m_bottonWidget.transform.localPosition = Vector3.zero;		
		}
	}


	#endregion

	/// <summary>
	/// The widget gets a top pivot and the panel's size, and drag-finish events from the scroll
	/// view come to onDragFinished.
	/// </summary>
	protected virtual void Init ()
	{
		mInitDone = true;
		
		mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
		
		mScroll = NGUITools.FindInParents<UIScrollView>(gameObject);	
		mScroll.onDragFinished = onDragFinished;
		
		mWidget = GetComponent<UIWidget>();
		if(mWidget == null)
		{
			mWidget = gameObject.AddComponent<UIWidget>();
		}
		mWidget.pivot = UIWidget.Pivot.Top;
		mWidget.width = (int)mPanel.width;
		mWidget.height = (int)mPanel.height;
		transform.localPosition = Vector3.zero;
		
		mScroll.ResetPosition();
		
		mDragScroll = GetComponent<UIDragScrollView>();
		if(mDragScroll == null)
		{
			mDragScroll = gameObject.AddComponent<UIDragScrollView>();
		}

	}

    void LateUpdate()
    {//DISABLE OUT VIEW CHILD
		// Acts only when the panel's y changed since the last frame. Each move restarts a 0.3 s
		// timer, so the visibility pass runs once movement pauses.
		if (lastPosY == mPanel.transform.localPosition.y)return;
		lastPosY = mPanel.transform.localPosition.y;
		CancelInvoke ("delayUpdate");
		Invoke ("delayUpdate", 0.3f);
    }

	void delayUpdate(){
		disableOutViewChild ();
	}
	float lastPosY;
	int dragFinishedTimes = 0;

	/// <summary>
	/// Drops any pending timed refresh; only every second drag-finish runs the refresh directly.
	/// </summary>
	public void onDragFinished(){
		CancelInvoke("delayUpdate");
			
		dragFinishedTimes ++;
		if(dragFinishedTimes >= 2){
			dragFinishedTimes = 0;
			disableOutViewChild();
		}
	}

	void disableOutViewChild ()
	{
		for(int i = 0; i < m_childList.Count; i ++)
		{
			// Example: panel height 1136 gives a limit of 1704. A child at -2000 with clip offset
			// -200 is 1800 away, so it is deactivated.
			if(Math.Abs(m_childList[i].posY - mPanel.clipOffset.y) > mPanel.height*1.5)
			{
				m_childList[i].ch.gameObject.SetActive(false);
			}
			else
			{
				m_childList[i].ch.gameObject.SetActive(true);
			}
		}
	}
}
