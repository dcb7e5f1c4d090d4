using UnityEngine;

/// <summary>
/// Child of Monobehaviour that contains an additional function for when a new Object is detected
/// </summary>
public class Interactable : MonoBehaviour
{
    public GameObject ButtonPrompt;

    // Use this for initialization
    protected virtual void OnEnable()
    {
        this.AddEventListener<ObjectDetectedEvent>(OnDetected);
    }

    protected virtual void OnDisable()
    {
        this.RemoveEventListener<ObjectDetectedEvent>(OnDetected);
        ButtonPrompt.SetActive(false);
    }

    /// <summary>
    /// On exit the interactor clears foundIO before raising, which lands here and hides the prompt.
    /// Otherwise this object claims the event and shows its prompt.
    /// </summary>
    protected void OnDetected(ObjectDetectedEvent e)
    {
        if (!e.foundIO && e.DetectedObject != null)
        {
            e.DetectedObject = null;
            ButtonPrompt.SetActive(false);
        }
        else
        {
            e.foundIO = true;
            e.DetectedObject = gameObject;
            ButtonPrompt.SetActive(true);
        }
    }
}
