using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioMgr : MonoBehaviour
{
    public static AudioMgr instance;
    [SerializeField] Sound[] sounds;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Creates one child AudioSource per entry, named like "Sound_0_BGM1".
        for (int i = 0; i < sounds.Length; i++)
        {
            GameObject _go = new GameObject("Sound_" + i + "_" + sounds[i].name);
            _go.transform.SetParent(this.transform);
            sounds[i].SetSource(_go.AddComponent<AudioSource>());
        }
        // Needs an entry named "BGM1". Otherwise only a log message appears.
        PlaySound("BGM1");
    }

    public void PlaySound(string _name)
    {
        // Stops each entry up to and including the match. Entries after the match are left as they
        // are.
        for (int i = 0; i < sounds.Length; i++)
        {
            sounds[i].Stop();
            if (sounds[i].name == _name)
            {
                // Fades the global AudioListener volume, not this source. At one unit per second,
                // a fade from 0 takes about a second. A fade out still running is stopped first.
                StopAllCoroutines();
                StartCoroutine("FadeIn");
                sounds[i].Play();
                return;
            }
        }
        //No sound with _name
        Debug.Log("No sound found");
    }

    IEnumerator FadeOut()
    {
        // Stops at 0.01 and then sets 0 exactly, because the frame-sized steps can overshoot.
        while (AudioListener.volume > 0.01f)
        {
            AudioListener.volume -= Time.deltaTime / 1f;
            yield return null;
        }
        AudioListener.volume = 0f;
    }

    IEnumerator FadeIn()
    {
        while (AudioListener.volume < 1f)
        {
            AudioListener.volume += Time.deltaTime / 1f;
            yield return null;
        }
        AudioListener.volume = 1f;
    }

    public void Stop()
    {
        // A fade in still running is stopped first.
        StopAllCoroutines();
        StartCoroutine("FadeOut");
    }
}
