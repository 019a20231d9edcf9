using UnityEngine;

public class CameraController : MonoBehaviour
{
    public CharacterMovement m_target;
    public Vector3 m_offset;

    private bool m_canFollow = false;

    private Transform m_cameraTransform;
    private void Start()
    {
        // Needs a CharacterMovement in the scene. Any inspector value of m_target is replaced
        // here.
        m_canFollow = true;
        // Find the player with the script
        m_target = FindObjectOfType<CharacterMovement>();

        m_cameraTransform = GetComponent<Transform>();
    }

    // Using LateUpdate for camera movements to make sure the target has moved before it
    void LateUpdate()
    {
        FollowTarget(m_target.transform);
    }

    public void FollowTarget(Transform target)
    {
        // Updates the camera position based on the passed transform
        if (m_canFollow)
        {
            // Moves straight to the target with no smoothing. m_offset.z sets the camera depth
            // relative to the target.
            m_cameraTransform.position = target.position + m_offset;
        }
    }

    /// <summary>
    /// While this is false, the camera stays where it last was.
    /// </summary>
    public void SetCanFollow(bool canFollow)
    {
        m_canFollow = canFollow;
    }
}
