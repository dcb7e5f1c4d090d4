using UnityEngine;

/// <summary>
/// Centralised events that are cross managed between different scripts for the player and main controllable object.
/// </summary>
public class InitTargetEvent : GameEvent
{
    public GameObject Target;
}

public class SwitchActorEvent : GameEvent
{
    /// <summary>
    /// Listeners write back isActorSwitched, and the sender reads it after raising to learn the
    /// resulting state.
    /// </summary>
    public bool isStaminaAvailable;
    public bool isActorSwitched;
    public GameObject NewActor;
}
