/*
 * Passes each Pickupable whose trigger the character enters to the Inventory on the same object,
 * which RequireComponent adds if it is missing.
 */
using UnityEngine;

[RequireComponent(typeof(Inventory))]

public class Pickup : MonoBehaviour
{
    private Inventory m_inventory;

    void Awake()
    {
        if(GetComponent<Inventory>() != null)
        {
            m_inventory = GetComponent<Inventory>();
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<Pickupable>() != null)
        {
            Pickupable pickup = other.GetComponent<Pickupable>();

            m_inventory.AddItem(pickup);
        }
    }

}
