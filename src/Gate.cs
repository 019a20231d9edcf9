/*
 * Opens the gate when the interacting character's Inventory holds exactly 20 items, and otherwise
 * shows the gate dialogue.
 */
using UnityEngine;

public class Gate : Interactable
{
    private Animator m_animator;
    private Collider2D m_gateCollider;

    public GameObject gateDialogue;

    // Use this for initialization
    void Start()
    {
        m_animator = GetComponent<Animator>();
        // The blocking collider is on the parent object, not on this one.
        m_gateCollider = transform.parent.GetComponent<Collider2D>();
    }

    public override void Act(Interactor interactor)
    {
        int collectableCount = interactor.GetComponent<Inventory>().m_pickupables.Count;

        // With 19 items the dialogue shows; with more than 20, neither branch runs.
        if (collectableCount == 20)
        {
            Debug.Log("A");
            m_animator.Play("Open");
            // After one second the parent collider is disabled and this object deactivated.
            Invoke("DisableCollider", 1f);
        }
        else if(collectableCount < 20)
        {
            gateDialogue.SetActive(true);
        }
    }

    private void DisableCollider()
    {
        m_gateCollider.enabled = false;
        gameObject.SetActive(false);
    }
}
