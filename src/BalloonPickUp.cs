/*
 * Hides the balloon as soon as any collider carrying CharacterStats enters its trigger.
 */
using UnityEngine;

public class BalloonPickUp : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if( other.GetComponent<CharacterStats>() != null)
        {
            gameObject.SetActive(false);
        }
        
    }
}
