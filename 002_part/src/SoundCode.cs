using UnityEngine;

/// <summary>
/// Plays the music and the sound effects by index into the clips set in the scene. The methods are
/// static so every screen can call them; the sources are made in Awake, before any Start.
/// </summary>
public class SoundCode : MonoBehaviour
{
    public enum BGM_INDEX
    {
        TITLE = 0
    }

    public enum SE_INDEX
    {
        OK = 0
    }

    public AudioClip[] bgm_clips;
    public AudioClip[] se_clips;

    private static SoundCode soundCode = null;
    private static AudioSource bgm_source = null;
    private static AudioSource se_source = null;
    private static int bgm_index = -1;

    void Awake()
    {
        soundCode = this;
        bgm_source = gameObject.AddComponent<AudioSource>();
        se_source = gameObject.AddComponent<AudioSource>();
    }

    public static void playBGM(int index, bool loop)
    {
        bgm_index = index;
        bgm_source.clip = soundCode.bgm_clips[index];
        bgm_source.loop = loop;
        bgm_source.Play();
    }

    /// <summary>
    /// The index of the music playing, or -1 when none is.
    /// </summary>
    public static int checkBGM()
    {
        if (bgm_source.isPlaying)
        {
            return bgm_index;
        }
        return -1;
    }

    /// <summary>
    /// A one-shot effect plays over the one already playing; otherwise it replaces it.
    /// </summary>
    public static void playSE(int index, bool one_shot)
    {
        if (one_shot)
        {
            se_source.PlayOneShot(soundCode.se_clips[index]);
        }
        else
        {
            se_source.clip = soundCode.se_clips[index];
            se_source.Play();
        }
    }

    public static void setBGMVolume(float volume)
    {
        bgm_source.volume = volume;
    }

    public static void setSEVolume(float volume)
    {
        se_source.volume = volume;
    }
}
