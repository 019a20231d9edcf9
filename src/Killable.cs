using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Applies hazard damage with 1 s of invulnerability, handles death at zero HP and respawns after 2
/// s.
/// </summary>
[RequireComponent(typeof(CharacterStats))]

public class Killable : MonoBehaviour
{

    CharacterAnimation m_characterAnimation;
    CharacterStats m_characterStats;
    ObjectPhysics m_physics;
    CameraController m_cameraController;
    Collider2D m_characterCollider;

    KillerObject m_damageSource;

    CharacterFly charFly;
    CharacterMovement charMovement;

    private bool m_canTakeDamage;

    private int m_deathCount;

    private List<CharacterControl> m_controls = new List<CharacterControl>();

    // Use this for initialization
    void Start()
    {
        Init();
    }

    private void Init()
    {
        m_canTakeDamage = true;

        // Reads the same Deaths key as CharacterStats and keeps its own count, which is written
        // back on each death.
        m_deathCount = PlayerPrefs.GetInt("Deaths", 0);

        // Get references of components & gameobjects
        if (GetComponent<CharacterAnimation>() != null)
        {
            m_characterAnimation = GetComponent<CharacterAnimation>();
        }
        charFly = GetComponent<CharacterFly>();
        charMovement = GetComponent<CharacterMovement>();

        m_cameraController = FindObjectOfType<CameraController>();

        m_characterStats = GetComponent<CharacterStats>();
        m_physics = GetComponent<ObjectPhysics>();
        m_characterCollider = GetComponent<Collider2D>();

        m_controls = GetComponents<CharacterControl>().ToList();
    }

    public void TakeDamage(float damage, KillerObject damageSource)
    {
        if (m_canTakeDamage == true)
        {
            // Subtract damage 
            m_characterStats.m_HitPoints -= damage;

            // Get damage source when damaged (from KillerObject) optional for testing purposes | can be applied to other functions
            m_damageSource = damageSource;

            // Make changes to hp bar
            m_characterStats.UpdateHpBar();

            // Damage is blocked for 1 s, so a hazard's per-frame trigger stay costs one hit per
            // second, not one per frame.
            m_canTakeDamage = false;

            // Play damge reaction
            m_characterAnimation.PlayTakeDamageAnimation();
            m_physics.m_velocity.y = 2f;

            Invoke("SetCanTakeDamage", 1f);

            // OnDeath is called after every hit and checks for zero itself.
            OnDeath();
        }
    }

    //When hit points reach zero = death
    public void OnDeath()
    {
        // The exact compare works because the HitPoints setter clamps overshoot to 0.
        if (m_characterStats.m_HitPoints == 0f)
        {
            charFly.m_canFly = false;
            Debug.Log("fly +" + charFly.m_canFly);

            charMovement.m_maxVelocity = 0f;
            m_cameraController.SetCanFollow(false);
            //Play death animation
            m_characterAnimation.PlayDeathAnimation();
            m_physics.m_velocity.y = 2f;
            // Disabling the collider stops the hazard from hitting again while dead, until Respawn
            // turns it back on.
            m_characterCollider.enabled = false;

            m_deathCount++;
            PlayerPrefs.SetInt("Deaths", m_deathCount);

            SetCharacterControllersActiveness(false);

            //Go to most recent point
            Invoke("Respawn", 2f);
        }
    }

    public void SetCanTakeDamage()
    {
        m_canTakeDamage = true;
    }

    /*
	 * Behaviours when called upon
	 */
    private void Respawn()
    {
        // Go to respawn point
        this.transform.position = m_characterStats.m_respawnPoint;
        // Restores the speed zeroed in OnDeath to this fixed value, not to what it was before.
        charMovement.m_maxVelocity = 1.5f;
        m_cameraController.SetCanFollow(true);

        //Play NOT dead animation
        m_characterAnimation.PlayIdle();

        m_characterCollider.enabled = true;

        //Reset/replenish hit points
        m_characterStats.m_HitPoints += 1f;

        // Update Hp bar to new value
        m_characterStats.UpdateHpBar();

        m_characterStats.UpdateDeathCount(m_deathCount);

        SetCharacterControllersActiveness(true);
    }

    /// <summary>
    /// Toggles SetIsControllable on every CharacterControl on this object, including Inventory.
    /// </summary>
    private void SetCharacterControllersActiveness(bool isActive)
    {
        // If character die, stop all other character behaviours
        foreach (CharacterControl characterController in m_controls)
        {
            characterController.SetIsControllable(isActive);
            // Target velocity is cleared once for each control; the result is the same as clearing
            // it once.
            m_physics.m_targetVelocity = Vector2.zero;
        }
    }
}
