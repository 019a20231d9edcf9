using UnityEngine;

/* Hazards e.g. spikes can be applied to this script
 * only when collider type is Trigger
*/

public class KillerObject : MonoBehaviour
{

    /// <summary>
    /// Damage per hit; left at 0 in the Inspector it becomes 1 at Start.
    /// </summary>
    public float m_damage;
    private float m_defaultDamage;

    //If killer object damages i.e. Spikes
    protected void OnTriggerStay2D(Collider2D other)
    {
        // Runs every physics step while overlapping; Killable's invulnerability window limits the
        // rate.
        if (other.GetComponent<Killable>() != null)
        {
            Killable killable = other.GetComponent<Killable>();
            ApplyDamage(killable);
        }
    }

    protected virtual void Start()
    {
        m_defaultDamage = 1f;

        if(m_damage == 0)
        {
            m_damage += m_defaultDamage;
        }
    }

    public void ApplyDamage(Killable killable)
    {
        killable.TakeDamage(m_damage, this);
    }
}
