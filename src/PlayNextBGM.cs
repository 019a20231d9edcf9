/*
 * Switches the music when the player passes through this trigger: entering fades out through
 * AudioMgr, and leaving starts the track named bgmName with a fade in. Any collider that enters
 * also causes the object to deactivate one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayNextBGM : MonoBehaviour
{
    private AudioMgr audioMgr;
    public string bgmName;

    void Start()
    {
        audioMgr = AudioMgr.instance;
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        Debug.Log("A");
        if (collision.gameObject.tag == "Player")
        {

            audioMgr.PlaySound(bgmName);

        }

    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            audioMgr.Stop();
        }
        StartCoroutine("hideDelay");
    }

    IEnumerator hideDelay()
    {
        yield return new WaitForSeconds(1f);
        this.gameObject.SetActive(false);
    }
}
