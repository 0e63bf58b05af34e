/*
 * Lazily made singleton for the menu music; PlayStartMenu loops the startmenu clip loaded into the
 * AudioSource of the scene's "SoundManager" object.
 */
using UnityEngine;

/// <summary>
/// Plays the menu music on the scene's "SoundManager" object.
/// </summary>
public class SoundManager
{
    private static SoundManager instance;

    public static SoundManager Instance
    {
        get { return instance ?? (instance = new SoundManager()); }
    }

    public AudioSource m_startmenu;

    /// <summary>
    /// That object must exist when Instance is first read; the source found then is kept for every
    /// later call.
    /// </summary>
    private SoundManager()
    {
        m_startmenu = GameObject.Find("SoundManager").GetComponent<AudioSource>();
        m_startmenu.clip = Resources.Load<AudioClip>("Sound/startmenu");
    }

    public void PlayStartMenu()
    {
        m_startmenu.loop = true;
        m_startmenu.Play();
    }

    public void StopLoop(AudioSource source)
    {
        source.Stop();
    }
}
