using UnityEngine;
using UnityEngine.UI;

public class PickupNotifEvent : GameEvent
{
    public string ItemName;
}

/// <summary>
/// Shows the notice of a PickupNotifEvent raised on this object in its Text.
/// </summary>
public class PickupNotification : MonoBehaviour
{
    void OnEnable()
    {
        this.AddEventListener<PickupNotifEvent>(OnPickupNotif);
    }

    void OnDisable()
    {
        this.RemoveEventListener<PickupNotifEvent>(OnPickupNotif);
    }

    void OnPickupNotif(PickupNotifEvent e)
    {
        GetComponent<Text>().text = e.ItemName;
    }
}
