using UnityEngine;

/// <summary>
/// Gives the scene's one T, adding it on a new GameObject when the scene has none.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T m_instance;

    public static T Instance
    {
        get
        {
            // A destroyed instance reads as null, so a new scene finds its own
            if (m_instance == null)
            {
                m_instance = FindObjectOfType<T>();
            }
            if (m_instance == null)
            {
                m_instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return m_instance;
        }
    }
}
