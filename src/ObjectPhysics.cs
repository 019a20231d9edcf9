using UnityEngine;

/// <summary>
/// Moves the body by its velocity each physics step, under gravity, stopping at solid colliders.
/// </summary>
[RequireComponent(typeof(Rigidbody2D))]
public class ObjectPhysics : MonoBehaviour
{
    // Gap kept between the body and what it stands on, so a resting body never overlaps it
    private const float k_shellRadius = 0.01f;

    public float m_gravityModifier = 1f;

    // The controls set the target; x is taken from it each step
    public Vector2 m_targetVelocity;
    public Vector2 m_velocity;

    private bool m_isGrounded;
    private Rigidbody2D m_rigidBody;
    private RaycastHit2D[] m_hitBuffer = new RaycastHit2D[16];

    void Awake()
    {
        m_rigidBody = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        m_velocity += Physics2D.gravity * m_gravityModifier * Time.deltaTime;
        m_velocity.x = m_targetVelocity.x;

        m_isGrounded = false;

        Vector2 move = m_velocity * Time.deltaTime;
        Move(new Vector2(move.x, 0f));
        Move(new Vector2(0f, move.y));
    }

    // Moves along one axis; a hit stops the move and zeroes that part of the velocity
    private void Move(Vector2 move)
    {
        float distance = move.magnitude;
        if (distance == 0f)
        {
            return;
        }

        int count = m_rigidBody.Cast(move, m_hitBuffer, distance + k_shellRadius);
        for (int i = 0; i < count; i++)
        {
            distance = Mathf.Min(distance, m_hitBuffer[i].distance - k_shellRadius);

            if (move.y != 0f)
            {
                // Stopped on the way down by ground
                m_isGrounded = m_isGrounded || m_hitBuffer[i].normal.y > 0f;
                m_velocity.y = 0f;
            }
            else
            {
                m_velocity.x = 0f;
            }
        }
        transform.position = transform.position + (Vector3)(move.normalized * distance);
    }

    public bool GetIsGrounded()
    {
        return m_isGrounded;
    }
}
