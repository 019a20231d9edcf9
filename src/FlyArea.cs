/*
 * Tells a CharacterFly whether it is inside this trigger: true on every physics step it stays
 * inside, false when it exits.
 */
using UnityEngine;

public class FlyArea : MonoBehaviour
{
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.GetComponent<CharacterFly>() != null)
        {
            CharacterFly player = other.GetComponent<CharacterFly>();
            player.SetIsInsideFlyArea(true);
            
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.GetComponent<CharacterFly>() != null)
        {
            CharacterFly player = other.GetComponent<CharacterFly>();
            player.SetIsInsideFlyArea(false);
        }
    }
}
