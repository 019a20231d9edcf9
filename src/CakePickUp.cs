/*
 * Ends the game when the cake is picked up. Once the dialogue has ended it hides the cake and
 * branches on the time-trial flag. A normal run fades out, swaps to the room camera, waits and
 * plays the credits. A timed run stops the stopwatch, saves and shows its time and plays the time
 * credits. Both paths end in GameReset, which quits after a delay. Start must have found the
 * character, stopwatch and score text before OnPickUp runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

// Cake will only be disabled if previously 'eaten'/'collected'
public class CakePickUp : Pickupable
{
    public Camera m_mainCamera;
    public Camera m_roomCamera;
    public Canvas m_HUD;

    public Image m_faderImage;

    public Animator m_faderAnimator;
    public Animator m_creditsAnimator;
    public Animator m_timeCredits;

    private ScoreText m_scoreText;

    private CharacterStats m_mina;
    private Stopwatch m_stopwatch;

    // Use this for initialization
    void Start()
    {
        m_mina = FindObjectOfType<CharacterStats>();
        m_stopwatch = FindObjectOfType<Stopwatch>();
        m_scoreText = FindObjectOfType<ScoreText>();
    }

    public override void OnPickUp()
    {
        // Set on every call, even when the dialogue has not ended and nothing else happens.
        PlayerPrefs.SetInt("Finished", 1);

        if (Singleton<DialogueManager>.Instance.ended == true)
        {
            // Disabled CakePickUp Collider
            gameObject.GetComponent<Collider2D>().enabled = false;
            // Disable Cake Renderer
            gameObject.GetComponent<Renderer>().enabled = false;

            // If it's not a timetrial
            if (Singleton<GameMgr>.Instance.isTimed != true)
            {
                StartCoroutine(Fade());
            }

            // If it's a time trial
            if (Singleton<GameMgr>.Instance.isTimed == true)
            {
                m_stopwatch.SetRecordTimeBool(false);

                // The stopwatch fields are strings: each is parsed to an int and stored as a
                // float, so "05" is saved as 5.
                PlayerPrefs.SetFloat("Hours", int.Parse(m_stopwatch.m_hours));
                PlayerPrefs.SetFloat("Mins", int.Parse(m_stopwatch.m_minutes));
                PlayerPrefs.SetFloat("Secs", int.Parse(m_stopwatch.m_seconds));

                m_scoreText.UpdateText(m_stopwatch.m_hours + ":" + m_stopwatch.m_minutes + ":" + m_stopwatch.m_seconds);
                m_timeCredits.Play("TimeCredits");

                StartCoroutine(GameReset(8f));
            }
        }
    }

    IEnumerator Fade()
    {
        m_faderAnimator.SetBool("Fade", true);

        // Polls each frame until the fader is fully opaque, so the camera and HUD swap happens
        // behind it.
        yield return new WaitUntil(() => m_faderImage.color.a == 1f);

        // Disable Mina
        m_mina.gameObject.SetActive(false);
        // Disable mainCamera
        m_mainCamera.gameObject.SetActive(false);
        // Enable room camera
        m_roomCamera.gameObject.SetActive(true);
        // Disable HUD
        m_HUD.gameObject.SetActive(false);

        m_faderAnimator.SetBool("Fade", false);

        StartCoroutine(Credits());
    }

    IEnumerator Credits()
    {
        yield return new WaitForSeconds(10f);

        m_creditsAnimator.Play("Credits");

        StartCoroutine(GameReset(8f));
    }

    IEnumerator GameReset(float secs)
    {
        yield return new WaitForSeconds(secs);
        Application.Quit();
    }

}
