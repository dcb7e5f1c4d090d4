using UnityEngine;

/// <summary>
/// Sends the player's input to the current target: the movement each frame, then, when the interact
/// button goes down, a CancelEvent to a controlled object or an InteractEvent to the player.
/// </summary>
public class PlayerController2D : MonoBehaviour
{
    private GameObject target;
    private Vector3 lastDirection = Vector3.down;

    void Awake()
    {
        this.AddEventListener<InitTargetEvent>(OnInitTarget);
    }

    void OnInitTarget(InitTargetEvent e)
    {
        target = e.Target;
    }

    void Update()
    {
        InputEvent input = new InputEvent();
        input.MovementVector = new Vector3(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"), 0);

        if (input.MovementVector != Vector3.zero)
        {
            lastDirection = input.MovementVector;
        }

        input.LastDirection = lastDirection;
        target.RaiseEvent(input);

        if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Joystick1Button1))
        {
            if (target.GetComponent<Controllable>())
            {
                target.RaiseEvent(new CancelEvent());
            }
            else
            {
                target.RaiseEvent(new InteractEvent());
            }
        }
    }
}
