/*
 * Shows dialogue sentences in a UI canvas and types each one out a character per frame.
 * StartDialogue freezes the player by setting its maximum run speed and jump velocity to zero,
 * queues the sentences and shows the first. DisplayNextSentence shows the next sentence or ends
 * the dialogue. EndDialogue hides the canvas and restores the values that Start saved.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogueManager : Singleton<DialogueManager>
{
    public Text nameText;
    public Text dialogueText;

    public GameObject player;
    public GameObject Canvas;

    public bool ended;

    private float origVel;
    private float origJump;

    private Queue<string> sentences;

    void Start()
    {

        origVel = player.GetComponent<CharacterMovement>().m_maxVelocity;
        origJump = player.GetComponent<CharacterJump>().m_jumpVelocity;

        sentences = new Queue<string>();
    }

    public void StartDialogue(Dialogue dialogue)
    {

        ended = false;
        Canvas.SetActive(true);
        player.GetComponent<CharacterMovement>().m_maxVelocity = 0;
        player.GetComponent<CharacterJump>().m_jumpVelocity = 0;
        // An empty or null name falls back to a fixed speaker label; any other name gets a
        // trailing colon.
        if (dialogue.name == string.Empty || dialogue.name == null)
        {
            nameText.text = "Mina:";
        }
        else
        {
            nameText.text = dialogue.name + ":";
        }

        sentences.Clear();

        foreach (string sentence in dialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }

        DisplayNextSentence();

    }


    public void DisplayNextSentence()
    {
        // The press after the last sentence finds the queue empty and closes the dialogue.
        if (sentences.Count == 0)
        {
            EndDialogue();
            return;
        }
        string sentence = sentences.Dequeue();
        // Stopping the running typewriter first keeps two sentences from writing into the text at
        // once; a sentence still being typed is cut off and replaced.
        StopAllCoroutines();
        StartCoroutine(TypeSentence(sentence));
    }

    IEnumerator TypeSentence(string sentence)
    {
        dialogueText.text = string.Empty;

        // One character is added per frame, so a 30-character sentence takes 30 frames to appear
        // in full.
        foreach (char letter in sentence.ToCharArray())
        {
            dialogueText.text += letter;
            yield return null;
        }
    }

    public void EndDialogue()
    {
        Canvas.SetActive(false);
        player.GetComponent<CharacterMovement>().m_maxVelocity = origVel;
        player.GetComponent<CharacterJump>().m_jumpVelocity = origJump;
        sentences.Clear();
        dialogueText.text = string.Empty;
        ended = true;
    }

}
