using UnityEngine;

// Requires the character to have a physics component
[RequireComponent(typeof(ObjectPhysics))]
public class CharacterJump : CharacterControl
{
    // Jump variable to add to jump force
    public float m_jumpVelocity;

    // Numbers the edit the jump acceleration values
    public float m_fallingMultiplier;
    public float m_lowJumpMultiplier;

    // The characters physics component
    ObjectPhysics m_physics;

    // An instance of the flight script if the character can fly
    CharacterFly m_characterFly;

    Rigidbody2D m_rigidBody;

    private bool m_canJump;
    private bool m_hasJumped;
    private bool m_jumpIsPressed;

    KeyCode m_jumpPad;
    KeyCode m_jumpKey;

    void Start()
    {
        Init();
    }

    void Init()
    {
        m_rigidBody = GetComponent<Rigidbody2D>();
        m_jumpKey = Singleton<InputManager>.Instance.FindInputKeyCode("Jump", InputType.Keyboard);
        m_jumpPad = Singleton<InputManager>.Instance.FindInputKeyCode("Jump", InputType.Gamepad);

        // Gets the character component
        m_physics = GetComponent<ObjectPhysics>();
        // If the character has the flight script, find it here
        if (GetComponent<CharacterFly>() != null)
        {
            m_characterFly = GetComponent<CharacterFly>();
        }
    }

    void Update()
    {
        // Polled in Update because key-down lasts one frame and FixedUpdate can miss it. The flag
        // carries the press to the next physics step.
        if (Input.GetKeyDown(m_jumpKey) || Input.GetKeyDown(m_jumpPad))
        {
            if (m_physics.GetIsGrounded())
            {
                m_canJump = true;
            }
        }
    }

    void FixedUpdate()
    {
        if (m_isControllable)
        {
            if (m_canJump)
            {
                Jump();
            }
            ModifyJump();         
        }
    }

    void Jump()
    {
        // If the character is airborne by then, m_canJump stays set and the jump fires on the next
        // grounded step.
        if (m_physics.GetIsGrounded())
        {
            m_physics.m_velocity.y = m_jumpVelocity;
            m_hasJumped = true;
            m_canJump = false;           
        }
    }

    void ModifyJump()
    {
        // Flight owns gravity, so the jump modifiers are skipped during flight and the fall after
        // it.
        bool isFlying = m_characterFly != null && m_characterFly.m_isFlying;

        // Falling after a jump uses m_fallingMultiplier. Rising with the key and the pad button
        // released uses m_lowJumpMultiplier, so short taps give lower jumps.
        if (m_physics.m_velocity.y < 0 && m_hasJumped && !isFlying)
        {
            m_physics.m_gravityModifier = m_fallingMultiplier;
        }
        else if (m_physics.m_velocity.y > 0 && m_hasJumped &&  !Input.GetKey(m_jumpKey) && !Input.GetKey(m_jumpPad) && !isFlying)
        {
            m_physics.m_gravityModifier = m_lowJumpMultiplier;
        }
        else if (m_physics.m_velocity.y == 0 && m_physics.GetIsGrounded())
        {
            // Resets only when grounded with vertical velocity exactly 0.
            m_hasJumped = false;
            m_physics.m_gravityModifier = 1f;
        }
    }
}
