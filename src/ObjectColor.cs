/*
 * Fades this object to m_alphaFadeValue over half a second when a character with CharacterStats
 * enters its trigger, and back to full opacity on exit.
 */
using UnityEngine;

public class ObjectColor : MonoBehaviour {

    public float m_alphaFadeValue;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<CharacterStats>() != null)
        {
            LeanTween.alpha(gameObject, m_alphaFadeValue, 0.5f);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.GetComponent<CharacterStats>() != null)
        {
            LeanTween.alpha(gameObject, 1f, 0.5f);
        }
    }
}
