/*
 * Base type whose run does nothing until overridden. It carries a name and a parameterless
 * callback reachable as both runOverCallBack and runOverCB. showShortWait raises
 * showItem_waitShortItem with the given id in p1.
 */
using UnityEngine;

public class SayBase
{
	public string name;
    public delegate void RunOverCallBack();
	public RunOverCallBack runOverCallBack;
	public RunOverCallBack runOverCB
	{
		get{ return runOverCallBack;}
		set{ runOverCallBack = value;}
	}

	public void showShortWait(string id="")
	{
		RENNOTIA.EventParameter evt = new RENNOTIA.EventParameter();
		
		evt.p1 = id;
		RENNOTIA.EventMgr.Instance.TriggerEvent(RENNOTIA.GameEvent.showItem_waitShortItem, evt);
	}
	public SayBase()
	{
	}
	public virtual void run()
	{
	
	}
}
