using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class Quest
{
    public string QuestID;
    public List<Item> QuestItems;
    public bool isCompleted;
}

/// <summary>
/// Marks a quest completed once the inventory holds at least the required count of each of its items.
/// </summary>
public class QuestManager : MonoBehaviour
{
    public Inventory inventory;
    public List<Quest> QuestList;

    void OnEnable()
    {
        inventory.AddEventListener<PickupNotifEvent>(OnPickup);
    }

    void OnDisable()
    {
        inventory.RemoveEventListener<PickupNotifEvent>(OnPickup);
    }

    void OnPickup(PickupNotifEvent e)
    {
        foreach (var quest in QuestList)
        {
            if (quest.QuestItems.All(item => inventory.ItemCount(item.ItemData) >= item.StackCount))
            {
                quest.isCompleted = true;
            }
        }
    }
}
