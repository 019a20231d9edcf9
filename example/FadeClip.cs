using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stands in for the fader's animation clip, which the scene would hold: while the Animator's Fade
/// bool is set the black image fades in over a second, else it fades out.
/// </summary>
public class FadeClip : MonoBehaviour
{
    void Update()
    {
        Image image = GetComponent<Image>();
        float step = GetComponent<Animator>().GetBool("Fade") ? Time.deltaTime : -Time.deltaTime;
        image.color = new Color(0f, 0f, 0f, Mathf.Clamp(image.color.a + step, 0f, 1f));
    }
}
