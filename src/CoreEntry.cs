using UnityEngine;

/// <summary>
/// The game's services, made once by CoreInit on an object that outlives the scenes: it hosts
/// coroutines that must outlive the item that starts them, runs the net service's main-thread work
/// each frame and plays the sounds.
/// </summary>
public class CoreEntry : MonoBehaviour
{
    public static CoreEntry Instance { get; private set; }

    public static Net.NetService gNetService { get; private set; }

    public static SoundMgr gSoundMgr { get; private set; }

    public static void CoreInit()
    {
        if (Instance != null)
        {
            return;
        }
        GameObject go = new GameObject("CoreEntry");
        DontDestroyOnLoad(go);
        gNetService = new Net.NetService();
        gSoundMgr = go.AddComponent<SoundMgr>();
        Instance = go.AddComponent<CoreEntry>();
    }

    void Update()
    {
        gNetService.Update();
    }
}
