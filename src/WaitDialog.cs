/*
 * Waiting panel that sets the inherited delayTime to 10000 when it starts.
 */
using UnityEngine;

public class WaitDialog : PanelBase 
{
	void Start () 
    {
        delayTime = 10000;
	}

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }
}
