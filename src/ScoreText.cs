using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the time trial's time.
/// </summary>
public class ScoreText : MonoBehaviour
{
    public void UpdateText(string time)
    {
        GetComponent<Text>().text = time;
    }
}
