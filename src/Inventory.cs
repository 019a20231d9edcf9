using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Player inventory: rebuilds the session list from saved pickup IDs and toggles the inventory
/// canvas with the Inventory key or pad button.
/// </summary>
public class Inventory : CharacterControl
{
    private InventoryUI m_inventoryUI;

    private KeyCode m_inventoryKey;
    private KeyCode m_inventoryPad;
    private bool m_inventoryIsActive;

    // Items collected in current game session
    public List<Pickupable> m_pickupables = new List<Pickupable>();
    // Items collected in past and current game sessions
    public List<Pickupable> m_pickupablesDatabase = new List<Pickupable>();

    void Start()
    {
        Init();
    }

    private void Init()
    {
        m_inventoryIsActive = false;

        // referene of InventoryUI Component from Hierarchy
        m_inventoryUI = FindObjectOfType<InventoryUI>();

        // Disable Canvas at start
        m_inventoryUI.GetComponent<Canvas>().enabled = m_inventoryIsActive;

        // Load all previously collected items
        foreach(Pickupable item in m_pickupablesDatabase)
        {
            // 1 = collected, 0 is Default
            int itemIsCollected = PlayerPrefs.GetInt(item.m_pickupableID, 0);

            // Only a stored 1 counts as collected; a missing ID reads as 0, so unsaved items stay
            // out of the session list.
            if (itemIsCollected == 1)
            {
                m_inventoryUI.Init(item);

                // Add previously collected item to current game session
                m_pickupables.Add(item);
            }
        }

        // Set keys from input manager
        m_inventoryKey = Singleton<InputManager>.Instance.FindInputKeyCode("Inventory", InputType.Keyboard);
        // Both bindings are read once here, so rebinding during play has no effect until Init runs
        // again.
        m_inventoryPad = Singleton<InputManager>.Instance.FindInputKeyCode("Inventory", InputType.Gamepad);
    }

    // Update is called once per frame
    void Update()
    {
        // If character controllable is enabled
            if (m_isControllable)
        {
            // Once Input keys are pressed
            if(Input.GetKeyDown(m_inventoryKey) || Input.GetKeyDown(m_inventoryPad))
            {
                //  Is active = true/false
                m_inventoryIsActive = !m_inventoryIsActive;
                // Canvas is disabled if isActive is false
                m_inventoryUI.GetComponent<Canvas>().enabled = m_inventoryIsActive;
            }
        }
        // Losing control force-closes the canvas, so it never stays open through a cutscene or
        // death and the next key press reopens it.
        if (!m_isControllable && m_inventoryIsActive)
        {
            m_inventoryUI.GetComponent<Canvas>().enabled = false;
            m_inventoryIsActive = false;
        }
    }

    // Set pickupable inside an item slot
    public void AddItem(Pickupable item)
    {
        // Nothing is written to PlayerPrefs here and duplicates are not checked; the same item can
        // be added more than once.
        m_pickupables.Add(item);

        m_inventoryUI.SetItemSlot(item);
    }
}
