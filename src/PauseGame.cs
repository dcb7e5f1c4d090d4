using UnityEngine;

/// <summary>
/// Escape pauses the game and, pressed again, goes on. BaseMovement2D reads both flags.
/// </summary>
public class PauseGame : MonoBehaviour
{
    public static bool Paused;
    public static bool PausedByOther;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Paused = !Paused;
        }
    }
}
