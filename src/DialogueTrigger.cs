/*
 * Holds one dialogue per language and, when triggered, passes the one that matches the GameMgr
 * language flags to DialogueManager. A trigger whose ID is stored in PlayerPrefs as 1 disables
 * itself in Awake.
 */
using UnityEngine;

public class DialogueTrigger : MonoBehaviour
{
    public string m_dialogueID;

    public bool isKorean;
    public bool isChinese;

    public Dialogue engDialogue;
    public Dialogue korDialogue;
    public Dialogue chiDialogue;
    void Awake()
    {
        // The flags are copied only once, so this trigger does not see a language change made
        // later.
        isKorean = Singleton<GameMgr>.Instance.isKorean;
        isChinese = Singleton<GameMgr>.Instance.isChinese;

        if (PlayerPrefs.GetInt(m_dialogueID, 0) == 1)
        {
            this.gameObject.SetActive(false);
        }
    }

    public void TriggerDialogue()
    {

        if (!isKorean && !isChinese)
        {
            Singleton<DialogueManager>.Instance.StartDialogue(engDialogue);
        }

        if (isKorean && !isChinese)
        {
            Singleton<DialogueManager>.Instance.StartDialogue(korDialogue);
        }
        if (!isKorean && isChinese)
        {
            Singleton<DialogueManager>.Instance.StartDialogue(chiDialogue);
        }

        // Only AutoDialogue triggers pass their ID to Save; repeatable triggers do not.
        if (this.gameObject.tag=="AutoDialogue")
        {
            Singleton<Save>.Instance.AddFinishedDialogue(m_dialogueID);
        }

    }


}
