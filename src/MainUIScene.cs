/*
 * Scene start-up hook: when this component starts, it runs MainPanelMgr.Instance.Init, which finds
 * or creates the panel manager, registers the UI panels and shows the first one.
 */
using UnityEngine;
using System.Collections;

public class MainUIScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
        MainPanelMgr.Instance.Init();
    }

    static bool enable = true;

    IEnumerator testAudio()
    {
        yield return new WaitForSeconds(1.1f);
        AudioClip ac;
        for (int i = 0;i<100;i++)
        {
            ac = (AudioClip)Resources.Load("Sound/scene/xlys_amb");
            yield return new WaitForSeconds(0.001f);
        }
        LogMgr.LogOutput("------------------  testAudio");
    }
}
