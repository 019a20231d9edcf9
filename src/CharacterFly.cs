/*
 * Lets the character fly while a fly key or pad button is held inside a fly area and hit points
 * are above zero. Update turns the input, the area flag set from outside through
 * SetIsInsideFlyArea and the hit points into m_canFly. FixedUpdate then writes the ObjectPhysics
 * velocity and gravity modifier. m_isFlying stays true until the character is grounded, and
 * CharacterJump reads it to skip its own gravity multipliers.
 */
using UnityEngine;

// Requires the character to have a physics component
[RequireComponent(typeof(ObjectPhysics))]
public class CharacterFly : CharacterControl
{
    public float m_thrust;
    public float m_maxFlightSpeed;

    KeyCode m_flyKey;
    KeyCode m_flyPad;

    ObjectPhysics m_physics;

    public bool m_canFly;
    private bool m_isInsideFlyArea;

    private CharacterStats charStats;

    public bool m_isFlying;

    void Start()
    {
        Init();
    }

    void Init()
    {
        m_physics = GetComponent<ObjectPhysics>();
        charStats = GetComponent<CharacterStats>();
        m_flyKey = Singleton<InputManager>.Instance.FindInputKeyCode("Fly", InputType.Keyboard);
        m_flyPad = Singleton<InputManager>.Instance.FindInputKeyCode("Fly", InputType.Gamepad);
    }

    void Update()
    {
        if ((Input.GetKey(m_flyKey) || Input.GetKey(m_flyPad)) && m_isInsideFlyArea && charStats.m_HitPoints > 0)
        {
            m_canFly = true;
        }
        else
        {
            if (charStats.m_HitPoints <= 0)
            {
                m_canFly = false;
            }
        }

        // Releasing the key or leaving the area ends flight; if flight was active, a gravity
        // modifier of 0.7 makes the descent gentler than the 1 used when not flying.
        if (Input.GetKeyUp(m_flyKey) || Input.GetKeyUp(m_flyPad) || !m_isInsideFlyArea)
        {
            if (m_isFlying)
            {
                m_physics.m_gravityModifier = 0.7f;
            }
            m_canFly = false;
        }

        if (m_physics.GetIsGrounded())
        {
            m_isFlying = false;
        }
    }

    void FixedUpdate()
    {
        if (m_isControllable)
        {
            Fly();
        }
    }

    void Fly()
    {
        if (m_canFly)
        {
            m_isFlying = true;
            // While flying, every physics step applies a negative gravity modifier and resets the
            // upward velocity to m_thrust, and the target vertical velocity is held between 0 and
            // m_maxFlightSpeed.
            m_physics.m_gravityModifier = -0.5f;
            m_physics.m_velocity.y = m_thrust;
            m_physics.m_targetVelocity = new Vector2(m_physics.m_targetVelocity.x, Mathf.Clamp(m_physics.m_targetVelocity.y, 0, m_maxFlightSpeed));
        }
        else if (!m_canFly && m_isInsideFlyArea)
        {
            m_physics.m_gravityModifier = 1f;
        }
    }

    public void SetIsInsideFlyArea(bool isInsideFlyArea)
    {
        m_isInsideFlyArea = isInsideFlyArea;
    }
}
