using UnityEngine;

/// <summary>
/// Plays the AudioSource set for each sound, indexed by SOUND_NAME.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager share;
    public AudioSource[] mSounds;

    void Awake()
    {
        share = this;
    }

    public void playSoundSFX(SOUND_NAME sound)
    {
        mSounds[(int)sound].Play();
    }
}
