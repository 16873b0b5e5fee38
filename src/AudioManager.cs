using UnityEngine;

/// <summary>
/// One named sound: its clip and the volume, pitch and loop that its own AudioSource plays with.
/// </summary>
[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;
    public float volume;
    public float pitch;
    public bool loop;
    public AudioSource source;
}

/// <summary>
/// Plays the game's sounds by name; callers change a Sound's volume or pitch, then Play or
/// UpdateSound applies it.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public Sound[] sounds;

    void Awake()
    {
        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.loop = s.loop;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
        }
    }

    public void Play(string name)
    {
        UpdateSound(name);
        System.Array.Find(sounds, s => s.name == name).source.Play();
    }

    public void Stop(string name)
    {
        System.Array.Find(sounds, s => s.name == name).source.Stop();
    }

    public void UpdateSound(string name)
    {
        Sound s = System.Array.Find(sounds, sound => sound.name == name);
        s.source.volume = s.volume;
        s.source.pitch = s.pitch;
    }
}
