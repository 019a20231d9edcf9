/*
 * Base collectible. On start it hides itself if its ID is saved as collected and the game is not
 * timed. While a Pickup component overlaps it, it calls OnPickUp, which by default hides its
 * renderer and collider.
 */
using UnityEngine;

public class Pickupable : MonoBehaviour
{
    public string m_pickupableID;

    public string m_description;
    public string k_description;
    public string c_description;

    void Start()
    {
        if(Singleton<GameMgr>.Instance.isTimed == false)
        {

            if (PlayerPrefs.GetInt(m_pickupableID, 0) == 1)
            {
                gameObject.SetActive(false);
            }
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.GetComponent<Pickup>() != null)
        {
            OnPickUp();
        }
    }

    public virtual void OnPickUp()
    {
        gameObject.GetComponent<Renderer>().enabled = false;
        gameObject.GetComponent<Collider2D>().enabled = false;
    }
}
