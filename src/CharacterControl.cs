using UnityEngine;

// A parent class for character components
// This helps with functions that may need to be control on a case by case basis
public class CharacterControl : MonoBehaviour
{
    /// <summary>
    /// Subclasses check this in FixedUpdate. False stops input-driven movement without disabling
    /// the component.
    /// </summary>
    protected bool m_isControllable = true;

    // Use this function to set the controllable true or false
    public void SetIsControllable(bool setBool)
    {
        m_isControllable = setBool;
    }
}
