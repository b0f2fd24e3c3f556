/*
 * Loading panel that opens PanelStory one second after start, or earlier if clicked.
 */
using UnityEngine;

public class PanelLoading : PanelBase 
{
	void Start () 
    {
        Invoke("onClick", 1);
	}

    public void onClick()
    {
        MainPanelMgr.Instance.ShowPanel("PanelStory", true);
    }
}
