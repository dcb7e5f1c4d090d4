/*
 * Shows stamina on a slider, refreshed every frame from the first Stamina object found, and tints
 * the fill when stamina is low. When a non-looped AddStaminaEvent arrives while the particles are
 * hidden, the particles show for 1.5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaminaUI : MonoBehaviour
{
    public Image FillImage;

    public Color ColorFull;

    public Color ColorEmpty;
    public GameObject Particles;

    private Stamina stamina;
    private Slider slider;

    private void OnEnable()
    {
        stamina = FindObjectOfType<Stamina>();
        // Listens on the Stamina object's GameObject rather than on this one; the Component form
        // does nothing when no Stamina was found.
        stamina.AddEventListener<AddStaminaEvent>(OnSoulballEvent);
    }

    private void OnDisable()
    {
        if(stamina != null)
            stamina.gameObject.RemoveEventListener<AddStaminaEvent>(OnSoulballEvent);
    }

    void Awake()
    {
        slider = GetComponent<Slider>();
        Particles.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (stamina != null)
        {
            slider.maxValue = stamina.MaxStaminaValue;

            slider.value = stamina.CurrentStaminaValue;

            // At 20% or below the empty colour is used; for example, 15 of 100 gives 0.15 and so
            // ColorEmpty.
            if (slider.value / slider.maxValue > 0.2f)
            {
                FillImage.color = ColorFull;
            }
            else
            {
                FillImage.color = ColorEmpty;
            }



        }
    }

    void OnSoulballEvent(AddStaminaEvent e)
    {
        // Checking activeSelf stops a second event from starting another timer while the particles
        // are still shown.
        if (!Particles.activeSelf && !e.isLooped)
        {
            Particles.SetActive(true);
            Invoke("DeactivateParticle",1.5f);

        }
    }

    void DeactivateParticle()
    {
        Particles.SetActive(false);
    }
}
