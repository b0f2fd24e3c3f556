/*
 * Awake adds two AudioSources to this object. One loops the background music; the other plays
 * effects with PlayOneShot, so effects overlap one another and do not cut the music. Both switches
 * are read from ConfigMgr on every call, defaulting to true, and each set writes the whole config
 * to disk through Flush.
 */
using UnityEngine;

/// <summary>
/// Background music on its own looping source, effects played once; each can be switched off, and
/// the switches are kept in the config.
/// </summary>
public class SoundMgr : MonoBehaviour
{
    private AudioSource m_bgSource;
    private AudioSource m_effectSource;

    public bool IsBGSoundEnable
    {
        get { return ConfigMgr.Instance.GetData("IsBGSoundEnable", true); }
        set
        {
            ConfigMgr.Instance.setData("IsBGSoundEnable", value);
            ConfigMgr.Instance.Flush();
        }
    }

    public bool SoundEnabale
    {
        get { return ConfigMgr.Instance.GetData("SoundEnabale", true); }
        set
        {
            ConfigMgr.Instance.setData("SoundEnabale", value);
            ConfigMgr.Instance.Flush();
        }
    }

    void Awake()
    {
        m_bgSource = gameObject.AddComponent<AudioSource>();
        m_bgSource.loop = true;
        m_effectSource = gameObject.AddComponent<AudioSource>();
    }

    public void PlayBGSound(string path)
    {
        // Switching music off does not stop a track already playing; it only skips later
        // PlayBGSound calls.
        if (!IsBGSoundEnable)
        {
            return;
        }
        AudioClip clip = load(path);
        if (clip == null)
        {
            return;
        }
        // Play restarts from the beginning even when this clip was already playing.
        m_bgSource.clip = clip;
        m_bgSource.Play();
    }

    public void StopBgSound()
    {
        m_bgSource.Stop();
    }

    public void PlayEffectSound(string path)
    {
        if (!SoundEnabale)
        {
            return;
        }
        AudioClip clip = load(path);
        if (clip != null)
        {
            m_effectSource.PlayOneShot(clip);
        }
    }

    private static AudioClip load(string path)
    {
        // The path is relative to a Resources folder and has no extension; a missing asset or one
        // that is not an AudioClip gives null, which is logged.
        AudioClip clip = Resources.Load(path) as AudioClip;
        if (clip == null)
        {
            LogMgr.LogError("no sound: " + path);
        }
        return clip;
    }
}
