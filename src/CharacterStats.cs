using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds hit points, death count and the start and respawn points, restoring them from PlayerPrefs
/// on Start.
/// </summary>
public class CharacterStats : MonoBehaviour
{
    // Adds a checker if you want to start wherever you want within the level
    public bool m_debugMode;

    // serialized so that the character's hp can be tracked and checked on Editor
    [SerializeField] private float m_hitPoints;
    // Setup Health UI Slider
    public Slider m_hpBar; 
    // Heart UI Text
    private HeartShakeText m_heartShakeText;

    // Deathcount
    public int m_deathCount;

    private Transform m_transform;
    // Starting point is where the character started or with the most recent checkpoint
    private Vector2 m_startingPoint;
    private Vector2 m_defaultStartingPoint;

    // Respawnpoint is the point the character will respawn when killed
    public Vector2 m_respawnPoint;

    /// <summary>
    /// Setter clamps below zero to 0, so OnDeath can test for exactly zero, and it keeps the slider
    /// in step.
    /// </summary>
    public float m_HitPoints
    {
        get{ return m_hitPoints; }
        set
        {
            if (value < 0f)
                value = 0f;

            m_hitPoints = value;
            m_hpBar.value = value;
        }
    }

    // Use this for initialization
    void Start ()
    {
        Init();
    }

    private void Init()
    {
        m_heartShakeText = FindObjectOfType<HeartShakeText>();

        // Used only when no checkpoint is saved; debug mode ignores it and starts at the editor
        // position.
        m_defaultStartingPoint = new Vector2(1.45f, 2.20f);

        m_transform = GetComponent<Transform>();

        // Set respawn position
            // if debugMode is on; starting position is on Editor position
        if(m_debugMode == true)
        {
            m_startingPoint = this.transform.position;
        }
        // if debugmode is off; starting position is on past configuration
        else if(m_debugMode == false)
        {
            // Each axis falls back on its own, so a save holding only CheckpointX mixes the saved
            // X with the default Y.
            m_startingPoint = new Vector2(PlayerPrefs.GetFloat("CheckpointX", m_defaultStartingPoint.x), PlayerPrefs.GetFloat("CheckpointY", m_defaultStartingPoint.y));
            
        }
        m_deathCount = PlayerPrefs.GetInt("Deaths", 0);
        UpdateDeathCount(m_deathCount);

        // if it is a time trial
        if(Singleton<GameMgr>.Instance.isTimed == true)
        {
            // A time trial always starts with 1 HP, so any hit is fatal, and saved HP is ignored.
            m_HitPoints = 1f;
        }
        // else use the saved hit points
        else if(Singleton<GameMgr>.Instance.isTimed == false)
        {
            m_HitPoints = PlayerPrefs.GetFloat("HP", 3f);
        }
        // The respawn point starts equal to the start point; checkpoints are expected to overwrite
        // it later.
        m_transform.position = m_startingPoint;

        m_respawnPoint = m_startingPoint;
            // Update HP bar UI
        UpdateHpBar();
    }

    // Update Hp bar UI
    public void UpdateHpBar()
    {
        m_hpBar.value = m_HitPoints;
    }
    // Update Death count text UI
    public void UpdateDeathCount(int count)
    {
        m_deathCount = count;

        m_heartShakeText.UpdateText(m_deathCount);
    }
}
