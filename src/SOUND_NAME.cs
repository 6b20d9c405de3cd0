/// <summary>
/// The sounds SoundManager can play; each value is the index of its AudioSource.
/// </summary>
public enum SOUND_NAME
{
    Ball_Hit_Bar
}
