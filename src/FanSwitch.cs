/*
 * Toggles a fan switch whose state persists in PlayerPrefs under m_switchID. 1 means on: the first
 * child, the red switch, is hidden and every listed FlyArea is active. 0 means off, the reverse.
 * Start restores the saved state, and Act, called through Interactor, flips it and saves the new
 * value.
 */
using UnityEngine;

public class FanSwitch : Interactable
{
    public string m_switchID;
    public FlyArea[] m_flyArealist;

    private GameObject m_redSwitch;

    // Use this for initialization
    void Start()
    {
        m_redSwitch = transform.GetChild(0).gameObject;

        // A key never saved reads as 0, so a new switch starts off; any other stored value matches
        // neither branch and leaves the objects as placed.
        if (PlayerPrefs.GetInt(m_switchID) == 1)
        {
            m_redSwitch.SetActive(false);
            foreach (FlyArea flyArea in m_flyArealist)
            {
                flyArea.gameObject.SetActive(true);
            }
        }
        else if(PlayerPrefs.GetInt(m_switchID) == 0)
        {
            m_redSwitch.SetActive(true);
            foreach (FlyArea flyArea in m_flyArealist)
            {
                flyArea.gameObject.SetActive(false);
            }
        }
    }

    public override void Act(Interactor interactor)
    {
        if (m_redSwitch.activeInHierarchy)
        {
            PlayerPrefs.SetInt(m_switchID, 1);
            m_redSwitch.SetActive(false);

            foreach(FlyArea flyArea in m_flyArealist)
            {
                flyArea.gameObject.SetActive(true);
            }
        }
        else if (!m_redSwitch.activeInHierarchy)
        {
            PlayerPrefs.SetInt(m_switchID, 0);
            m_redSwitch.SetActive(true);

            foreach (FlyArea flyArea in m_flyArealist)
            {
                flyArea.gameObject.SetActive(false);
            }
        }
    }

}
