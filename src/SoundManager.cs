using UnityEngine;

/// <summary>
/// Plays the music at the volume the player chose and tells where the beat is.
/// </summary>
public class SoundManager : MonoBehaviour
{
    static SoundManager instance;

    [SerializeField] AudioSource music;
    [SerializeField] float beatsPerMinute;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        music.Play();
    }

    void Update()
    {
        music.volume = PlayerPrefs.GetInt("MusicVolume", 1);
    }

    /// <summary>
    /// Goes from 0 to 1 over each beat of the music.
    /// </summary>
    public static float GetPhase()
    {
        return Mathf.Repeat(instance.music.time * instance.beatsPerMinute / 60, 1);
    }
}
