using UnityEngine;

/// <summary>
/// Counts play time while recording; a time trial records from the start.
/// </summary>
public class Stopwatch : MonoBehaviour
{
    // Whole hours, minutes and seconds, as CakePickUp parses them
    public string m_hours = "0";
    public string m_minutes = "0";
    public string m_seconds = "0";

    private bool m_recordTime;
    private float m_time;

    void Start()
    {
        m_recordTime = Singleton<GameMgr>.Instance.isTimed;
    }

    void Update()
    {
        if (m_recordTime)
        {
            m_time += Time.deltaTime;
            int totalSeconds = (int)m_time;
            m_hours = (totalSeconds / 3600).ToString();
            m_minutes = (totalSeconds / 60 % 60).ToString("00");
            m_seconds = (totalSeconds % 60).ToString("00");
        }
    }

    public void SetRecordTimeBool(bool recordTime)
    {
        m_recordTime = recordTime;
    }
}
