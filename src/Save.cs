using UnityEngine;

public class Save : MonoBehaviour
{
    // DialogueTrigger reads the 1 under the id and hides the finished dialogue on the next load
    public void AddFinishedDialogue(string dialogueID)
    {
        PlayerPrefs.SetInt(dialogueID, 1);
    }
}
