/*
 * Boots the game from a Unity MonoBehaviour. Start clears the two resource-check flags and sets a
 * 30 fps target, then initialises the core, config, save data and story managers in a fixed order.
 * It also schedules delayStartGame one second later. loadDll loads an assembly from raw file bytes
 * and attaches its Test type as a component, while test logs the regex groups found in sample
 * story lines.
 */
using UnityEngine;
using System.IO;
using System;
using System.Reflection;
using LitJson;
using System.Text.RegularExpressions;

namespace life
{
public class GameStart : MonoBehaviour
{
    private bool resourceCheckReady = false;
    private bool resourceCheckFinished = true;

    void Start()
    {
        StringUtil.test();
        resourceCheckReady = false;
        resourceCheckFinished = false;

        FunctionMgr.Instance.init();

        Application.targetFrameRate = 30;        

        CoreEntry.CoreInit();
        Debug.Log("DateTime.Now: " + TimeUtil.unixTime());
        Debug.Log("DateTime.Now: " + TimeUtil.GetSecond());
        // Invoke looks the method up by its name string, so renaming delayStartGame silently drops
        // this call.
        Invoke("delayStartGame", 1.0f);        

        CoreEntry.Instance.enabled = true;

        ConfigMgr.Instance.init();

        SaveMgr.Instance.load();

        StoryShowMgr.Instance.init();
        
        StoryDataMgr.Instance.init();
    }

    public static string getWritePath()
    {
        return Application.persistentDataPath;
    }

    void loadDll()
    {
        string persistentPath = getWritePath();
        FileStream fileStream = new FileStream(persistentPath + "../updateDll.dll", FileMode.Open);
        byte[] data = new byte[fileStream.Length];
        fileStream.Read(data, 0, data.Length);
        fileStream.Close();
        // Assembly.Load receives the whole file as a byte array, so the file is read completely
        // before loading.
        Assembly assembly = Assembly.Load(data);
        Type type = assembly.GetType("Test");
        // The loaded assembly must define a type named exactly Test, with no namespace, for
        // GetType to find it.
        this.gameObject.AddComponent(type);
    }

    void OnEnable()
    {
        resourceCheckReady = false;
        resourceCheckFinished = false;
    }

    void delayStartGame()
    {
        
    }    

    void OnApplicationFocus(bool v)
    {
        Debug.Log("_______OnApplicationFocus  focusStatus:" + v);
    }
    //判断游戏被挂起
    public void OnApplicationPause(bool pause)
    {
        Debug.Log("=====================  OnApplicationPause   paused:" + pause);
    }

    void test()
    {
        string[] array = {
            "[[^Arika is in conversation|carterchat]]",
            "[[delay 3m^艾丽卡正在准备|warptime]]",
            "[[delay 5m |warptime1]]",
            "[[呃...<i>什么</i>真的成功了？|whatworked]]  |   [[出什么事了？|whatshappening]]",
            "[[什么东西?|keytowermonkrobot]] | [[你还好吧?|keytowermonkrobot2]]",
            "<<choice [[好吧，一路顺风。^你都费这么大劲将车启动了，就物尽其用尽量开吧。|drivefornow]]>> | <<choice [[那也许你真该走着去呢。^如果都已经空了的话，那也许走着才是上策。|walkfornow]]>>"
        };

        // Matches two [[text|target]] links joined by a |. Groups 1 and 3 hold each link's text
        // before its last |, and groups 2 and 4 hold its word target. For "[[A|x]] | [[B|y]]" the
        // groups are A, x, B, y.
        Regex regex = new Regex(@"\[\[(?:([\s\S]*?)\|)*?\s*(\w+)\s*\]\][\s\S]*?\|[\s\S]*?\[\[(?:([\s\S]*?)\|)*?\s*(\w+)\s*\]\]");
        foreach (string src in array)
        {
            Match match = regex.Match(src);
            if (match.Success)
            {
                Debug.Log(string.Format("------- match success:{0}", src));
                for (int i = 1; i < match.Groups.Count; i++)
                {
                    Debug.Log(i + " " + match.Groups[i].Value);
                }
            }

            // NextMatch searches the rest of the same line, after the first match, for another
            // pair of links.
            match = match.NextMatch();
            if (match.Success)
            {
                Debug.Log(string.Format("1------- match success:{0}", src));
                for (int i = 1; i < match.Groups.Count; i++)
                {
                    Debug.Log(i + " " + match.Groups[i].Value);
                }
            }
        }

        string[] ttt = " aaa ^ bbb  ".Split('^');

        ttt = "^ bbb  ".Split('|');

        ttt = "  bbb  ".Split('|');
    }
}
}
