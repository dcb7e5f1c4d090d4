/*
 * Plays the movie at start in full screen and draws it over the whole screen on each GUI pass
 * while it plays, with PlayerController2D disabled. Return or joystick button 7 stops it and
 * leaves full screen, after which the controller is re-enabled. playEnd becomes true once a frame
 * is drawn.
 */
using UnityEngine;

public class MemoryCutScenesMngr : MonoBehaviour
{
    public MovieTexture movieTexture;

    public bool playEnd = false;

    void Start()
    {

        if (movieTexture != null)
        {
            movieTexture.Play();

            Screen.fullScreen = true;

        }
    }


    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.JoystickButton7))
        {

            if (movieTexture != null)
                movieTexture.Stop();

            Screen.fullScreen = false;
        }
    }



    void OnGUI()
    {
        if (movieTexture != null && movieTexture.isPlaying)
        {
            GetComponent<PlayerController2D>().enabled = false;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), movieTexture, ScaleMode.StretchToFill);

            playEnd = true;

        }

        if (movieTexture == null || movieTexture.isPlaying == false)
        {

            GetComponent<PlayerController2D>().enabled = true;
        }
    }
}
