/*
 * Pairs a named clip with an AudioSource passed to SetSource, which has to run before Play or Stop
 * because both use that source. Play loops the clip at full volume.
 */
using UnityEngine;

[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;
    private AudioSource source;
    private float volume;

    public void SetSource(AudioSource _source)
    {
        source = _source;
        source.clip = clip;
    }

    public void Play()
    {
        source.volume = 1f;
        source.loop = true;
        source.Play();
    }

    public void Stop()
    {
        source.volume = 0f;
        source.Stop();
    }
}
