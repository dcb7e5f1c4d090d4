/*
 * A script holding one AudioSource reference, footSteps, and no methods.
 */
using UnityEngine;

public class FootStepsSFX : MonoBehaviour
{
    public AudioSource footSteps;
}
