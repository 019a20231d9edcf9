/*
 * Tracks the Interactable whose trigger the character is in, shows a button prompt while it is
 * there, and calls its Act when the Interact key or pad button is pressed. Start reads both
 * bindings from InputManager.
 */
using UnityEngine;

public class Interactor : MonoBehaviour
{
    public Interactable m_interactable;
    public GameObject buttonCanvas;

    private KeyCode m_interactKey;
    private KeyCode m_interactPad;


    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<Interactable>() != null)
        {
            buttonCanvas.SetActive(true);
            // Entering a second Interactable replaces the stored one.
            m_interactable = other.GetComponent<Interactable>();
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.GetComponent<Interactable>() != null)
        {
            buttonCanvas.SetActive(false);

            // Leaving any Interactable clears the reference and hides the prompt, even if another
            // one is still overlapping.
            m_interactable = null;
        }
    }

    // Use this for initialization
    void Start()
    {
        m_interactKey = Singleton<InputManager>.Instance.FindInputKeyCode("Interact", InputType.Keyboard);
        m_interactPad = Singleton<InputManager>.Instance.FindInputKeyCode("Interact", InputType.Gamepad);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(m_interactKey) || Input.GetKeyDown(m_interactPad))
        {
            if (m_interactable != null)
            {
                m_interactable.Act(this);
            }
        }
    }
}
