/*
 * Awake makes it the Instance and keeps it across scenes; SoundClick plays m_soundclick once
 * through m_audio.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public AudioSource m_audio;
    public AudioClip m_soundclick;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void SoundClick()
    {
        m_audio.PlayOneShot(m_soundclick);
    }
}
