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
    public bool isStaminaAvailable;
    /// <summary>
    /// Listeners write back isActorSwitched, and the sender reads it after raising to learn the
    /// resulting state.
    /// </summary>
    public bool isActorSwitched;
    public GameObject NewActor;
}

/// <summary>
/// Raised on the player to interact with what is in front; the interactor sets Source to the player.
/// </summary>
public class InteractEvent : GameEvent
{
    public GameObject Source;
}

/// <summary>
/// Raised on a controlled object to give control back to the player.
/// </summary>
public class CancelEvent : GameEvent
{
}

public class Cancel : GameEvent
{
}
