/*
 * Starts a single LeanTween movement when the object starts. Left and Right move along x and Up
 * and Down along y, by m_distance over m_time seconds with the chosen easing. When m_isRepeating
 * is set, the tween keeps ping-ponging between the start and the target; otherwise it runs once
 * and stops.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectMovement : MonoBehaviour
{
    [SerializeField] LeanTweenType m_movementType;
    [SerializeField] MovementDirection m_movementDirection;

    [Space]

    [SerializeField] float m_time;
    [SerializeField] float m_distance;

    [SerializeField] bool m_isRepeating;

    private Transform m_objectTransform;

    // Use this for initialization
    void Start()
    {
        Init();
    }

    private void Init()
    {
        m_objectTransform = GetComponent<Transform>();

        // The target comes from the position read here, so the movement is relative to where the
        // object sits when Start runs.
        MoveObject();
    }

    private void MoveObject()
    {
        if(m_isRepeating == true)
        {
            if (m_movementDirection == MovementDirection.Left)
            {
                // For example, at x = 3 with distance 2, Left targets x = 1 and Right targets x =
                // 5.
                LeanTween.moveX(gameObject, m_objectTransform.position.x - m_distance, m_time).setEase(m_movementType).setLoopPingPong();
            }

            if (m_movementDirection == MovementDirection.Right)
            {
                LeanTween.moveX(gameObject, m_objectTransform.position.x + m_distance, m_time).setEase(m_movementType).setLoopPingPong();
            }

            if (m_movementDirection == MovementDirection.Up)
            {
                LeanTween.moveY(gameObject, m_objectTransform.position.y + m_distance, m_time).setEase(m_movementType).setLoopPingPong();
            }

            if (m_movementDirection == MovementDirection.Down)
            {
                LeanTween.moveY(gameObject, m_objectTransform.position.y - m_distance, m_time).setEase(m_movementType).setLoopPingPong();
            }
        }

        // A direction matching none of the four cases starts no tween.
        if (m_isRepeating == false)
        {
            if (m_movementDirection == MovementDirection.Left)
            {
                LeanTween.moveX(gameObject, m_objectTransform.position.x - m_distance, m_time).setEase(m_movementType);
            }

            if (m_movementDirection == MovementDirection.Right)
            {
                LeanTween.moveX(gameObject, m_objectTransform.position.x + m_distance, m_time).setEase(m_movementType);
            }

            if (m_movementDirection == MovementDirection.Up)
            {
                LeanTween.moveY(gameObject, m_objectTransform.position.y + m_distance, m_time).setEase(m_movementType);
            }

            if (m_movementDirection == MovementDirection.Down)
            {
                LeanTween.moveY(gameObject, m_objectTransform.position.y - m_distance, m_time).setEase(m_movementType);
            }
        }
        
    }

}
