/*
 * Swaps control between the player and an animal when the player raises a switch event, announcing
 * each new target with an init event and toggling the player's active state. OnEnable targets the
 * player first. OnSwitchActor picks the direction: it leaves the player only when stamina is
 * available, and returns from an animal to the player, setting the player where the animal stood.
 */
using UnityEngine;

public class BaseController : MonoBehaviour
{
	public GameObject CurrentTarget;
	public GameObject Player;
    public GameObject LastAnimal;

    CheckStaminaEvent checkStamina;

    ReduceStaminaEvent staminaEvent = new ReduceStaminaEvent();

	void OnEnable()
	{
		InitTargetEvent e = new InitTargetEvent();
		e.Target = Player;
		
		this.RaiseEvent(e);
		
		CurrentTarget = Player;
		
		Player.AddEventListener<SwitchActorEvent>(OnSwitchActor);

	}
	
	void OnDisable()
	{
		Player.RemoveEventListener<SwitchActorEvent>(OnSwitchActor);
	}
	void SwitchActorTo(GameObject Actor)
	{

		CurrentTarget = Actor;

		InitTargetEvent e = new InitTargetEvent();
		e.Target = CurrentTarget;
		this.RaiseEvent(e);

        // Toggles rather than sets, so it relies on each switch alternating between player and
        // animal.
        Player.SetActive(!Player.activeSelf);

        // Moves the new target onto the player's spot; when switching back the player is moved
        // onto itself here, then OnSwitchActor places it where the animal stood.
        CurrentTarget.transform.position = Player.transform.position;

    }
	
	void OnSwitchActor(SwitchActorEvent e)
	{
        if (CurrentTarget == null)
        {
            CurrentTarget = Player;
        }
		
		Vector3 savePos = CurrentTarget.transform.position;

		// A fresh event each time; its IsStaminaAvailable flag is read after the player raises it.
		checkStamina = new CheckStaminaEvent();

        Player.RaiseEvent(checkStamina);

        // If stamina is lacking while on the player, nothing changes and isActorSwitched stays as
        // it was.
        if (CurrentTarget == Player && checkStamina.IsStaminaAvailable)
		{
			SwitchActorTo(e.NewActor);
            e.isActorSwitched = true;

            LastAnimal = e.NewActor;
		}
        else if (CurrentTarget != Player) 
        {
            CurrentTarget.GetComponent<Controllable>().isSwitched = false;

            if(LastAnimal.GetComponent<BirdControl>())
            {
                LastAnimal.GetComponent<BirdControl>().Controlled = 0f;
            }

            SwitchActorTo(Player);

            e.isActorSwitched = false;
            // Runs after SwitchActorTo, overriding its placement so the player appears where the
            // animal was.
            CurrentTarget.transform.position = savePos;
        }
 
    }
}
