/*
 * Drives the character's Animator bools and sprite flip from the ObjectPhysics velocity and
 * grounded state on each physics step, and offers direct state plays for damage, death and idle.
 * Key codes come from the InputManager singleton once in Start. The horizontal axis is read
 * alongside them, so both the keyboard and a stick turn the sprite.
 */
using UnityEngine;

public class CharacterAnimation : MonoBehaviour
{
    // Key binds
    KeyCode m_leftKey;
    KeyCode m_rightKey;
    KeyCode m_jumpKey;
    KeyCode m_leftPad;
    KeyCode m_rightPad;
    KeyCode m_jumpPad;

    // Physics component
    ObjectPhysics m_physics;
    Animator m_anim; // The anim controller
    SpriteRenderer m_rend; // The sprite renderer

    void Start()
    {
        // Find the animator and sprite renderer
        m_anim = GetComponent<Animator>();
        m_rend = GetComponent<SpriteRenderer>();

        // Gets the physics component if it exists
        if (GetComponent<ObjectPhysics>() != null)
        {
            m_physics = GetComponent<ObjectPhysics>();
        }

        // Grab the key bindings
        m_leftKey = Singleton<InputManager>.Instance.FindInputKeyCode("Left", InputType.Keyboard);
        m_rightKey = Singleton<InputManager>.Instance.FindInputKeyCode("Right", InputType.Keyboard);
        m_jumpKey = Singleton<InputManager>.Instance.FindInputKeyCode("Jump", InputType.Keyboard);
        m_jumpPad = Singleton<InputManager>.Instance.FindInputKeyCode("Jump", InputType.Gamepad);
    }

    void FixedUpdate()
    {
        PlayMovementAnimation();
    }

    // This function handles which animation to play based on the characters velocity value
    void PlayMovementAnimation()
    {
        // The flip needs the input direction and a velocity that is not opposite to it, so
        // pressing left while still moving right keeps the sprite facing right until velocity.x
        // reaches zero or below.
        if (m_physics.GetIsGrounded())
        {
            if (m_physics.m_velocity.x <= 0 && (Input.GetKey(m_leftKey) || Input.GetAxisRaw("Horizontal") < 0))
            {
                m_rend.flipX = true;
            }
            else if (m_physics.m_velocity.x >= 0 && (Input.GetKey(m_rightKey) || Input.GetAxisRaw("Horizontal") > 0))
            {
                m_rend.flipX = false;
            }

            // Running is set first and then replaced by idle only when velocity.x is exactly zero,
            // so a leftover speed such as 0.01 keeps the run animation.
            m_anim.SetBool("isIdle", false);
            m_anim.SetBool("isRunning", true);
            if (m_physics.m_velocity.x == 0)
            {
                m_anim.SetBool("isIdle", true);
                m_anim.SetBool("isRunning", false);
            }
        }
        // In the air, jumping is set and idle and running are cleared; the else branch clears
        // jumping once grounded, so together the two blocks set all three bools on every step.
        if (!m_physics.GetIsGrounded())
        {
            if (m_physics.m_velocity.x <= 0 && (Input.GetKey(m_leftKey) || Input.GetAxisRaw("Horizontal") < 0))
            {
                m_rend.flipX = true;
            }
            else if (m_physics.m_velocity.x >= 0 && (Input.GetKey(m_rightKey) || Input.GetAxisRaw("Horizontal") > 0))
            {
                m_rend.flipX = false;
            }

            m_anim.SetBool("isIdle", false);
            m_anim.SetBool("isRunning", false);
            m_anim.SetBool("isJumping", true);
        }
        else
        {
            m_anim.SetBool("isJumping", false);
        }
    }

    /// <summary>
    /// Animator.Play jumps straight to the named state instead of waiting for the bool-driven
    /// transitions.
    /// </summary>
    public void PlayTakeDamageAnimation()
    {
        m_anim.Play("TakeDamage");
    }

    public void PlayDeathAnimation()
    {
        m_anim.Play("Death");
    }

    public void PlayIdle()
    {
        m_anim.Play("Idle");
    }
}
