using UnityEngine;

/// <summary>
/// Sends an event containing an interactable object or NULL if nothing is detected.
/// </summary>
[System.Serializable]
public class ObjectDetectedEvent : GameEvent
{
    public GameObject DetectedObject;
    public bool foundIO;
}

/// <summary>
/// Inherits from Monobehaviour. Detects when the player has moved
/// in a new direction and sets this for the child trigger.
/// Main function here is to detect collisions for interactable
/// objects within the object's field of view.
/// </summary>
public class InteractorScript : MonoBehaviour
{
    protected GameObject parent;
    protected Transform myTransform;

    /// <summary>
    /// One event instance is reused from trigger entry to interaction, so the last object that
    /// claimed it receives InteractEvent.
    /// </summary>
    public ObjectDetectedEvent objectDetected;

    protected void OnEnable()
    {
        myTransform = GetComponent<Transform>();
        // Listens on the root of the hierarchy, where the player's input and interact events are
        // raised.
        parent = myTransform.root.gameObject;

        parent.AddEventListener<InputEvent>(OnInputEvent);
        parent.AddEventListener<InteractEvent>(OnInteractEvent);

        objectDetected = new ObjectDetectedEvent();
    }

    protected void OnDisable()
    {
        parent.RemoveEventListener<InputEvent>(OnInputEvent);
        parent.RemoveEventListener<InteractEvent>(OnInteractEvent);
    }

    protected void Start()
    {

        objectDetected = new ObjectDetectedEvent();
    }

    protected void OnTriggerEnter2D(Collider2D other)
    {
        other.gameObject.RaiseEvent(objectDetected);
 
    }

    protected void OnTriggerExit2D(Collider2D other)
    {
        // Another object leaving is released alone, so what is still detected in front stays so.
        if (other.gameObject != objectDetected.DetectedObject)
        {
            other.gameObject.RaiseEvent(new ObjectDetectedEvent { DetectedObject = other.gameObject });
            return;
        }

        // foundIO false with DetectedObject still set tells Interactable to release it. A fresh
        // event then makes the next entry start empty.
        objectDetected.foundIO = false;
        other.gameObject.RaiseEvent(objectDetected);

        objectDetected = new ObjectDetectedEvent();
    }

    protected void OnInputEvent(InputEvent e)
    {
        // Turns the interactor so its local down points along the last move direction, keeping the
        // trigger in front of the player.
        Quaternion rotation = Quaternion.FromToRotation(Vector3.down, e.LastDirection);

        // rotate the interactor
        myTransform.rotation = rotation;
    }

    protected virtual void OnInteractEvent(InteractEvent e)
    {
        if (objectDetected.foundIO)
        {
            // Passes the root as the source so the target can check its stamina and raise switch
            // events on it.
            e.Source = parent;
            objectDetected.DetectedObject.RaiseEvent(e);
        }
    }
}
