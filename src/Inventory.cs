/*
 * Keeps item stacks keyed by item name. While another collider stays in this trigger, Space or
 * joystick button 0 raises a PickupEvent on it. If that event returns item data, the stack is
 * created or increased, a notification event is raised on Notification and on this object, and the
 * other object is destroyed. RemoveItem subtracts counts and drops emptied stacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class Item
{
    public ItemData ItemData;
    public int StackCount;
    public Sprite ItemImage;

    public Item()
    {
        ItemData = new ItemData();
    }

    public Item(ItemData itemToCreate, Sprite image)
    {
        ItemData = itemToCreate;
        ItemImage = image;
        // StackCount starts at 0, so a new stack holds 1.
        StackCount++;
    }
}

public class Inventory : MonoBehaviour {

    public List<Item> ItemList;
    public GameObject Notification;

    private PickupNotifEvent notifEvent;

    private PickupEvent pickupEvent;


    private void AddItem(ItemData itemToAdd, Sprite image)
    {
        var item = FindItem(itemToAdd);

        if (item == null)
        {
            item = new Item(itemToAdd, image);
            ItemList.Add(item);
        }
        else
        {
            item.StackCount++;
        }

        notifEvent = new PickupNotifEvent();
        notifEvent.ItemName = itemToAdd.Name + " added to inventory";
        Notification.RaiseEvent(notifEvent);
        this.RaiseEvent(notifEvent);
    }

    public void RemoveItem(Item i)
    {
        var item = FindItem(i.ItemData);

        if (item != null)
        {
            // For example, a stack of 5 minus 2 leaves 3, while minus 5 leaves 0 and the entry is
            // removed.
            item.StackCount -= i.StackCount;
        }

        if(item != null && item.StackCount <= 0)
        {
            ItemList.Remove(item);
        }
    }

    public Item FindItem(ItemData itemToFind)
    {
        // Matches on Name only; SingleOrDefault returns null when nothing matches and throws if
        // two entries share a name.
        var item = ItemList.Where(i => i.ItemData.Name == itemToFind.Name).SingleOrDefault();

        return item;
    }

    public int ItemCount(ItemData item)
    {
        var itemFound = FindItem(item);

        if (itemFound == null)
        {
            return 0;
        }
        else
        {
            return itemFound.StackCount;
        }

    }

    void OnTriggerStay2D(Collider2D other)
    {
        if(Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Joystick1Button0))
        {
            pickupEvent = new PickupEvent();
            other.gameObject.RaiseEvent(pickupEvent); // Event that requests info from pickupable object

            // ItemData stays null when nothing on the other object answers the event, so the
            // object is neither added nor destroyed.
            if (pickupEvent.ItemData != null)
            {
                AddItem(pickupEvent.ItemData, other.gameObject.GetComponent<SpriteRenderer>().sprite);
                Destroy(other.gameObject);
            }
        }
    }
}
