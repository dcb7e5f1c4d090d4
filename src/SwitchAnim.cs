/*
 * Shows a particle effect when a SwitchActorEvent is raised on this object. A single instance is
 * created once and moved here, and 0.1 s later Activate shows it one unit along Vector3.back and
 * hides it after 5 s. A CancelEvent hides it at once.
 */
using UnityEngine;

public class PlayParticlesEvent : GameEvent
{

}

public class SwitchAnim : MonoBehaviour
{

    public GameObject Particles;
    private GameObject instance;

    // Use this for initialization
    void Awake()
    {
        this.AddEventListener<SwitchActorEvent>(OnSwitch);
        this.AddEventListener<CancelEvent>(OnCancelEvent);


    }

    void Activate()
    {
        if (instance == null)
        {
            instance = Instantiate(Particles);
        }
        else
        {
            // Hiding and re-showing the reused instance restarts its effect.
            Deactivate();
            instance.SetActive(true);
        }

        instance.transform.position = transform.position + Vector3.back;
        Invoke("Deactivate",5.0f);
    }

    void Deactivate()
    {
        if(instance != null)
        {
            instance.SetActive(false);
        }
    }

    void OnSwitch(SwitchActorEvent e)
    {
        if (instance == null)
            instance = Instantiate(Particles);
        instance.transform.position = this.transform.position;
        Invoke("Activate", 0.1f);
    }

    void OnCancelEvent(CancelEvent e)
    {
        if(instance != null)
        {
            instance.SetActive(false);
        }
    }


}
