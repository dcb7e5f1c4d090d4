using UnityEngine;

public class CheckStaminaEvent : GameEvent
{
    public bool IsStaminaAvailable;
}

public class ReduceStaminaEvent : GameEvent
{
}

public class AddStaminaEvent : GameEvent
{
    public bool isLooped;
}

/// <summary>
/// Answers a CheckStaminaEvent raised on its own object: stamina is available while above zero.
/// </summary>
public class Stamina : MonoBehaviour
{
    public float MaxStaminaValue;
    public float CurrentStaminaValue;

    void OnEnable()
    {
        this.AddEventListener<CheckStaminaEvent>(OnCheckStamina);
    }

    void OnDisable()
    {
        this.RemoveEventListener<CheckStaminaEvent>(OnCheckStamina);
    }

    void OnCheckStamina(CheckStaminaEvent e)
    {
        e.IsStaminaAvailable = CurrentStaminaValue > 0;
    }
}
