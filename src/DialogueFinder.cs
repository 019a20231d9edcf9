/*
 * Starts a dialogue when this object enters a trigger tagged AutoDialogue or AutoDialogueRepeat.
 * While a dialogue is open, the interact key, the pad button or the left mouse button advances it
 * through DialogueManager. Leaving an AutoDialogue trigger ends the dialogue and deactivates that
 * trigger. Leaving a repeatable trigger does neither, so the trigger stays active and starts its
 * dialogue again on the next entry.
 */
using UnityEngine;

public class DialogueFinder : MonoBehaviour
{
    public bool inDialogue;
    KeyCode m_interactKey;
    KeyCode m_interactPad;

    void Start()
    {
        m_interactKey = Singleton<InputManager>.Instance.FindInputKeyCode("Interact", InputType.Keyboard);
        m_interactPad = Singleton<InputManager>.Instance.FindInputKeyCode("Interact", InputType.Gamepad);
    }

    void Update()
    {
        if (inDialogue)
        {
            if (Input.GetKeyDown(m_interactKey) || Input.GetKeyDown(m_interactPad) || Input.GetKeyDown(KeyCode.Mouse0))
            {
                FindObjectOfType<DialogueManager>().DisplayNextSentence();
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "AutoDialogue" || collision.gameObject.tag=="AutoDialogueRepeat")
        {
            inDialogue = true;
            collision.GetComponent<DialogueTrigger>().TriggerDialogue();

        }

    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "AutoDialogue")
        {
            FindObjectOfType<DialogueManager>().EndDialogue();
            inDialogue = false;
            collision.gameObject.SetActive(false);
        }
    }

}
