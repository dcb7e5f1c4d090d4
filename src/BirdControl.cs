/*
 * A script with one public float field, Controlled, and no methods.
 */
using UnityEngine;

public class BirdControl : MonoBehaviour
{
    public float Controlled;
}
