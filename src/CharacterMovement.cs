/*
 * Turns left and right input into a horizontal target velocity on the character's ObjectPhysics.
 * Update reads the keys and the horizontal axis into two flags. When the inherited
 * m_isControllable allows it, FixedUpdate accelerates the target velocity toward the pressed side
 * up to m_maxVelocity. The same input also moves the rayFollow object to one of two local x
 * offsets. DialogueManager sets m_maxVelocity to zero during dialogue, which holds the clamped
 * speed at zero.
 */
using UnityEngine;

// Requires the character to have a physics component
[RequireComponent(typeof(ObjectPhysics))]
public class CharacterMovement : CharacterControl
{
    // Keys
    KeyCode m_leftKey;
    KeyCode m_rightKey;

    // Movement booleans
    private bool m_canMoveLeft;
    private bool m_canMoveRight;

    // Rigid body for physics
    Rigidbody2D m_rigidBody;
    ObjectPhysics m_physics;
    private Vector2 m_currentVelocity;

    // Max velocity and acceleration
    public float m_maxVelocity;
    public float m_acceleration;

    public GameObject rayFollow;

    public float distFromMinaL;
    public float distFromMinaR;


    void Start()
    {
        Init();
    }

    void Init()
    {
        // Grabs the keycodes from the inputmanager
        m_leftKey = Singleton<InputManager>.Instance.FindInputKeyCode("Left", InputType.Keyboard);
        m_rightKey = Singleton<InputManager>.Instance.FindInputKeyCode("Right", InputType.Keyboard);

        // Sets the rigidbody and the character phsyics component
        m_rigidBody = GetComponent<Rigidbody2D>();
        m_physics = GetComponent<ObjectPhysics>();
    }

    // Update is called once per frame
    void Update()
    {
        PlayerControls();
    }

    void FixedUpdate()
    {
        if (m_isControllable)
        {
            Move();
        }
    }

    // The player input values
    void PlayerControls()
    {
        // A left press moves rayFollow to distFromMinaR and a right press moves it to
        // distFromMinaL; its y is kept and its z is set to 0.
        if (Input.GetKey(m_leftKey) || Input.GetAxisRaw("Horizontal") < 0)
        {
            m_canMoveLeft = true;
            SwitchTargetR();
        }
        else if(Input.GetKeyUp(m_leftKey) || Input.GetAxisRaw("Horizontal") < .19f){
            m_canMoveLeft = false;
        }

        if (Input.GetKey(m_rightKey) || Input.GetAxisRaw("Horizontal") > 0)
        {
            m_canMoveRight = true;
            SwitchTargetL();
        }
        else if (Input.GetKeyUp(m_rightKey) || Input.GetAxisRaw("Horizontal") > -.19f)
        {
            m_canMoveRight = false;
        }
    }

    void Move()
    {
        if (m_canMoveLeft)
        {
            // Each step adds m_acceleration and clamps the result between -m_maxVelocity and 0.
            // With an acceleration of 0.5 and a maximum of 3, a standing character reaches -3
            // after six steps. The upper bound of 0 drops any rightward target speed at once.
            m_physics.m_targetVelocity += Vector2.left * m_acceleration;
            m_physics.m_targetVelocity = new Vector2(
                Mathf.Clamp(m_physics.m_targetVelocity.x, -m_maxVelocity, 0),
                m_physics.m_targetVelocity.y); ;
        }

        if (m_canMoveRight)
        {
            m_physics.m_targetVelocity += Vector2.right * m_acceleration;
            m_physics.m_targetVelocity = new Vector2(
                Mathf.Clamp(m_physics.m_targetVelocity.x, 0, m_maxVelocity),
                m_physics.m_targetVelocity.y); ;
        }
        // With neither flag set, the whole target velocity, vertical part included, is reset to
        // zero, so the character stops without slowing down.
        if (!m_canMoveLeft && !m_canMoveRight)
        {
            m_physics.m_targetVelocity = Vector2.zero;
        }
    }

    private void SwitchTargetL()
    {
        rayFollow.transform.localPosition = new Vector3(distFromMinaL, rayFollow.transform.localPosition.y, 0);
    }

    private void SwitchTargetR()
    {
        rayFollow.transform.localPosition = new Vector3(distFromMinaR, rayFollow.transform.localPosition.y, 0);
    }
}
