/*
 * Drives a 2D rigidbody from input events, scaling the movement vector by Speed, and holds it
 * still while the game is paused.
 */
using UnityEngine;


public class BaseMovement2D : MonoBehaviour
{
	public float Speed;
	
	void OnEnable()
	{
		this.AddEventListener<InputEvent>(OnInput);
	}
	
	void OnDisable()
	{
		this.RemoveEventListener<InputEvent>(OnInput);
	}
	
	void OnInput(InputEvent e)
	{
		// Speed is in units a second: physics applies the frame time to the velocity.
		GetComponent<Rigidbody2D>().velocity = e.MovementVector * Speed;

        // Stops motion on the frame E or joystick button 1 is pressed, or while paused.
        if (Input.GetKeyDown(KeyCode.Joystick1Button1) || Input.GetKeyDown(KeyCode.E) || PauseGame.Paused || PauseGame.PausedByOther)
        {
            GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        }

    }

    void Update()
    {
        Pause();
    }
	
	void Pause()
	{
		// Kinematic while paused so physics forces no longer move the body.
		if(PauseGame.Paused)
		{
			GetComponent<Rigidbody2D>().velocity = Vector3.zero;
			
			gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
		}
		else if (!PauseGame.Paused)
		{						
			gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
		}
	}
}
