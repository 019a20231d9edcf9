using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The inventory canvas: each item goes into the next empty slot, described in the chosen language.
/// </summary>
public class InventoryUI : MonoBehaviour
{
    public Text[] m_itemSlots;

    // Shows an item collected in an earlier session
    public void Init(Pickupable item)
    {
        SetItemSlot(item);
    }

    public void SetItemSlot(Pickupable item)
    {
        foreach (Text slot in m_itemSlots)
        {
            // Items past the last slot are not shown
            if (slot.text == string.Empty)
            {
                slot.text = Describe(item);
                return;
            }
        }
    }

    private string Describe(Pickupable item)
    {
        if (Singleton<GameMgr>.Instance.isKorean)
        {
            return item.k_description;
        }
        if (Singleton<GameMgr>.Instance.isChinese)
        {
            return item.c_description;
        }
        return item.m_description;
    }
}
