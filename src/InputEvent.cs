using UnityEngine;

/// <summary>
/// Raises an event replacing the vector 2 of Unity physics 2d for the x and y axis
/// </summary>
public class InputEvent : GameEvent
{
    public Vector3 MovementVector;
    /// <summary>
    /// InteractorScript reads this to turn its trigger toward the player's facing.
    /// </summary>
    public Vector3 LastDirection;
}
