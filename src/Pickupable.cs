/*
 * Answers a PickupEvent raised on this object by writing ItemInfo into it, which is how Inventory
 * learns what it picked up.
 */
using UnityEngine;

public class PickupEvent : GameEvent
{
    public ItemData ItemData;
}

public class Pickupable : MonoBehaviour
{
    public ItemData ItemInfo;

    private void OnEnable()
    {
        this.AddEventListener<PickupEvent>(OnPickup);
    }

    private void OnDisable()
    {
        this.RemoveEventListener<PickupEvent>(OnPickup);
    }

    private void OnPickup(PickupEvent e)
    {
        // send item data to inventory
        e.ItemData = ItemInfo;
    }
}
