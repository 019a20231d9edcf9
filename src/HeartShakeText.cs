using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the death count next to the heart.
/// </summary>
public class HeartShakeText : MonoBehaviour
{
    public void UpdateText(int deathCount)
    {
        GetComponent<Text>().text = deathCount.ToString();
    }
}
