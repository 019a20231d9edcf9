/*
 * Base for objects the Interactor can trigger; Act does nothing unless a subclass overrides it.
 */
using UnityEngine;

public class Interactable : MonoBehaviour
{
    public virtual void Act(Interactor interactor) { }
}
